/*
 * Message made of four byte blocks (identity, response, mid, reserved2) and two ints (logintype,
 * reserved1), placed on the wire exactly in declaration order. unmarshal replaces every Octets
 * field with a freshly read one. The constructor's values therefore only matter for an instance
 * that is marshalled, compared, hashed or printed before decoding.
 */
using System;
using xio;
using com.syvanex.io;

// protocol Response: 103
namespace gnet
{
	public class Response : Protocol
	{
		public const int PROTOCOL_TYPE = 103;

		public Octets identity;
		public Octets response;
		public int logintype;
		public Octets mid;
		public int reserved1;
		public Octets reserved2;

		public Response()
		{
			// All four byte blocks start empty rather than null, since Equals, GetHashCode and
			// ToString call members of each without checking.
			identity = new Octets();
			response = new Octets();
			mid = new Octets();
			reserved2 = new Octets();
		}

		public Response(Octets _identity_, Octets _response_, int _logintype_, Octets _mid_, int _reserved1_, Octets _reserved2_)
		{
			identity = _identity_;
			response = _response_;
			logintype = _logintype_;
			mid = _mid_;
			reserved1 = _reserved1_;
			reserved2 = _reserved2_;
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
			return true;
		}

		/// <summary>
		/// Order is identity, response, logintype, mid, reserved1, reserved2. unmarshal reads the
		/// same sequence, and the two must change together.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(identity);
			_os_.marshal(response);
			_os_.marshal(logintype);
			_os_.marshal(mid);
			_os_.marshal(reserved1);
			_os_.marshal(reserved2);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			identity = _os_.unmarshal_Octets();
			response = _os_.unmarshal_Octets();
			logintype = _os_.unmarshal_int();
			mid = _os_.unmarshal_Octets();
			reserved1 = _os_.unmarshal_int();
			reserved2 = _os_.unmarshal_Octets();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is Response) {
				Response _o_ = (Response)_o1_;
				if (!identity.Equals(_o_.identity)) return false;
				if (!response.Equals(_o_.response)) return false;
				if (logintype != _o_.logintype) return false;
				if (!mid.Equals(_o_.mid)) return false;
				if (reserved1 != _o_.reserved1) return false;
				if (!reserved2.Equals(_o_.reserved2)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += identity.GetHashCode();
			_h_ += response.GetHashCode();
			_h_ += logintype;
			_h_ += mid.GetHashCode();
			_h_ += reserved1;
			_h_ += reserved2.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			// Each block prints as B followed by its length. Identity of 5 bytes, response of 20,
			// logintype 1, empty mid, reserved1 0 and empty reserved2 give (B5,B20,1,B0,0,B0,).
			_s_.Append("B").Append(identity.size()).Append(",");
			_s_.Append("B").Append(response.size()).Append(",");
			_s_.Append(logintype).Append(",");
			_s_.Append("B").Append(mid.size()).Append(",");
			_s_.Append(reserved1).Append(",");
			_s_.Append("B").Append(reserved2.size()).Append(",");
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
				return new Response();
			}
		}
	}
}
