/*
 * Message of a user id, a qtype, a one-byte flag, a byte block and a reserved int, serialized in
 * that order. On receipt, process forwards only the info bytes to RechargeManager.Response.
 * userid, qtype, flag and reserved are decoded but not passed on.
 */
using System;
using xio;
using com.syvanex.io;

// protocol DataBetweenAuAnyAndClient: 8921
namespace openau
{
	public class DataBetweenAuAnyAndClient : Protocol
	{
		public const int PROTOCOL_TYPE = 8921;

		// type of qtype
		public const int AuAny_TO_CLIENT = 0x00000001;
		/// <summary>
		/// The two direction values are distinct single bits, 1 and 2.
		/// </summary>
		public const int CLIENT_TO_AuAny = 0x00000002;

		public int userid;
		public int qtype;
		/// <summary>
		/// A single byte, written with the byte overload of marshal and read with unmarshal_byte.
		/// Changing its type would change the wire layout.
		/// </summary>
		public byte flag;
		public Octets info;
		public int reserved;

		public DataBetweenAuAnyAndClient()
		{
			info = new Octets();
		}

		public DataBetweenAuAnyAndClient(int _userid_, int _qtype_, byte _flag_, Octets _info_, int _reserved_)
		{
			userid = _userid_;
			qtype = _qtype_;
			flag = _flag_;
			info = _info_;
			reserved = _reserved_;
		}

		protected override void process()
		{
			RechargeManager.Response(info);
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
			_os_.marshal(userid);
			_os_.marshal(qtype);
			_os_.marshal(flag);
			_os_.marshal(info);
			_os_.marshal(reserved);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			userid = _os_.unmarshal_int();
			qtype = _os_.unmarshal_int();
			flag = _os_.unmarshal_byte();
			info = _os_.unmarshal_Octets();
			reserved = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is DataBetweenAuAnyAndClient) {
				DataBetweenAuAnyAndClient _o_ = (DataBetweenAuAnyAndClient)_o1_;
				if (userid != _o_.userid) return false;
				if (qtype != _o_.qtype) return false;
				if (flag != _o_.flag) return false;
				if (!info.Equals(_o_.info)) return false;
				if (reserved != _o_.reserved) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += userid;
			_h_ += qtype;
			// The byte widens to int before it is added, so a flag of 200 adds 200.
			_h_ += flag;
			_h_ += info.GetHashCode();
			_h_ += reserved;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(userid).Append(",");
			_s_.Append(qtype).Append(",");
			_s_.Append(flag).Append(",");
			// Prints info as B plus its length, so userid 9, qtype 2, flag 0, 3 info bytes and
			// reserved 0 give (9,2,0,B3,0,).
			_s_.Append("B").Append(info.size()).Append(",");
			_s_.Append(reserved).Append(",");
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
				return new DataBetweenAuAnyAndClient();
			}
		}
	}
}
