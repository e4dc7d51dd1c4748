/*
 * A single-field message of type 786439 carrying activeindex. An instance made by the nested
 * Factory holds zero until unmarshal reads the one integer. process then passes the whole message
 * to EquipManager.Response. The wire form is just that integer, written by marshal and read back
 * by unmarshal.
 */
using System.Text;

namespace com.syvanex.equip
{
    public class ScSetActiveEquip : xio.Protocol
	{
        public const int PROTOCOL_TYPE = 786439;
		/// <summary>
		/// Holds 0 when the object is created through the parameterless constructor. That is the
		/// state the Factory returns before unmarshal runs.
		/// </summary>
		public int activeindex;

		public ScSetActiveEquip()
		{
            
		}

        public ScSetActiveEquip(int _activeindex_)
		{
            
			activeindex = _activeindex_;
		}

		protected override void process()
		{
			// The whole object goes to the handler, so it reads activeindex from this instance.
			EquipManager.Response(this);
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
            _os_.marshal(activeindex);
            return _os_;
        }

        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            activeindex = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScSetActiveEquip)
            {
                ScSetActiveEquip _o_ = (ScSetActiveEquip)_o1_;
				if (activeindex != _o_.activeindex) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// With one field, the hash is activeindex itself; for example, index 3 hashes to 3.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += activeindex;
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
			_s_.Append(activeindex).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

		/// <summary>
		/// Returns the difference of the two indexes: 5 against 2 gives 3, and the sign gives the
		/// order.
		/// </summary>
		public int CompareTo(ScSetActiveEquip _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = activeindex - _o_.activeindex;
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
                return new ScSetActiveEquip();
            }
        } 
    }
}
