/*
 * Carries three integers, result, usedpoint and addhonor, as a network message of type 786475. An
 * incoming copy is built empty by the nested Factory and filled by unmarshal, which reads the
 * fields in the same order marshal writes them. process then passes all three values to
 * Strengthener.SalePoint. Equals, GetHashCode, ToString and CompareTo all work field by field over
 * the same three integers.
 */
using System.Text;

namespace com.syvanex.equip
{
    public class ScSaleStudyPoint : xio.Protocol
	{
        public const int PROTOCOL_TYPE = 786475;
		/// <summary>
		/// Codes defined for the result field. process forwards result unchanged, so whatever value
		/// the sender wrote reaches Strengthener.SalePoint as is, whether or not it matches one of
		/// these.
		/// </summary>
		public const int SUCCESS = 0;
		public const int ERR_NORMB = 1;
		public const int ERR_NOPOINT = 2;
		public int result;
		public int usedpoint;
		public int addhonor;

		public ScSaleStudyPoint()
		{
            
		}

        public ScSaleStudyPoint(int _result_, int _usedpoint_, int _addhonor_)
		{
            
			result = _result_;
			usedpoint = _usedpoint_;
			addhonor = _addhonor_;
		}

		protected override void process()
		{
			Strengthener.SalePoint(result, usedpoint, addhonor);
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
        /// The write order result, usedpoint, addhonor is the wire layout. unmarshal reads in the
        /// same order, so reordering only one side would shift every value into the wrong field.
        /// </summary>
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(result);
            _os_.marshal(usedpoint);
            _os_.marshal(addhonor);
            return _os_;
        }

        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
			usedpoint = _os_.unmarshal_int();
			addhonor = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScSaleStudyPoint)
            {
                ScSaleStudyPoint _o_ = (ScSaleStudyPoint)_o1_;
				if (result != _o_.result) return false;
				if (usedpoint != _o_.usedpoint) return false;
				if (addhonor != _o_.addhonor) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The hash is the plain sum, so (1,2,3) and (3,2,1) both give 6. Equal objects still hash
        /// equal, because Equals needs all three fields to match.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += result;
			_h_ += usedpoint;
			_h_ += addhonor;
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
			_s_.Append(result).Append(",");
			_s_.Append(usedpoint).Append(",");
			_s_.Append(addhonor).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

		/// <summary>
		/// Orders by result first, then usedpoint, then addhonor. Comparing (0,5,9) with (0,3,1)
		/// gives 5 - 3 = 2, a positive result, and addhonor is never looked at.
		/// </summary>
		public int CompareTo(ScSaleStudyPoint _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = result - _o_.result;
			if (0 != _c_) return _c_;
			_c_ = usedpoint - _o_.usedpoint;
			if (0 != _c_) return _c_;
			_c_ = addhonor - _o_.addhonor;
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
                return new ScSaleStudyPoint();
            }
        } 
    }
}
