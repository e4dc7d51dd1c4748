/*
 * Message classes for shop, VIP and week-card data. Each class is a xio.Protocol with a fixed
 * PROTOCOL_TYPE and public fields. marshal writes the fields to an OctetsStream, and unmarshal
 * reads them back in exactly the same order, so a blank instance from the nested Factory can be
 * filled from a stream. process then passes the instance or its fields to RechargeManager,
 * ActivityManager, UserManager or RechargeData. Equals, GetHashCode, ToString and CompareTo all
 * work field by field in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.syvanex ;
using com.syvanex.io ;
using UnityEngine ;

namespace com.syvanex.shop
{
// This file is generated

public class ScShopDiscountRemove : xio.Protocol
{
	/// <summary>
	/// getType returns this value, and the values differ between the classes in this file, so one
	/// number matches one message layout below.
	/// </summary>
	public const int PROTOCOL_TYPE = 1048630;

	// members
	public int shopitemid;

	// constructors
	public ScShopDiscountRemove() 
	{}

	public ScShopDiscountRemove( int _shopitemid_ )
	{
		shopitemid = _shopitemid_;
	}

	/// <summary>
	/// Hands the whole decoded message to RechargeManager.Response rather than passing shopitemid
	/// on its own.
	/// </summary>
	protected override void process()
	{
		RechargeManager.Response( this ) ;
	}
	
	// method
	public override int getType() { return PROTOCOL_TYPE ; }
	/// <summary>
	/// Accepts every instance; no field range or value is checked before or after unmarshal.
	/// </summary>
	public bool _validator_() { return true ; }

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
	{
		// The body is a single int. unmarshal must read exactly the same sequence, or every later
		// read from the stream is shifted.
		_os_.marshal( shopitemid); 
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_) 
	{
		// Overwrites shopitemid from the next int in the stream and returns the same stream, so
		// the caller can keep reading from it.
		shopitemid= _os_.unmarshal_int(); 
		return _os_;
	}

	/// <summary>
	/// A reference match returns true at once. Otherwise the result is true only for another
	/// ScShopDiscountRemove with the same shopitemid; null or any other type gives false.
	/// </summary>
	public override bool Equals(object _o1_) 
	{
		if ( _o1_ == this) return true;
		if (_o1_ is ScShopDiscountRemove) {
			ScShopDiscountRemove _o_ = (ScShopDiscountRemove)_o1_;
			if (shopitemid != _o_.shopitemid) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() { 
		int _h_ = 0;
		// The hash is just the id, so two instances that Equals calls equal always hash alike.
		_h_ += shopitemid; 
		return _h_;
	}
	public override string ToString()
	{
		// Every field is followed by a comma, so shopitemid 12 prints as (12,).
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(shopitemid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo( ScShopDiscountRemove _o_ ) 
	{
		if ( _o_ == this) return 0;
		int _c_ = 0;
		// The sign of the difference orders by id: 7 against 3 gives 4, a positive result meaning
		// this instance sorts after the other.
		_c_ = shopitemid - _o_.shopitemid;
		if ( _c_ != 0) return _c_;
		return _c_;
	}
	public class Factory : IFactory {
		public Factory() {}
		/// <summary>
		/// Returns an instance with default field values; unmarshal is what fills it from the
		/// stream.
		/// </summary>
		public xio.Protocol Create() { return new ScShopDiscountRemove(); }	
	}
}

public class ScVIPGiftSync : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1048645;

	// members
	public List<int> gifts;

	// constructors
	public ScVIPGiftSync() 
	{
		// Starts empty, so unmarshal can append to it and marshal can read Count on a fresh
		// instance.
		gifts = new List<int>();
	}

	public ScVIPGiftSync( List<int> _gifts_ )
	{
		// Stores the caller's list reference itself, so later changes the caller makes to that
		// list show up in this message. A null list here makes marshal throw when it reads Count.
		gifts = _gifts_;
	}

	protected override void process()
	{
		ActivityManager.Response( this ) ;
	}
	
	// method
	public override int getType() { return PROTOCOL_TYPE ; }
	public bool _validator_() { return true ; }

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
	{
		// Writes a compact length prefix and then each int. For example, gifts [4, 9] writes the
		// count 2, then 4, then 9.
		_os_.compact_uint32(gifts.Count);
		foreach (int _v_ in gifts) { _os_.marshal(_v_); }
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_) 
	{
		// Reads the count once and then appends that many ints. Items already in gifts are kept,
		// so decoding twice into one instance accumulates entries. A count of 0 leaves the list
		// unchanged.
		for (int _c_ = _os_.uncompact_uint32(); _c_ > 0; _c_--) {
			int _v_;
			_v_= _os_.unmarshal_int(); 
			gifts.Add(_v_);
		}
		return _os_;
	}

	public override bool Equals(object _o1_) 
	{
		if ( _o1_ == this) return true;
		if (_o1_ is ScVIPGiftSync) {
			ScVIPGiftSync _o_ = (ScVIPGiftSync)_o1_;
			// List<int> does not override Equals, so this compares list references: two messages
			// with the same contents in separate lists compare unequal.
			if (!gifts.Equals( _o_.gifts)) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() { 
		int _h_ = 0;
		// Uses the list's default reference-based hash, which matches the reference comparison in
		// Equals.
		_h_ += gifts.GetHashCode(); 
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		// Appends the list's ToString, which for List<int> is its type name rather than the gift
		// ids.
		_sb_.Append(gifts).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public class Factory : IFactory {
		public Factory() {}
		public xio.Protocol Create() { return new ScVIPGiftSync(); }	
	}
}

public class ScVipCardSync : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1048598;

	// members
	public int desttime;

	// constructors
	public ScVipCardSync() 
	{}

	public ScVipCardSync( int _desttime_ )
	{
		desttime = _desttime_;
	}

	protected override void process()
	{
		// Passes only desttime to ActivityManager.VipCardSync, not the message itself.
		ActivityManager.VipCardSync( desttime ) ;
	}
	
	// method
	public override int getType() { return PROTOCOL_TYPE ; }
	public bool _validator_() { return true ; }

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
	{
		_os_.marshal( desttime); 
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_) 
	{
		desttime= _os_.unmarshal_int(); 
		return _os_;
	}

	public override bool Equals(object _o1_) 
	{
		if ( _o1_ == this) return true;
		if (_o1_ is ScVipCardSync) {
			ScVipCardSync _o_ = (ScVipCardSync)_o1_;
			if (desttime != _o_.desttime) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() { 
		int _h_ = 0;
		_h_ += desttime; 
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(desttime).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo( ScVipCardSync _o_ ) 
	{
		if ( _o_ == this) return 0;
		int _c_ = 0;
		// Orders by desttime: 100 against 40 gives 60, so the larger value sorts later.
		_c_ = desttime - _o_.desttime;
		if ( _c_ != 0) return _c_;
		return _c_;
	}
	public class Factory : IFactory {
		public Factory() {}
		public xio.Protocol Create() { return new ScVipCardSync(); }	
	}
}

public class ScVipCashSync : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1048606;

	// members
	public int viplevel;
	public int cashall;

	// constructors
	public ScVipCashSync() 
	{}

	public ScVipCashSync( int _viplevel_, int _cashall_ )
	{
		viplevel = _viplevel_;
		cashall = _cashall_;
	}

	protected override void process()
	{
		// Forwards both fields to RechargeData.Sync, viplevel first and then cashall.
		RechargeData.Sync( viplevel, cashall ) ;
	}
	
	// method
	public override int getType() { return PROTOCOL_TYPE ; }
	public bool _validator_() { return true ; }

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
	{
		// The wire order is viplevel then cashall. Swapping these two lines without also swapping
		// the reads in unmarshal would exchange the two values on decode.
		_os_.marshal( viplevel); 
		_os_.marshal( cashall); 
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_) 
	{
		viplevel= _os_.unmarshal_int(); 
		cashall= _os_.unmarshal_int(); 
		return _os_;
	}

	public override bool Equals(object _o1_) 
	{
		if ( _o1_ == this) return true;
		if (_o1_ is ScVipCashSync) {
			ScVipCashSync _o_ = (ScVipCashSync)_o1_;
			if (viplevel != _o_.viplevel) return false;
			if (cashall != _o_.cashall) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() { 
		int _h_ = 0;
		_h_ += viplevel; 
		// The hash is the plain sum of the fields: viplevel 3 and cashall 500 give 503.
		_h_ += cashall; 
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(viplevel).Append(",");
		_sb_.Append(cashall).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo( ScVipCashSync _o_ ) 
	{
		if ( _o_ == this) return 0;
		int _c_ = 0;
		// viplevel decides first, and cashall is compared only when the levels tie. For example,
		// (2,900) against (2,100) gives 800.
		_c_ = viplevel - _o_.viplevel;
		if ( _c_ != 0) return _c_;
		_c_ = cashall - _o_.cashall;
		if ( _c_ != 0) return _c_;
		return _c_;
	}
	public class Factory : IFactory {
		public Factory() {}
		public xio.Protocol Create() { return new ScVipCashSync(); }	
	}
}

public class ScVipLoginReward : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1048605;

	// members
	public int addgem;
	public int addhonor;
	public int researchpoint;

	// constructors
	public ScVipLoginReward() 
	{}

	public ScVipLoginReward( int _addgem_, int _addhonor_, int _researchpoint_ )
	{
		addgem = _addgem_;
		addhonor = _addhonor_;
		researchpoint = _researchpoint_;
	}

	protected override void process()
	{
		// Sends the whole message to UserManager.Response rather than its three values separately.
		UserManager.Response( this ) ;
	}
	
	// method
	public override int getType() { return PROTOCOL_TYPE ; }
	public bool _validator_() { return true ; }

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
	{
		// Writes three ints in the order addgem, addhonor, researchpoint; unmarshal reads them
		// back in that same order.
		_os_.marshal( addgem); 
		_os_.marshal( addhonor); 
		_os_.marshal( researchpoint); 
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_) 
	{
		addgem= _os_.unmarshal_int(); 
		addhonor= _os_.unmarshal_int(); 
		researchpoint= _os_.unmarshal_int(); 
		return _os_;
	}

	public override bool Equals(object _o1_) 
	{
		if ( _o1_ == this) return true;
		if (_o1_ is ScVipLoginReward) {
			ScVipLoginReward _o_ = (ScVipLoginReward)_o1_;
			if (addgem != _o_.addgem) return false;
			if (addhonor != _o_.addhonor) return false;
			if (researchpoint != _o_.researchpoint) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() { 
		int _h_ = 0;
		_h_ += addgem; 
		_h_ += addhonor; 
		_h_ += researchpoint; 
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(addgem).Append(",");
		_sb_.Append(addhonor).Append(",");
		_sb_.Append(researchpoint).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo( ScVipLoginReward _o_ ) 
	{
		if ( _o_ == this) return 0;
		int _c_ = 0;
		// Compares lexicographically: addgem decides unless it is equal, then addhonor, then
		// researchpoint. All three equal returns 0.
		_c_ = addgem - _o_.addgem;
		if ( _c_ != 0) return _c_;
		_c_ = addhonor - _o_.addhonor;
		if ( _c_ != 0) return _c_;
		_c_ = researchpoint - _o_.researchpoint;
		if ( _c_ != 0) return _c_;
		return _c_;
	}
	public class Factory : IFactory {
		public Factory() {}
		public xio.Protocol Create() { return new ScVipLoginReward(); }	
	}
}

public class ScWeekCardReturn : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1048607;

	// members
	public int remaintime;
	public int givegem;

	// constructors
	public ScWeekCardReturn() 
	{}

	public ScWeekCardReturn( int _remaintime_, int _givegem_ )
	{
		remaintime = _remaintime_;
		givegem = _givegem_;
	}

	protected override void process()
	{
		// Calls ActivityManager.WeekCardReturn with remaintime and givegem as separate arguments.
		ActivityManager.WeekCardReturn( remaintime, givegem ) ;
	}
	
	// method
	public override int getType() { return PROTOCOL_TYPE ; }
	public bool _validator_() { return true ; }

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
	{
		// remaintime goes first on the wire and givegem second, matching the reads in unmarshal.
		_os_.marshal( remaintime); 
		_os_.marshal( givegem); 
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_) 
	{
		remaintime= _os_.unmarshal_int(); 
		givegem= _os_.unmarshal_int(); 
		return _os_;
	}

	public override bool Equals(object _o1_) 
	{
		if ( _o1_ == this) return true;
		if (_o1_ is ScWeekCardReturn) {
			ScWeekCardReturn _o_ = (ScWeekCardReturn)_o1_;
			if (remaintime != _o_.remaintime) return false;
			if (givegem != _o_.givegem) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() { 
		int _h_ = 0;
		_h_ += remaintime; 
		_h_ += givegem; 
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(remaintime).Append(",");
		_sb_.Append(givegem).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo( ScWeekCardReturn _o_ ) 
	{
		if ( _o_ == this) return 0;
		int _c_ = 0;
		_c_ = remaintime - _o_.remaintime;
		if ( _c_ != 0) return _c_;
		_c_ = givegem - _o_.givegem;
		if ( _c_ != 0) return _c_;
		return _c_;
	}
	public class Factory : IFactory {
		public Factory() {}
		public xio.Protocol Create() { return new ScWeekCardReturn(); }	
	}
}

public class ScWeekCardSync : xio.Protocol
{
	public const int PROTOCOL_TYPE = 1048597;

	// members
	public int cardid;
	public int desttime;

	// constructors
	public ScWeekCardSync() 
	{}

	public ScWeekCardSync( int _cardid_, int _desttime_ )
	{
		cardid = _cardid_;
		desttime = _desttime_;
	}

	protected override void process()
	{
		// Calls ActivityManager.WeekCardSync with cardid and desttime instead of passing the
		// message.
		ActivityManager.WeekCardSync( cardid, desttime ) ;
	}
	
	// method
	public override int getType() { return PROTOCOL_TYPE ; }
	public bool _validator_() { return true ; }

	public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_) 
	{
		_os_.marshal( cardid); 
		_os_.marshal( desttime); 
		return _os_;
	}
	public override com.syvanex.io.OctetsStream unmarshal( com.syvanex.io.OctetsStream _os_) 
	{
		cardid= _os_.unmarshal_int(); 
		desttime= _os_.unmarshal_int(); 
		return _os_;
	}

	public override bool Equals(object _o1_) 
	{
		if ( _o1_ == this) return true;
		if (_o1_ is ScWeekCardSync) {
			ScWeekCardSync _o_ = (ScWeekCardSync)_o1_;
			if (cardid != _o_.cardid) return false;
			if (desttime != _o_.desttime) return false;
			return true;
		}
		return false;
	}
	public override int GetHashCode() { 
		int _h_ = 0;
		_h_ += cardid; 
		_h_ += desttime; 
		return _h_;
	}
	public override string ToString()
	{
		StringBuilder _sb_ = new StringBuilder();
		_sb_.Append("(");
		_sb_.Append(cardid).Append(",");
		_sb_.Append(desttime).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

	public int CompareTo( ScWeekCardSync _o_ ) 
	{
		if ( _o_ == this) return 0;
		int _c_ = 0;
		// Orders by cardid first, then by desttime: (1,50) against (1,20) gives 30.
		_c_ = cardid - _o_.cardid;
		if ( _c_ != 0) return _c_;
		_c_ = desttime - _o_.desttime;
		if ( _c_ != 0) return _c_;
		return _c_;
	}
	public class Factory : IFactory {
		public Factory() {}
		public xio.Protocol Create() { return new ScWeekCardSync(); }	
	}
}



}
