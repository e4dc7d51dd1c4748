/*
 * Message carrying a nonce as raw bytes and an integer blkickuser, serialized in that order. When
 * received, process passes the decoded message to HandleKeyExchange on GsServer.Instance.
 */
using System;
using xio;
using com.syvanex.io;

// protocol KeyExchange: 106
namespace gnet
{
	public class KeyExchange : Protocol
	{
		public const int PROTOCOL_TYPE = 106;

		public Octets nonce;
		public int blkickuser;

		public KeyExchange()
		{
			nonce = new Octets();
			// Explicitly 0, the same as the int default; unmarshal overwrites it with the value
			// read from the stream.
			blkickuser = 0;
		}

		public KeyExchange(Octets _nonce_, int _blkickuser_)
		{
			nonce = _nonce_;
			blkickuser = _blkickuser_;
		}


		protected override void process()
		{

			GsServer.Instance.HandleKeyExchange(this);

		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(nonce);
			_os_.marshal(blkickuser);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Fields are read in the same order marshal writes them. Swapping these lines would
			// take bytes meant for one field as the other.
			nonce = _os_.unmarshal_Octets();
			blkickuser = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is KeyExchange) {
				KeyExchange _o_ = (KeyExchange)_o1_;
				if (!nonce.Equals(_o_.nonce)) return false;
				if (blkickuser != _o_.blkickuser) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += nonce.GetHashCode();
			_h_ += blkickuser;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			// Shows only the nonce length, for example B8 for an 8-byte nonce.
			_s_.Append("B").Append(nonce.size()).Append(",");
			_s_.Append(blkickuser).Append(",");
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
				return new KeyExchange();
			}
		}
	}
}
