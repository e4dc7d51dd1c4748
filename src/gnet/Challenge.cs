/*
 * Message carrying a nonce as raw bytes, a version number and a nested ServerAttr, serialized in
 * that order. unmarshal replaces nonce with a freshly read Octets but fills serverattr in place,
 * so serverattr must be non-null before decoding. Validity depends only on serverattr.
 */
using System;
using xio;
using com.syvanex.io;

// protocol Challenge: 101
namespace gnet
{
	public class Challenge : Protocol
	{
		public const int PROTOCOL_TYPE = 101;

		public Octets nonce;
		public int version;
		public ServerAttr serverattr;

		public Challenge()
		{
			nonce = new Octets();
			// Needed because unmarshal calls serverattr.unmarshal on this object. nonce is
			// allocated only so a default instance can be marshalled, compared or printed.
			serverattr = new ServerAttr();
		}

		public Challenge(Octets _nonce_, int _version_, ServerAttr _serverattr_)
		{
			nonce = _nonce_;
			version = _version_;
			serverattr = _serverattr_;
		}


		protected override void process()
		{

		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			if (!serverattr._validator_()) return false;
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(nonce);
			_os_.marshal(version);
			_os_.marshal(serverattr);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			nonce = _os_.unmarshal_Octets();
			version = _os_.unmarshal_int();
			serverattr.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is Challenge) {
				Challenge _o_ = (Challenge)_o1_;
				if (!nonce.Equals(_o_.nonce)) return false;
				if (version != _o_.version) return false;
				if (!serverattr.Equals(_o_.serverattr)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += nonce.GetHashCode();
			_h_ += version;
			_h_ += serverattr.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			// The nonce bytes are not printed, only their count after a B; a 16-byte nonce shows
			// as B16.
			_s_.Append("B").Append(nonce.size()).Append(",");
			_s_.Append(version).Append(",");
			_s_.Append(serverattr).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

		public class Factory : IFactory
		{
			public Factory()
			{
			}

			public Protocol Create()
			{
				return new Challenge();
			}
		}
	}
}
