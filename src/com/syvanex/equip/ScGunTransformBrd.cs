/*
 * Carries a role name and a gun id as protocol message 786482, and process passes the whole
 * message to UserManager.Response. The name is written and read as a UTF-16 string before the gun
 * id, so both sides must use the same encoding name and the same order.
 */
using System;
using System.Text;
using xio;
using com.syvanex.io;

namespace com.syvanex.equip
{
	public class ScGunTransformBrd : xio.Protocol 
	{
		public const int PROTOCOL_TYPE = 786482;
		
		public string rolename;
		public int gunid;
		
		public ScGunTransformBrd()
		{
			// Starting from an empty string keeps Equals, GetHashCode and ToString, which call
			// members on rolename, from failing on a fresh instance before unmarshal runs.
			this.rolename = string.Empty;
		}
		
		public ScGunTransformBrd(string _rolename_, int _gunid_)
		{
			this.rolename = _rolename_;
			this.gunid = _gunid_;
		}
		
		protected override void process()
		{
			// protocol handle
			UserManager.Response(this);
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
			_os_.marshal((string)this.rolename, "utf-16");
			_os_.marshal((int)this.gunid);
			return _os_;
		}
		
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			// The encoding name here must match the one passed to marshal, or the name bytes will
			// not read back as the same text.
			this.rolename = _os_.unmarshal_String("utf-16");
			this.gunid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
            		if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ is ScGunTransformBrd)
			{
				ScGunTransformBrd _o_ = (ScGunTransformBrd)_o1_;
				if (!this.rolename.Equals(_o_.rolename))
				    	return false;
						
				if (this.gunid != _o_.gunid)
				    	return false;
						
				return true;
			}
			
			return false;
		}
		
		public override int GetHashCode()
		{
			int h__ = 0;
			h__ += this.rolename.GetHashCode();
			h__ += this.gunid;
			return h__;
		}
		
		public override string ToString()
		{
			StringBuilder strBuf__ = new StringBuilder();
			
			strBuf__.Append("(");
			// Only the name's length is printed, after a T, so rolename "Ana" with gunid 7 prints
			// as (T3,7,).
			strBuf__.Append("T").Append(this.rolename.Length).Append(",");
			strBuf__.Append((int)this.gunid).Append(",");
			strBuf__.Append(")");
			
			return strBuf__.ToString();
		}
		
		#region /// =================================== factory ===================================
		public class Factory : IFactory
		{
			#region IFactory 成员
			public xio.Protocol Create()
			{
				return new ScGunTransformBrd();
			}
			#endregion
		}
		#endregion
	}
}
