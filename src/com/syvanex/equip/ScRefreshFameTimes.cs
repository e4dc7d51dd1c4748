/*
 * Carries a single int, refreshfametimes, as protocol message 786463, and process passes the
 * message to ResearchManager.Response. The value travels as one plain int, and equality, hashing,
 * ordering and the printed form all rest on it alone.
 */
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class ScRefreshFameTimes : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786463;
		
		public int refreshfametimes;
		
		public ScRefreshFameTimes()
		{
		}
		
		public ScRefreshFameTimes(int _refreshfametimes_)
		{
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
			_os_.marshal((int)refreshfametimes);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.refreshfametimes = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
            		if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ is ScRefreshFameTimes)
			{
				ScRefreshFameTimes _o_ = (ScRefreshFameTimes)_o1_;
				if (this.refreshfametimes != _o_.refreshfametimes)
				    	return false;
						
				return true;
			}
			
			return false;
		}
		
		public override int GetHashCode()
		{
			int h__ = 0;
			// The hash is the value itself, so a value of 3 hashes to 3.
			h__ += this.refreshfametimes;
			return h__;
		}
		
		public override string ToString()
		{
			StringBuilder strBuf__ = new StringBuilder();
			
			strBuf__.Append("(");
			// A value of 3 prints as (3,), with the trailing comma.
			strBuf__.Append((int)this.refreshfametimes).Append(",");
			strBuf__.Append(")");
			
			return strBuf__.ToString();
		}
		
		/// <summary>
		/// Returns the difference of the two values, so 5 against 3 gives 2 and equal values give
		/// 0.
		/// </summary>
		public int CompareTo(ScRefreshFameTimes _o_)
		{
            		if (_o_ == this) return 0;
			int c = 0;
			c = this.refreshfametimes - _o_.refreshfametimes;
			if (0 != c) return c;
			return c;
		}
		
		#region /// =================================== factory ===================================
		public class Factory : IFactory
		{
			#region IFactory 成员
			public xio.Protocol Create()
			{
				// Builds an instance with refreshfametimes at 0, which unmarshal then overwrites
				// from the stream.
				return new ScRefreshFameTimes();
			}
			#endregion
		}
		#endregion
	}
}
