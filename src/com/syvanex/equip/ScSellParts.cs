/*
 * A message of type 786490 holding a part id and a count. The nested Factory makes a blank
 * instance, and unmarshal fills partsid and then number, in the order marshal writes them. process
 * hands the whole object to Strengthener.Response, so the handler reads the fields itself.
 * Equality, hashing, text and ordering all use the same two fields.
 */
using System.Text;

namespace com.syvanex.equip
{
    public class ScSellParts : xio.Protocol
	{
        public const int PROTOCOL_TYPE = 786490;
		public int partsid;
		public int number;

		public ScSellParts()
		{
            
		}

        public ScSellParts(int _partsid_, int _number_)
		{
            
			partsid = _partsid_;
			number = _number_;
		}

		protected override void process()
		{
			// Passes this rather than the two values, so the handler receives the object with
			// whatever partsid and number unmarshal or the constructor set.
			Strengthener.Response(this);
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
            // partsid is written before number; unmarshal depends on that sequence.
            _os_.marshal(partsid);
            _os_.marshal(number);
            return _os_;
        }

        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            partsid = _os_.unmarshal_int();
			number = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScSellParts)
            {
                ScSellParts _o_ = (ScSellParts)_o1_;
				if (partsid != _o_.partsid) return false;
				if (number != _o_.number) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += partsid;
			_h_ += number;
            return _h_;
        }

        /// <summary>
        /// Each field is followed by a comma, including the last one: partsid 7 with number 2
        /// prints "(7,2,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
			_s_.Append(partsid).Append(",");
			_s_.Append(number).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

		/// <summary>
		/// partsid decides first and number only breaks ties, so (4,9) against (4,1) gives 9 - 1 =
		/// 8.
		/// </summary>
		public int CompareTo(ScSellParts _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = partsid - _o_.partsid;
			if (0 != _c_) return _c_;
			_c_ = number - _o_.number;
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
                return new ScSellParts();
            }
        } 
    }
}
