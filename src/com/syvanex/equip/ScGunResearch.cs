/*
 * Carries two ints, a gun id and a progress value, as protocol message 786478. After unmarshal
 * fills both fields from the stream, process hands them to Strengthener.GunResearch. The wire
 * layout is gunid then progress, and marshal and unmarshal must keep that order.
 */
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class ScGunResearch : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786478;
		
		public int gunid;
		public int progress;
		
		public ScGunResearch()
		{
		}
		
		public ScGunResearch(int _gunid_, int _progress_)
		{
			this.gunid = _gunid_;
			this.progress = _progress_;
		}
		
		protected override void process()
		{
			// protocol handle
			Strengthener.GunResearch(gunid, progress);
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
			_os_.marshal((int)gunid);
			_os_.marshal((int)progress);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// Reads the fields in the same order marshal writes them; swapping these lines would
			// swap gunid and progress.
			this.gunid = _os_.unmarshal_int();
			this.progress = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
            		if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ is ScGunResearch)
			{
				ScGunResearch _o_ = (ScGunResearch)_o1_;
				if (this.gunid != _o_.gunid)
				    	return false;
						
				if (this.progress != _o_.progress)
				    	return false;
						
				return true;
			}
			
			return false;
		}
		
		public override int GetHashCode()
		{
			int h__ = 0;
			// The hash is the plain sum of the two fields, so gunid 4 with progress 30 gives 34,
			// the same as gunid 30 with progress 4.
			h__ += this.gunid;
			h__ += this.progress;
			return h__;
		}
		
		public override string ToString()
		{
			StringBuilder strBuf__ = new StringBuilder();
			
			strBuf__.Append("(");
			// Each field is followed by a comma, so gunid 4 with progress 30 prints as (4,30,).
			strBuf__.Append((int)this.gunid).Append(",");
			strBuf__.Append((int)this.progress).Append(",");
			strBuf__.Append(")");
			
			return strBuf__.ToString();
		}
		
		/// <summary>
		/// Orders by gunid first and progress second, returning the first nonzero difference; for
		/// (4, 30) against (4, 10) the gunids tie and the result is 20.
		/// </summary>
		public int CompareTo(ScGunResearch _o_)
		{
            		if (_o_ == this) return 0;
			int c = 0;
			c = this.gunid - _o_.gunid;
			if (0 != c) return c;
			c = this.progress - _o_.progress;
			if (0 != c) return c;
			return c;
		}
		
		#region /// =================================== factory ===================================
		public class Factory : IFactory
		{
			#region IFactory 成员
			public xio.Protocol Create()
			{
				return new ScGunResearch();
			}
			#endregion
		}
		#endregion
	}
}
