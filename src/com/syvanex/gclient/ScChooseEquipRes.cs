/*
 * Carries an equipment index, an actor id and an int-to-int equipmap, encoded as two ints, then a
 * compact count and key/value pairs. Its process step takes no action, so on receipt the decoded
 * values reach no handler from here. The Factory creates an instance with an empty map for
 * unmarshal to fill.
 */
using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScChooseEquipRes : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1441914;

        public int equipindex;
        public int actorid;
        public Dictionary<int, int> equipmap;

        public ScChooseEquipRes()
        {
            equipmap = new Dictionary<int, int>();
        }

        /// <summary>
        /// equipmap is kept by reference. A null map would fail in marshal when Count is read.
        /// </summary>
        public ScChooseEquipRes( int _equipindex_, int _actorid_, Dictionary<int, int> _equipmap_ )
        {
            this.equipindex = _equipindex_;
            this.actorid = _actorid_;
            this.equipmap = _equipmap_;
        }

        protected override void process()
        {}

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(equipindex);
            _os_.marshal(actorid);
            // The count is written before the pairs so the reader knows how many to consume. An
            // empty map writes only the count.
            _os_.compact_uint32(equipmap.Count);
            foreach (KeyValuePair<int, int> _e_ in equipmap)
            {
                _os_.marshal(_e_.Key);
                _os_.marshal(_e_.Value);
            }
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            equipindex = _os_.unmarshal_int();
            actorid = _os_.unmarshal_int();
            {
                // Each pair is read key first, then value, matching the write order. A repeated
                // key makes Dictionary.Add throw.
                int size = _os_.uncompact_uint32();
                while (size-- > 0)
                {
                    int _k_ = _os_.unmarshal_int();
                    int _v_ = _os_.unmarshal_int();
                    equipmap.Add(_k_, _v_);
                }
            }
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScChooseEquipRes)
            {
                ScChooseEquipRes _o_ = (ScChooseEquipRes)_o1_;
                if (equipindex != _o_.equipindex) return false;
                if (actorid != _o_.actorid) return false;
                if (!equipmap.Equals(_o_.equipmap)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int __h = 0;
            __h += equipindex;
            __h += actorid;
            __h += equipmap.GetHashCode();
            return __h;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(equipindex).Append(",");
            _sb_.Append(actorid).Append(",");
            // The map is appended through Dictionary.ToString, which gives its type name rather
            // than its entries.
            _sb_.Append(equipmap).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public Factory() {}

            public xio.Protocol Create()
            {
                return new ScChooseEquipRes();
            }
        }
    }
}
