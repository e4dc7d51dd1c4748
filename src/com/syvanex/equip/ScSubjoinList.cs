/*
 * A message of type 786485 holding a map from an integer key to a SubjoinMap value. marshal writes
 * the entry count in compact form, then each key followed by that entry's SubjoinMap data.
 * unmarshal reads the count, builds a fresh SubjoinMap for each entry, fills it from the stream
 * and adds it under its key. process passes the whole message to DepotManager.Response.
 * _validator_ passes only while every value's own validator passes.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace com.syvanex.equip
{
    public class ScSubjoinList : xio.Protocol
	{
        public const int PROTOCOL_TYPE = 786485;
		public Dictionary<int, SubjoinMap> actorsubjoinmap;

		public ScSubjoinList()
		{
			// unmarshal adds to this dictionary, so a Factory-made instance needs it to exist
			// before reading.
			actorsubjoinmap = new Dictionary<int, SubjoinMap>();
		}

        public ScSubjoinList(Dictionary<int, SubjoinMap> _actorsubjoinmap_)
		{
            
			actorsubjoinmap = _actorsubjoinmap_;
		}

		protected override void process()
		{
			DepotManager.Response(this);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
			// Returns false at the first SubjoinMap whose validator fails. An empty map counts as
			// valid.
			foreach (KeyValuePair<int, SubjoinMap> _e_ in actorsubjoinmap)
			{
				if (!_e_.Value._validator_()) return false;
			}
            return true;
        }

        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            // Entries are written in the dictionary's enumeration order. The reader rebuilds the
            // map by key, so that order does not need to be kept.
            _os_.compact_uint32(actorsubjoinmap.Count);
			foreach (KeyValuePair<int, SubjoinMap> _e_ in actorsubjoinmap)
			{
				_os_.marshal(_e_.Key);
				// Each value is written through the com.syvanex.io.Marshal cast, so a SubjoinMap
				// must convert to that type. Its data follows its key directly in the stream.
				_os_.marshal((com.syvanex.io.Marshal)_e_.Value);
			}
            return _os_;
        }

        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
			{
				int _k_ = _os_.unmarshal_int();
				// A new SubjoinMap for each entry means no two keys share one value object.
				SubjoinMap _v_ = new SubjoinMap();
				_v_.unmarshal(_os_);
				// Dictionary.Add throws ArgumentException if the same key appears twice in the
				// stream.
				actorsubjoinmap.Add(_k_, _v_);
			}
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScSubjoinList)
            {
                ScSubjoinList _o_ = (ScSubjoinList)_o1_;
				if (!actorsubjoinmap.Equals(_o_.actorsubjoinmap)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += actorsubjoinmap.GetHashCode();
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
			_s_.Append(actorsubjoinmap).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

		public class Factory : com.syvanex.io.IFactory
        {
			public Factory()
			{
                
			}

            public xio.Protocol Create()
            {
                return new ScSubjoinList();
            }
        } 
    }
}
