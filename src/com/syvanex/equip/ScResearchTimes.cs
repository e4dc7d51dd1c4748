/*
 * Carries one int, resarchtimes, as protocol message 786462, and process passes the message to
 * ResearchManager.Response. The value travels as a single plain int, and equality, hashing,
 * ordering and printing depend on it alone.
 */
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class ScResearchTimes : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786462;
		
		public int resarchtimes;
		
		public ScResearchTimes()
		{
		}
		
		public ScResearchTimes(int _resarchtimes_)
		{
			this.resarchtimes = _resarchtimes_;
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
			_os_.marshal((int)resarchtimes);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.resarchtimes = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
            		if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ is ScResearchTimes)
			{
				ScResearchTimes _o_ = (ScResearchTimes)_o1_;
				if (this.resarchtimes != _o_.resarchtimes)
				    	return false;
						
				return true;
			}
			
			return false;
		}
		
		public override int GetHashCode()
		{
			int h__ = 0;
			// The hash equals the value, so 4 hashes to 4.
			h__ += this.resarchtimes;
			return h__;
		}
		
		public override string ToString()
		{
			StringBuilder strBuf__ = new StringBuilder();
			
			strBuf__.Append("(");
			strBuf__.Append((int)this.resarchtimes).Append(",");
			strBuf__.Append(")");
			
			return strBuf__.ToString();
		}
		
		/// <summary>
		/// Returns this value minus the other, so 4 against 6 gives -2.
		/// </summary>
		public int CompareTo(ScResearchTimes _o_)
		{
            		if (_o_ == this) return 0;
			int c = 0;
			c = this.resarchtimes - _o_.resarchtimes;
			if (0 != c) return c;
			return c;
		}
		
		#region /// =================================== factory ===================================
		public class Factory : IFactory
		{
			#region IFactory 成员
			/// <summary>
			/// Builds an instance with resarchtimes at 0, which unmarshal then overwrites from the
			/// stream.
			/// </summary>
			public xio.Protocol Create()
			{
				return new ScResearchTimes();
			}
			#endregion
		}
		#endregion
	}
}
