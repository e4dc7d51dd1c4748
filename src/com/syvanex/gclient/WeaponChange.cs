/*
 * A network message carrying three integers, a role id, a weapon position and a bullet count,
 * written and read in that fixed order through an OctetsStream. When process runs on a received
 * instance, it hands the three values to ClientManager.WeaponChange. Factory gives a blank
 * instance for unmarshal to fill, and getType reports PROTOCOL_TYPE. Equals, GetHashCode,
 * CompareTo and ToString all work field by field over the same three values.
 */
using System;
using xio;
using System.Text;
using System.Net.Sockets;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class WeaponChange : Protocol
    {
        public WeaponChange()
        {
            {}
        }

        /// <summary>
        /// The argument order matches the wire order, so a message built here marshals as roleid,
        /// weaponpos, bulletnum.
        /// </summary>
        public WeaponChange( int _roleid_ , int _weaponpos_ , int _bulletnum_ )
        {
            roleid = _roleid_;
            weaponpos = _weaponpos_;
            bulletnum = _bulletnum_;
        }

	override protected void process()
        {
            ClientManager.WeaponChange(roleid, weaponpos, bulletnum);
        }

	override public int getType()
        {
            return PROTOCOL_TYPE;
        }

        #region ICloneable 成员

        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// The three ints go out as roleid, weaponpos, bulletnum, and unmarshal reads them back in
        /// the same order; reordering one side without the other would shift every value.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.roleid);
            _os_.marshal(this.weaponpos);
            _os_.marshal(this.bulletnum);
            return _os_;
        }

	public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.roleid = _os_.unmarshal_int();
            this.weaponpos = _os_.unmarshal_int();
            this.bulletnum = _os_.unmarshal_int();
            return _os_;
        }

	public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            else if (_o1_ is WeaponChange)
            {
                WeaponChange _o_ = (WeaponChange)_o1_;
                if (this.roleid != _o_.roleid) return false;
                if (this.weaponpos != _o_.weaponpos) return false;
                if (this.bulletnum != _o_.bulletnum) return false;
                return true;
            }
            return false;
        }

	/// <summary>
	/// Adds the three fields, so different messages can share a hash: (1,2,3) and (3,2,1) both give
	/// 6. Int addition wraps in the default unchecked context.
	/// </summary>
	public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.roleid;
            _h_ += this.weaponpos;
            _h_ += this.bulletnum;
            return _h_;
        }

	/// <summary>
	/// Roleid 5, weaponpos 2 and bulletnum 30 give "(5,2,30,)", with a comma after every field
	/// including the last.
	/// </summary>
	public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.roleid).Append(",");
            _sb_.Append(this.weaponpos).Append(",");
            _sb_.Append(this.bulletnum).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
   
        /// <summary>
        /// Orders by roleid, then weaponpos, then bulletnum, returning the first nonzero
        /// difference. Roleid 7 against 4 returns 3, and the other fields are never looked at.
        /// </summary>
        public int CompareTo(WeaponChange _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = this.roleid - _o_.roleid;
            if (0 != _c_) return _c_;
            _c_ = this.weaponpos - _o_.weaponpos;
            if (0 != _c_) return _c_;
            _c_ = this.bulletnum - _o_.bulletnum;
            if (0 != _c_) return _c_;
            return _c_;
        }        

        public class Factory : IFactory
        {
            public Factory()
            {
                
            }

	    public Protocol Create()
            {
                return new WeaponChange();
            }
        }
        #endregion
        public const int PROTOCOL_TYPE = 1441906;

	public int roleid;
	public int weaponpos;
	public int bulletnum;
    }
}
