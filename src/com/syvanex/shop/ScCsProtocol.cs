/*
 * Defines the shop and recharge messages carried over the xio protocol layer. Each class holds a
 * few fields and writes them to an OctetsStream in a fixed order in marshal, then reads them back
 * in that same order in unmarshal. Each nested Factory builds a blank instance through the
 * parameterless constructor, and unmarshal then fills it from the stream. Most classes pass the
 * filled message to a handler such as RechargeManager, ActivityManager, DepotManager, UserManager
 * or RechargeNonstopPanel, while CsRechargeHonor and ScCashList have empty process bodies. Equals,
 * GetHashCode, ToString and, where present, CompareTo walk the same fields in declaration order,
 * so a new field has to be added to each of them and to both stream methods.
 */
namespace com.syvanex.shop {
	public class CsRechargeHonor : xio.Protocol {
		/// <summary>
		/// Returned by getType. Every class in this namespace uses a different value here.
		/// </summary>
		public const int PROTOCOL_TYPE = 1048583;
		public int rechargeid;
		public CsRechargeHonor() {
		}
		public CsRechargeHonor(int _rechargeid_) {
			rechargeid = _rechargeid_;
		}
		protected override void process() {
		}
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		/// <summary>
		/// No field here has a constraint, so every decoded rechargeid is accepted.
		/// </summary>
		public bool _validator_() {
			return true;
		}
		/// <summary>
		/// rechargeid is the whole payload: one int that unmarshal reads back at the same position.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(rechargeid);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			rechargeid=_os_.unmarshal_int();
			return _os_;
		}
		/// <summary>
		/// A same reference returns true at once. null and any other type fail the is test and
		/// return false, so only rechargeid is left to decide.
		/// </summary>
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is CsRechargeHonor) {
				CsRechargeHonor _o_ = (CsRechargeHonor)_o1_;
				if (rechargeid != _o_.rechargeid) return false;
				return true;
			}
			return false;
		}
		/// <summary>
		/// The hash is rechargeid itself, so messages that compare equal always hash alike.
		/// </summary>
		public override int GetHashCode() {
			int _h_=0;
			_h_ += rechargeid;
			return _h_;
		}
		/// <summary>
		/// Prints the field followed by a trailing comma: rechargeid 7 gives (7,).
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(rechargeid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		/// <summary>
		/// Orders by rechargeid alone. Comparing 3 against 10 gives -7, so the message with 3 sorts
		/// first.
		/// </summary>
		public int CompareTo(CsRechargeHonor _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = rechargeid - _o_.rechargeid;
			if (0 != _c_) return _c_;
			return _c_;
		}
		/// <summary>
		/// Supplies a blank message through the parameterless constructor for the stream layer to
		/// fill with unmarshal.
		/// </summary>
		public class Factory : com.syvanex.io.IFactory {
			public Factory() {
			}
			public xio.Protocol Create() {
				return new CsRechargeHonor();
			}
		}
	}
	public class ScAccCashStatus : xio.Protocol {
		public const int PROTOCOL_TYPE = 1048614;
		public int days;
		public int remaintime;
		public ScAccCashStatus() {
		}
		public ScAccCashStatus(int _days_, int _remaintime_) {
			days = _days_;
			remaintime = _remaintime_;
		}
		/// <summary>
		/// Passes the two decoded values straight to RechargeNonstopPanel.Set, days first.
		/// </summary>
		protected override void process() {
			RechargeNonstopPanel.Set(days, remaintime);
		}
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		public bool _validator_() {
			return true;
		}
		/// <summary>
		/// days goes out before remaintime. Changing the order on one side only would make the
		/// reader put each value into the other field.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(days);
			_os_.marshal(remaintime);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			days=_os_.unmarshal_int();
			remaintime=_os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScAccCashStatus) {
				ScAccCashStatus _o_ = (ScAccCashStatus)_o1_;
				if (days != _o_.days) return false;
				if (remaintime != _o_.remaintime) return false;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Sums both fields: days 3 with remaintime 100 gives 103. (100, 3) hashes the same, and
		/// Equals still tells the two apart.
		/// </summary>
		public override int GetHashCode() {
			int _h_=0;
			_h_ += days;
			_h_ += remaintime;
			return _h_;
		}
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(days).Append(",");
			_sb_.Append(remaintime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		/// <summary>
		/// days decides first, and remaintime is compared only on a tie: (2, 50) against (2, 80)
		/// gives -30.
		/// </summary>
		public int CompareTo(ScAccCashStatus _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = days - _o_.days;
			if (0 != _c_) return _c_;
			_c_ = remaintime - _o_.remaintime;
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory {
			public Factory() {
			}
			public xio.Protocol Create() {
				return new ScAccCashStatus();
			}
		}
	}
	public class ScAddCashOrderInfo : xio.Protocol {
		public const int PROTOCOL_TYPE = 1048581;
		public int cashitemid;
		/// <summary>
		/// A long, so it takes eight bytes on the stream where cashitemid takes four.
		/// </summary>
		public long orderid;
		public ScAddCashOrderInfo() {
		}
		public ScAddCashOrderInfo(int _cashitemid_, long _orderid_) {
			cashitemid = _cashitemid_;
			orderid = _orderid_;
		}
		/// <summary>
		/// Hands the whole decoded message to RechargeManager.Response.
		/// </summary>
		protected override void process() {
			RechargeManager.Response(this);
		}
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		public bool _validator_() {
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(cashitemid);
			_os_.marshal(orderid);
			return _os_;
		}
		/// <summary>
		/// orderid is read with unmarshal_long to match the long that marshal writes. An int read
		/// here would leave the stream out of step.
		/// </summary>
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			cashitemid=_os_.unmarshal_int();
			orderid=_os_.unmarshal_long();
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScAddCashOrderInfo) {
				ScAddCashOrderInfo _o_ = (ScAddCashOrderInfo)_o1_;
				if (cashitemid != _o_.cashitemid) return false;
				if (orderid != _o_.orderid) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_=0;
			_h_ += cashitemid;
			// The cast keeps only the low 32 bits of orderid, so 4294967297 contributes 1 to the
			// sum.
			_h_ += (int)orderid;
			return _h_;
		}
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(cashitemid).Append(",");
			_sb_.Append(orderid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		/// <summary>
		/// Orders by cashitemid first and uses orderid only when cashitemids match.
		/// </summary>
		public int CompareTo(ScAddCashOrderInfo _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = cashitemid - _o_.cashitemid;
			if (0 != _c_) return _c_;
			_c_ = (int)(orderid - _o_.orderid);
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory {
			public Factory() {
			}
			public xio.Protocol Create() {
				return new ScAddCashOrderInfo();
			}
		}
	}
	public class ScAddCashRes : xio.Protocol {
		public const int PROTOCOL_TYPE = 1048582;
		/// <summary>
		/// Named codes for the result field. Nothing in this class checks result against them.
		/// </summary>
		public const int SUCCESS = 0;
		public const int ERR_NOCASHITEM = 1;
		public const int ERR_WRONGRMB = 2;
		public int result;
		public int cashitemid;
		/// <summary>
		/// A string here, unlike the long orderid in ScAddCashOrderInfo, so it goes through the
		/// string encoding path.
		/// </summary>
		public string orderid;
		/// <summary>
		/// Starts orderid as an empty string rather than null, because Equals, GetHashCode and
		/// ToString call members on it and may run on a fresh instance.
		/// </summary>
		public ScAddCashRes() {
			orderid = System.String.Empty;
		}
		public ScAddCashRes(int _result_, int _cashitemid_, string _orderid_) {
			result = _result_;
			cashitemid = _cashitemid_;
			orderid = _orderid_;
		}
		protected override void process() {
			RechargeManager.Response(this);
		}
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		public bool _validator_() {
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(result);
			_os_.marshal(cashitemid);
			// The string is written with the utf-16 encoding name, and unmarshal passes the same
			// name to decode it. A different name on either side would garble orderid.
			_os_.marshal(orderid, "utf-16");
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			result=_os_.unmarshal_int();
			cashitemid=_os_.unmarshal_int();
			orderid=_os_.unmarshal_String("utf-16");
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScAddCashRes) {
				ScAddCashRes _o_ = (ScAddCashRes)_o1_;
				if (result != _o_.result) return false;
				if (cashitemid != _o_.cashitemid) return false;
				// String.Equals compares the text character by character, so two separately
				// decoded but identical orderids count as equal.
				if (!orderid.Equals(_o_.orderid)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_=0;
			_h_ += result;
			_h_ += cashitemid;
			_h_ += orderid.GetHashCode();
			return _h_;
		}
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(cashitemid).Append(",");
			// Logs orderid as T plus its length instead of its text, so a 12-character orderid
			// appears as T12.
			_sb_.Append("T").Append(orderid.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public class Factory : com.syvanex.io.IFactory {
			public Factory() {
			}
			public xio.Protocol Create() {
				return new ScAddCashRes();
			}
		}
	}
	public class ScBuyCard : xio.Protocol {
		public const int PROTOCOL_TYPE = 1048594;
		public int cardid;
		public ScBuyCard() {
		}
		public ScBuyCard(int _cardid_) {
			cardid = _cardid_;
		}
		/// <summary>
		/// Passes only the card id to ActivityManager.BuyCard, not the message itself.
		/// </summary>
		protected override void process() {
			ActivityManager.BuyCard(cardid);
		}
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		public bool _validator_() {
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(cardid);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			cardid=_os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScBuyCard) {
				ScBuyCard _o_ = (ScBuyCard)_o1_;
				if (cardid != _o_.cardid) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_=0;
			_h_ += cardid;
			return _h_;
		}
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(cardid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		/// <summary>
		/// Orders by cardid: 5 against 2 gives 3, so this message sorts after the other.
		/// </summary>
		public int CompareTo(ScBuyCard _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = cardid - _o_.cardid;
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory {
			public Factory() {
			}
			public xio.Protocol Create() {
				return new ScBuyCard();
			}
		}
	}
	public class ScBuyGift : xio.Protocol {
		public const int PROTOCOL_TYPE = 1048591;
		public int giftid;
		public ScBuyGift() {
		}
		public ScBuyGift(int _giftid_) {
			giftid = _giftid_;
		}
		/// <summary>
		/// Passes only the gift id to ActivityManager.BuyGift.
		/// </summary>
		protected override void process() {
			ActivityManager.BuyGift(giftid);
		}
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		public bool _validator_() {
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(giftid);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			giftid=_os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScBuyGift) {
				ScBuyGift _o_ = (ScBuyGift)_o1_;
				if (giftid != _o_.giftid) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_=0;
			_h_ += giftid;
			return _h_;
		}
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(giftid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public int CompareTo(ScBuyGift _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			// The difference of the two gift ids is the result, with negative meaning this message
			// sorts first.
			_c_ = giftid - _o_.giftid;
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory {
			public Factory() {
			}
			public xio.Protocol Create() {
				return new ScBuyGift();
			}
		}
	}
	public class ScBuyGiftBrd : xio.Protocol {
		public const int PROTOCOL_TYPE = 1048626;
		public string rolename;
		public int giftid;
		/// <summary>
		/// rolename starts empty rather than null, so a fresh message can be compared, hashed or
		/// printed before unmarshal runs.
		/// </summary>
		public ScBuyGiftBrd() {
			rolename = System.String.Empty;
		}
		public ScBuyGiftBrd(string _rolename_, int _giftid_) {
			rolename = _rolename_;
			giftid = _giftid_;
		}
		protected override void process() {
			// Hands the whole message to UserManager.Response.
			UserManager.Response(this);
		}
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		public bool _validator_() {
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			// The string comes first here, encoded as utf-16, and giftid follows it. unmarshal
			// must read in the same order.
			_os_.marshal(rolename, "utf-16");
			_os_.marshal(giftid);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			rolename=_os_.unmarshal_String("utf-16");
			giftid=_os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScBuyGiftBrd) {
				ScBuyGiftBrd _o_ = (ScBuyGiftBrd)_o1_;
				// rolename is compared first. A differing name returns false before giftid is
				// checked.
				if (!rolename.Equals(_o_.rolename)) return false;
				if (giftid != _o_.giftid) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_=0;
			_h_ += rolename.GetHashCode();
			_h_ += giftid;
			return _h_;
		}
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			// Prints the name's length, not the name: a five-character rolename with giftid 42
			// gives (T5,42,).
			_sb_.Append("T").Append(rolename.Length).Append(",");
			_sb_.Append(giftid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public class Factory : com.syvanex.io.IFactory {
			public Factory() {
			}
			public xio.Protocol Create() {
				return new ScBuyGiftBrd();
			}
		}
	}
	public class ScBuyRet : xio.Protocol {
		public const int PROTOCOL_TYPE = 1048578;
		/// <summary>
		/// Named codes for retcode. This class stores and sends any int without checking it against
		/// these.
		/// </summary>
		public const int SUCCESS = 0;
		public const int ERR_NO_MONEY = 1;
		public const int ERR_LEVEL = 2;
		public int id;
		public int retcode;
		public int gold;
		public int gem;
		public int honor;
		public ScBuyRet() {
		}
		public ScBuyRet(int _id_, int _retcode_, int _gold_, int _gem_, int _honor_) {
			id = _id_;
			retcode = _retcode_;
			gold = _gold_;
			gem = _gem_;
			honor = _honor_;
		}
		/// <summary>
		/// Hands the whole message to DepotManager.Response.
		/// </summary>
		protected override void process() {
			DepotManager.Response(this);
		}
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		public bool _validator_() {
			return true;
		}
		/// <summary>
		/// The five ints go out in the order id, retcode, gold, gem, honor. unmarshal reads them in
		/// exactly that sequence.
		/// </summary>
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(id);
			_os_.marshal(retcode);
			_os_.marshal(gold);
			_os_.marshal(gem);
			_os_.marshal(honor);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			id=_os_.unmarshal_int();
			retcode=_os_.unmarshal_int();
			gold=_os_.unmarshal_int();
			gem=_os_.unmarshal_int();
			honor=_os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScBuyRet) {
				ScBuyRet _o_ = (ScBuyRet)_o1_;
				if (id != _o_.id) return false;
				if (retcode != _o_.retcode) return false;
				if (gold != _o_.gold) return false;
				if (gem != _o_.gem) return false;
				if (honor != _o_.honor) return false;
				return true;
			}
			return false;
		}
		/// <summary>
		/// A plain sum of all five fields: id 1, retcode 0, gold 50, gem 2 and honor 7 give 60.
		/// </summary>
		public override int GetHashCode() {
			int _h_=0;
			_h_ += id;
			_h_ += retcode;
			_h_ += gold;
			_h_ += gem;
			_h_ += honor;
			return _h_;
		}
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			_sb_.Append(retcode).Append(",");
			_sb_.Append(gold).Append(",");
			_sb_.Append(gem).Append(",");
			_sb_.Append(honor).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		/// <summary>
		/// Fields are compared in declaration order, and the first nonzero difference decides. With
		/// equal id and retcode, gold 80 against 30 returns 50 before gem or honor are looked at.
		/// </summary>
		public int CompareTo(ScBuyRet _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = id - _o_.id;
			if (0 != _c_) return _c_;
			_c_ = retcode - _o_.retcode;
			if (0 != _c_) return _c_;
			_c_ = gold - _o_.gold;
			if (0 != _c_) return _c_;
			_c_ = gem - _o_.gem;
			if (0 != _c_) return _c_;
			_c_ = honor - _o_.honor;
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory {
			public Factory() {
			}
			public xio.Protocol Create() {
				return new ScBuyRet();
			}
		}
	}
	public class ScBuyVIPGift : xio.Protocol {
		public const int PROTOCOL_TYPE = 1048644;
		public int giftid;
		public ScBuyVIPGift() {
		}
		public ScBuyVIPGift(int _giftid_) {
			giftid = _giftid_;
		}
		/// <summary>
		/// Hands the whole message to ActivityManager.Response.
		/// </summary>
		protected override void process() {
			ActivityManager.Response(this);
		}
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		public bool _validator_() {
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(giftid);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			giftid=_os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScBuyVIPGift) {
				ScBuyVIPGift _o_ = (ScBuyVIPGift)_o1_;
				if (giftid != _o_.giftid) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_=0;
			_h_ += giftid;
			return _h_;
		}
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(giftid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		/// <summary>
		/// Orders by giftid alone, with the plain difference as the result.
		/// </summary>
		public int CompareTo(ScBuyVIPGift _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = giftid - _o_.giftid;
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory {
			public Factory() {
			}
			public xio.Protocol Create() {
				return new ScBuyVIPGift();
			}
		}
	}
	public class ScCashDiscountStatus : xio.Protocol {
		public const int PROTOCOL_TYPE = 1048615;
		public int discount;
		public ScCashDiscountStatus() {
		}
		public ScCashDiscountStatus(int _discount_) {
			discount = _discount_;
		}
		protected override void process() {
			// Hands the whole message to RechargeData.Response.
			RechargeData.Response(this);
		}
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		public bool _validator_() {
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(discount);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			discount=_os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScCashDiscountStatus) {
				ScCashDiscountStatus _o_ = (ScCashDiscountStatus)_o1_;
				if (discount != _o_.discount) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_=0;
			_h_ += discount;
			return _h_;
		}
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(discount).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public int CompareTo(ScCashDiscountStatus _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Orders by discount: 20 against 35 gives -15.
			_c_ = discount - _o_.discount;
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory {
			public Factory() {
			}
			public xio.Protocol Create() {
				return new ScCashDiscountStatus();
			}
		}
	}
	public class ScCashList : xio.Protocol {
		public const int PROTOCOL_TYPE = 1048579;
		/// <summary>
		/// Items are kept in the order they arrived on the stream.
		/// </summary>
		public System.Collections.Generic.LinkedList<CashItem> cashs;
		public ScCashList() {
			// Starts with an empty list, because unmarshal appends decoded items to this list
			// rather than creating its own.
			cashs = new System.Collections.Generic.LinkedList<CashItem>();
		}
		public ScCashList(System.Collections.Generic.LinkedList<CashItem> _cashs_) {
			cashs = _cashs_;
		}
		protected override void process() {
		}
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		public bool _validator_() {
			// Valid only if every CashItem passes its own check. The first failure returns false,
			// and an empty list is valid.
			foreach (CashItem _v_ in cashs) {
				if (!_v_._validator_()) return false;
			}
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			// Writes the item count in compact form, then each item in list order. The reader uses
			// that count to know how many items follow.
			_os_.compact_uint32(cashs.Count);
			foreach (CashItem _v_ in cashs) {
				_os_.marshal(_v_);
			}
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			// Reads the count, then decodes that many items. A count of 3 runs the loop with _n_
			// at 3, 2 and 1, adding each item at the end so the list keeps wire order.
			for (int _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_) {
				CashItem _v_ = new CashItem();
				// Each item decodes its own fields from the shared stream, which then moves on to
				// where the next item starts.
				_v_.unmarshal(_os_);
				cashs.AddLast(_v_);
			}
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScCashList) {
				ScCashList _o_ = (ScCashList)_o1_;
				if (!cashs.Equals(_o_.cashs)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_=0;
			_h_ += cashs.GetHashCode();
			return _h_;
		}
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(cashs).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public class Factory : com.syvanex.io.IFactory {
			public Factory() {
			}
			public xio.Protocol Create() {
				return new ScCashList();
			}
		}
	}
	public class ScCashListUpdate : xio.Protocol {
		public const int PROTOCOL_TYPE = 1048627;
		public CashItem cashitem;
		public ScCashListUpdate() {
			// Creates the CashItem up front, because unmarshal fills this existing object in place
			// instead of assigning a new one.
			cashitem = new CashItem();
		}
		public ScCashListUpdate(CashItem _cashitem_) {
			cashitem = _cashitem_;
		}
		protected override void process() {
			// Hands the whole message to RechargeManager.Response.
			RechargeManager.Response(this);
		}
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		public bool _validator_() {
			// The message is valid exactly when its single CashItem passes its own check.
			if (!cashitem._validator_()) return false;
			return true;
		}
		public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) {
			_os_.marshal(cashitem);
			return _os_;
		}
		public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_) {
			// Decodes into the CashItem already held. If cashitem were replaced with null, this
			// line would fail.
			cashitem.unmarshal(_os_);
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ is ScCashListUpdate) {
				ScCashListUpdate _o_ = (ScCashListUpdate)_o1_;
				if (!cashitem.Equals(_o_.cashitem)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_=0;
			_h_ += cashitem.GetHashCode();
			return _h_;
		}
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(cashitem).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public int CompareTo(ScCashListUpdate _o_) {
			if (_o_ == this) return 0;
			int _c_ = 0;
			// Ordering is whatever CashItem.CompareTo returns for the two items.
			_c_ = cashitem.CompareTo(_o_.cashitem);
			if (0 != _c_) return _c_;
			return _c_;
		}
		public class Factory : com.syvanex.io.IFactory {
			public Factory() {
			}
			public xio.Protocol Create() {
				return new ScCashListUpdate();
			}
		}
	}
}
