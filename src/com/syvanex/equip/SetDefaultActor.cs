/*
 * A message of type 786447 holding a single actorid. It marshals and unmarshals that one integer
 * like the other messages here, but its process body is empty, so a received instance calls no
 * handler. Equality, hash, text and ordering all use actorid.
 */
using System.Text;

namespace com.syvanex.equip
{
    public class SetDefaultActor : xio.Protocol
	{
        /// <summary>
        /// Differs from ScSetDefaultActor's 786481, and this message carries one id instead of
        /// three.
        /// </summary>
        public const int PROTOCOL_TYPE = 786447;
		public int actorid;

		public SetDefaultActor()
		{
            
		}

        public SetDefaultActor(int _actorid_)
		{
            
			actorid = _actorid_;
		}

		/// <summary>
		/// Empty, so receiving this message triggers no call.
		/// </summary>
		protected override void process()
		{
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
            _os_.marshal(actorid);
            return _os_;
        }

        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            actorid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is SetDefaultActor)
            {
                SetDefaultActor _o_ = (SetDefaultActor)_o1_;
				if (actorid != _o_.actorid) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += actorid;
            // The hash is actorid itself; for example, 9 hashes to 9.
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
			_s_.Append(actorid).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

		/// <summary>
		/// Returns the difference of the actor ids: 9 against 4 gives 5.
		/// </summary>
		public int CompareTo(SetDefaultActor _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = actorid - _o_.actorid;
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
                return new SetDefaultActor();
            }
        } 
    }
}
