/*
 * A message of type 786472 carrying a single result code. The nested Factory creates the empty
 * message, and unmarshal reads result as the only integer on the wire. process passes that code to
 * Strengthener.FailRes. The remaining overrides compare, hash and print that one code.
 */
using System.Text;

namespace com.syvanex.equip
{
    public class ScSlotMachineFailRes : xio.Protocol
	{
        public const int PROTOCOL_TYPE = 786472;
		/// <summary>
		/// Codes defined for result. The class never checks result against them, so any integer
		/// read from the stream is forwarded.
		/// </summary>
		public const int ERR_NORMB = 1;
		public const int ERR_CANNOTADD = 2;
		public int result;

		public ScSlotMachineFailRes()
		{
            
		}

        public ScSlotMachineFailRes(int _result_)
		{
            
			result = _result_;
		}

		protected override void process()
		{
			// The raw code goes to the handler unchanged.
			Strengthener.FailRes(result);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            return true;
        }

        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(result);
            return _os_;
        }

        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScSlotMachineFailRes)
            {
                ScSlotMachineFailRes _o_ = (ScSlotMachineFailRes)_o1_;
				if (result != _o_.result) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The hash equals result itself; for example, code 2 hashes to 2.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += result;
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
			_s_.Append(result).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

		/// <summary>
		/// The difference of the two codes orders them: 1 against 2 gives -1.
		/// </summary>
		public int CompareTo(ScSlotMachineFailRes _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = result - _o_.result;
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
                return new ScSlotMachineFailRes();
            }
        } 
    }
}
