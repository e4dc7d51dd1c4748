/*
 * A message of type 786469 with two integers, selectid and remaintimes. The nested Factory creates
 * a blank instance, and unmarshal reads the two integers in marshal's order. process then forwards
 * them to Strengthener.Extra. The other overrides compare, hash and print the same pair, with
 * selectid leading in comparison.
 */
using System.Text;

namespace com.syvanex.equip
{
    public class ScSlotMachineAdd : xio.Protocol
	{
        public const int PROTOCOL_TYPE = 786469;
		/// <summary>
		/// Both fields are passed on unchanged. No range check is made here, since _validator_
		/// returns true for any values.
		/// </summary>
		public int selectid;
		public int remaintimes;

		public ScSlotMachineAdd()
		{
            
		}

        public ScSlotMachineAdd(int _selectid_, int _remaintimes_)
		{
            
			selectid = _selectid_;
			remaintimes = _remaintimes_;
		}

		protected override void process()
		{
			Strengthener.Extra(selectid, remaintimes);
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
        /// selectid goes first on the wire, then remaintimes; unmarshal must keep that order.
        /// </summary>
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(selectid);
            _os_.marshal(remaintimes);
            return _os_;
        }

        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            selectid = _os_.unmarshal_int();
			remaintimes = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScSlotMachineAdd)
            {
                ScSlotMachineAdd _o_ = (ScSlotMachineAdd)_o1_;
				if (selectid != _o_.selectid) return false;
				if (remaintimes != _o_.remaintimes) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The hash is the sum of both fields: selectid 4 with remaintimes 6 hashes to 10.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += selectid;
			_h_ += remaintimes;
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
			_s_.Append(selectid).Append(",");
			_s_.Append(remaintimes).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

		/// <summary>
		/// selectid 2 against 5 gives -3, so the first object sorts earlier whatever its
		/// remaintimes.
		/// </summary>
		public int CompareTo(ScSlotMachineAdd _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = selectid - _o_.selectid;
			if (0 != _c_) return _c_;
			_c_ = remaintimes - _o_.remaintimes;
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
                return new ScSlotMachineAdd();
            }
        } 
    }
}
