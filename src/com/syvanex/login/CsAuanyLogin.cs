/*
 * A message carrying credentials and session details: three byte blocks (password, username,
 * challenge), an int rejoin, and two UTF-16 strings, uuid and version, written and read in that
 * order. Its process does nothing, so a received instance has no local effect. Equals and
 * GetHashCode use all six fields, and ToString reports only sizes and lengths.
 */
using System;
using xio;
using System.Text;
using System.Net.Sockets;
using com.syvanex.io;

namespace com.syvanex.login
{
    public class CsAuanyLogin : Protocol
    {
        /// <summary>
        /// Every non-int field starts non-null, so Equals, GetHashCode and ToString, which call
        /// methods on each field, work on a blank instance; rejoin stays 0.
        /// </summary>
        public CsAuanyLogin()
        {
            password = new Octets();
            username = new Octets();
            challenge = new Octets();
            uuid = string.Empty;
            version = string.Empty;
        }

        /// <summary>
        /// Argument order follows the wire order, so fields set here marshal in the sequence given.
        /// </summary>
        public CsAuanyLogin( Octets _password_ , Octets _username_ , Octets _challenge_ , int _rejoin_ , string _uuid_ , string _version_ )
        {
            password = _password_;
            username = _username_;
            challenge = _challenge_;
            rejoin = _rejoin_;
            uuid = _uuid_;
            version = _version_;
        }

	override protected void process()
        {
   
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
        /// Byte blocks go first, then rejoin, then the two strings. Unmarshal must read in exactly
        /// this order, and both sides use utf-16 for the strings.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.password);
            _os_.marshal(this.username);
            _os_.marshal(this.challenge);
            _os_.marshal(this.rejoin);
            _os_.marshal(this.uuid, "utf-16");
            _os_.marshal(this.version, "utf-16");
            return _os_;
        }

	/// <summary>
	/// Each field is replaced rather than appended to, so unmarshal into a used instance overwrites
	/// everything.
	/// </summary>
	public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.password = _os_.unmarshal_Octets();
            this.username = _os_.unmarshal_Octets();
            this.challenge = _os_.unmarshal_Octets();
            this.rejoin = _os_.unmarshal_int();
            this.uuid = _os_.unmarshal_String("utf-16");
            this.version = _os_.unmarshal_String("utf-16");
            return _os_;
        }

	public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            else if (_o1_ is CsAuanyLogin)
            {
                CsAuanyLogin _o_ = (CsAuanyLogin)_o1_;
                if (!this.password.Equals(_o_.password)) return false;
                if (!this.username.Equals(_o_.username)) return false;
                if (!this.challenge.Equals(_o_.challenge)) return false;
                if (this.rejoin != _o_.rejoin) return false;
                if (!this.uuid.Equals(_o_.uuid)) return false;
                if (!this.version.Equals(_o_.version)) return false;
                return true;
            }
            return false;
        }

	/// <summary>
	/// Adds the six hashes; int addition wraps in the default unchecked context.
	/// </summary>
	public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.password.GetHashCode();
            _h_ += this.username.GetHashCode();
            _h_ += this.challenge.GetHashCode();
            _h_ += this.rejoin;
            _h_ += this.uuid.GetHashCode();
            _h_ += this.version.GetHashCode();
            return _h_;
        }

	/// <summary>
	/// Only sizes appear: a 6-byte password, 4-byte username, 16-byte challenge, rejoin 0, 36-char
	/// uuid and 5-char version print "(B6,B4,B16,0,T36,T5,)". The bytes and text themselves never
	/// reach the output.
	/// </summary>
	public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append("B").Append(this.password.size()).Append(",");
            _sb_.Append("B").Append(this.username.size()).Append(",");
            _sb_.Append("B").Append(this.challenge.size()).Append(",");
            _sb_.Append(this.rejoin).Append(",");
            _sb_.Append("T").Append(this.uuid.Length).Append(",");
            _sb_.Append("T").Append(this.version.Length).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public Factory()
            {
   
            }

	    /// <summary>
	    /// Returns a blank instance with empty fields for unmarshal to replace.
	    /// </summary>
	    public Protocol Create()
            {
                return new CsAuanyLogin();
            }
        }
        #endregion
        public const int PROTOCOL_TYPE = 1179651;

	public Octets password;
	public Octets username;
	public Octets challenge;
	public int rejoin;
	public string uuid;
	public string version;
    }
}
