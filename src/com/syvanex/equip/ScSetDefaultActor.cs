/*
 * A message of type 786481 carrying three actor ids: policeid, terristid and bioid. The nested
 * Factory makes an empty instance, and unmarshal reads the three integers in the order marshal
 * writes them. process passes them as separate arguments to EquipManager.DoChooseActor, in that
 * same order. Equals, GetHashCode, ToString and CompareTo all work on the three ids together.
 */
using System.Text;

namespace com.syvanex.equip
{
    public class ScSetDefaultActor : xio.Protocol
	{
        public const int PROTOCOL_TYPE = 786481;
		public int policeid;
		public int terristid;
		public int bioid;

		public ScSetDefaultActor()
		{
            
		}

        public ScSetDefaultActor(int _policeid_, int _terristid_, int _bioid_)
		{
            
			policeid = _policeid_;
			terristid = _terristid_;
			bioid = _bioid_;
		}

		protected override void process()
		{
			// The argument order matches the field order. All three are int, so swapping two
			// arguments here would hand one id to another parameter with no compile error.
			EquipManager.DoChooseActor(policeid, terristid, bioid);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// The sequence policeid, terristid, bioid is the wire layout that unmarshal reads back.
        /// </summary>
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(policeid);
            _os_.marshal(terristid);
            _os_.marshal(bioid);
            return _os_;
        }

        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            policeid = _os_.unmarshal_int();
			terristid = _os_.unmarshal_int();
			bioid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScSetDefaultActor)
            {
                ScSetDefaultActor _o_ = (ScSetDefaultActor)_o1_;
				if (policeid != _o_.policeid) return false;
				if (terristid != _o_.terristid) return false;
				if (bioid != _o_.bioid) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Summed hash: ids (10,20,30) give 60, as would (30,20,10). Equals still tells such
        /// objects apart.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += policeid;
			_h_ += terristid;
			_h_ += bioid;
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
			_s_.Append(policeid).Append(",");
			_s_.Append(terristid).Append(",");
			_s_.Append(bioid).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

		/// <summary>
		/// Orders by policeid, then terristid, then bioid. For (1,2,3) against (1,2,7), the first
		/// two differences are 0 and the result is 3 - 7 = -4.
		/// </summary>
		public int CompareTo(ScSetDefaultActor _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = policeid - _o_.policeid;
			if (0 != _c_) return _c_;
			_c_ = terristid - _o_.terristid;
			if (0 != _c_) return _c_;
			_c_ = bioid - _o_.bioid;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : com.syvanex.io.IFactory
        {
			public Factory()
			{
                
			}

            public xio.Protocol Create()
            {
                return new ScSetDefaultActor();
            }
        } 
    }
}
