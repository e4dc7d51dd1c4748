/*
 * A message of type 786460 carrying newgunid. The nested Factory returns a blank instance, and
 * unmarshal reads the single integer that marshal writes. process passes that value to
 * Strengthener.GunPromote. The comparison, hash and text overrides all use newgunid alone.
 */
using System.Text;

namespace com.syvanex.equip
{
    public class ScTransform : xio.Protocol
	{
        public const int PROTOCOL_TYPE = 786460;
		public int newgunid;

		public ScTransform()
		{
            
		}

        public ScTransform(int _newgunid_)
		{
            
			newgunid = _newgunid_;
		}

		protected override void process()
		{
			// Only the id is forwarded; the handler does not receive the message object.
			Strengthener.GunPromote(newgunid);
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
            _os_.marshal(newgunid);
            return _os_;
        }

        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            newgunid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScTransform)
            {
                ScTransform _o_ = (ScTransform)_o1_;
				if (newgunid != _o_.newgunid) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += newgunid;
            return _h_;
        }

        /// <summary>
        /// An id of 301 prints "(301,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
			_s_.Append(newgunid).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

		/// <summary>
		/// Returns the difference of the ids: 301 against 300 gives 1.
		/// </summary>
		public int CompareTo(ScTransform _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = newgunid - _o_.newgunid;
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
                return new ScTransform();
            }
        } 
    }
}
