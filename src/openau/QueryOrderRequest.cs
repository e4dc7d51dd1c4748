/*
 * Message of three text fields, platid, orderserialplat and orderserialgame, each encoded as
 * UTF-16 and written and read in that order. Equals and GetHashCode work on the string contents,
 * while ToString reports only their lengths.
 */
using System;
using xio;
using com.syvanex.io;

// protocol QueryOrderRequest: 8904
namespace openau
{
	public class QueryOrderRequest : Protocol
	{
		public const int PROTOCOL_TYPE = 8904;


		public string platid;
		public string orderserialplat;
		public string orderserialgame;
		public QueryOrderRequest()
		{
			// Empty strings rather than null so Equals, GetHashCode and ToString can call string
			// members on a default instance.
			platid = string.Empty;
			orderserialplat = string.Empty;
			orderserialgame = string.Empty;
		}

		public QueryOrderRequest(string _platid_, string _orderserialplat_, string _orderserialgame_)
		{
			platid = _platid_;
			orderserialplat = _orderserialplat_;
			orderserialgame = _orderserialgame_;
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

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Every field uses the same encoding name as unmarshal; a mismatch on either side
			// would decode different text.
			_os_.marshal(platid, "utf-16");
			_os_.marshal(orderserialplat, "utf-16");
			_os_.marshal(orderserialgame, "utf-16");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			platid = _os_.unmarshal_String("utf-16");
			orderserialplat = _os_.unmarshal_String("utf-16");
			orderserialgame = _os_.unmarshal_String("utf-16");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ is QueryOrderRequest) {
				QueryOrderRequest _o_ = (QueryOrderRequest)_o1_;
				if (!platid.Equals(_o_.platid)) return false;
				if (!orderserialplat.Equals(_o_.orderserialplat)) return false;
				if (!orderserialgame.Equals(_o_.orderserialgame)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// Summing string hashes means swapping two fields' values gives the same hash. Equals
			// still compares each field by position and rejects the swap.
			_h_ += platid.GetHashCode();
			_h_ += orderserialplat.GetHashCode();
			_h_ += orderserialgame.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			// For platid "ab", an empty orderserialplat and a 4-character orderserialgame, the
			// output is (T2,T0,T4,).
			_s_.Append("T").Append(platid.Length).Append(",");
			_s_.Append("T").Append(orderserialplat.Length).Append(",");
			_s_.Append("T").Append(orderserialgame.Length).Append(",");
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
				return new QueryOrderRequest();
			}
		}
	}
}
