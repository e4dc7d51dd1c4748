/*
 * Carries a report made of a reason code, a criminal id, a free-text extinfo string and a room id,
 * as a protocol message with type code 1245246. marshal writes the fields in declared order,
 * encoding extinfo as UTF-16 between the ints, and unmarshal reads them back in that same order
 * with the same encoding. Equals and GetHashCode cover all four fields; the class has no
 * CompareTo.
 */
using System;

namespace com.syvanex.fight
{
	public class CsReport : xio.Protocol
	{
		public int reason;
		public int criminalid;
		public string extinfo;
		public int roomid;
		public const int PROTOCOL_TYPE = 1245246;
		/// <summary>
		/// Values declared for reason; the field is not checked against them here.
		/// </summary>
		public const int REASON_PLAYER = 0;
		public const int REASON_SHOOTVALIDATION = 1;
		public const int REASON_WRONGPOS = 2;
		public const int REASON_GUNCHANGE = 3;

		/// <summary>
		/// Sets extinfo to empty so Equals, GetHashCode and ToString can use it without a null
		/// check on a blank instance.
		/// </summary>
		public CsReport()
		{
			this.extinfo = string.Empty;
		}

		/// <summary>
		/// extinfo is stored as passed; Equals, GetHashCode and ToString dereference it, so it must
		/// not be null.
		/// </summary>
		public CsReport(int _reason_, int _criminalid_, string _extinfo_, int _roomid_)
		{
			this.reason = _reason_;
			this.criminalid = _criminalid_;
			this.extinfo = _extinfo_;
			this.roomid = _roomid_;
		}

		protected override void process()
		{
		}

		public override int getType()
		{
			return 1245246;
		}

		public bool _validator_()
		{
			return true;
		}

		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
		{
			_os_.marshal(this.reason);
			_os_.marshal(this.criminalid);
			// The string sits between criminalid and roomid; unmarshal must use the same position
			// and the same "utf-16" encoding.
			_os_.marshal(this.extinfo, "utf-16");
			_os_.marshal(this.roomid);
			return _os_;
		}

		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
		{
			this.reason = _os_.unmarshal_int();
			this.criminalid = _os_.unmarshal_int();
			this.extinfo = _os_.unmarshal_String("utf-16");
			this.roomid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			bool result;
			if (_o1_ == this)
			{
				result = true;
			}
			else
			{
				if (_o1_ is com.syvanex.fight.CsReport)
				{
					com.syvanex.fight.CsReport csReport = (com.syvanex.fight.CsReport)_o1_;
					if (this.reason != csReport.reason)
					{
						result = false;
						return result;
					}
					if (this.criminalid != csReport.criminalid)
					{
						result = false;
						return result;
					}
					// string.Equals here is an ordinal, case-sensitive comparison.
					if (!this.extinfo.Equals(csReport.extinfo))
					{
						result = false;
						return result;
					}
					if (this.roomid != csReport.roomid)
					{
						result = false;
						return result;
					}
					result = true;
					return result;
				}
				result = false;
			}
			return result;
		}

		public override int GetHashCode()
		{
			int num = 0;
			num += this.reason;
			num += this.criminalid;
			// The string's hash is added to the int fields, so two reports that differ only in
			// extinfo usually hash differently.
			num += this.extinfo.GetHashCode();
			num += this.roomid;
			return num;
		}

		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.reason).Append(",");
			stringBuilder.Append(this.criminalid).Append(",");
			// Prints "T" and the length instead of the text: reason 2, criminalid 9, extinfo
			// "abc", roomid 4 give "(2,9,T3,4,)".
			stringBuilder.Append("T").Append(this.extinfo.Length).Append(",");
			stringBuilder.Append(this.roomid).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}

		public class Factory : com.syvanex.io.IFactory
		{
			public Factory()
			{
			}

			public xio.Protocol Create()
			{
				return new com.syvanex.fight.CsReport();
			}
		}
	}
}
