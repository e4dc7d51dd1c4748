/*
 * Carries two counters, resarchtimes and refreshfametimes, as protocol message 786455, and process
 * passes the message to ResearchManager.Response. Both travel as plain ints with resarchtimes
 * first, and equality, hashing and ordering compare them in that same order.
 */
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class ScResearchInfo : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786455;
		
		public int resarchtimes;
		public int refreshfametimes;
		
		public ScResearchInfo()
		{
		}
		
		public ScResearchInfo(int _resarchtimes_, int _refreshfametimes_)
		{
			this.resarchtimes = _resarchtimes_;
			this.refreshfametimes = _refreshfametimes_;
		}
		
		protected override void process()
		{
			// protocol handle
			ResearchManager.Response(this);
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
			// The write order must match unmarshal, which reads resarchtimes before
			// refreshfametimes.
			_os_.marshal((int)resarchtimes);
			_os_.marshal((int)refreshfametimes);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.resarchtimes = _os_.unmarshal_int();
			this.refreshfametimes = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
            		if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ is ScResearchInfo)
			{
				ScResearchInfo _o_ = (ScResearchInfo)_o1_;
				if (this.resarchtimes != _o_.resarchtimes)
				    	return false;
						
				if (this.refreshfametimes != _o_.refreshfametimes)
				    	return false;
						
				return true;
			}
			
			return false;
		}
		
		public override int GetHashCode()
		{
			int h__ = 0;
			// Sums both counters, so 2 and 5 hash to 7, and so do 5 and 2.
			h__ += this.resarchtimes;
			h__ += this.refreshfametimes;
			return h__;
		}
		
		public override string ToString()
		{
			StringBuilder strBuf__ = new StringBuilder();
			
			strBuf__.Append("(");
			// Counters of 2 and 5 print as (2,5,).
			strBuf__.Append((int)this.resarchtimes).Append(",");
			strBuf__.Append((int)this.refreshfametimes).Append(",");
			strBuf__.Append(")");
			
			return strBuf__.ToString();
		}
		
		/// <summary>
		/// Orders by resarchtimes and then by refreshfametimes; (2, 5) against (2, 1) gives 4.
		/// </summary>
		public int CompareTo(ScResearchInfo _o_)
		{
            		if (_o_ == this) return 0;
			int c = 0;
			c = this.resarchtimes - _o_.resarchtimes;
			if (0 != c) return c;
			c = this.refreshfametimes - _o_.refreshfametimes;
			if (0 != c) return c;
			return c;
		}
	}
}
