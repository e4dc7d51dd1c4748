/*
 * A message carrying three int balances, gold, money and diamond, written and read in that order.
 * When process runs on a received instance, it passes the whole message to UserManager.SynAccount.
 * Equals, GetHashCode, CompareTo and ToString each go through the three fields in the same order.
 */
using System;
using xio;
using System.Text;
using System.Net.Sockets;
using com.syvanex.io;

namespace com.syvanex.item
{
    public class ScAcountSync : Protocol
    {
        public ScAcountSync()
        {
            {}
        }

        /// <summary>
        /// Arguments follow the wire order: gold, money, diamond.
        /// </summary>
        public ScAcountSync( int _gold_ , int _money_ , int _diamond_ )
        {
            gold = _gold_;
            money = _money_;
            diamond = _diamond_;
        }

	override protected void process()
        {
           UserManager.SynAccount(this);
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
        /// The order must match unmarshal exactly; swapping two writes would swap those values on
        /// the reader's side.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.gold);
            _os_.marshal(this.money);
            _os_.marshal(this.diamond);
            return _os_;
        }

	public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.gold = _os_.unmarshal_int();
            this.money = _os_.unmarshal_int();
            this.diamond = _os_.unmarshal_int();
            return _os_;
        }

	public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            else if (_o1_ is ScAcountSync)
            {
                ScAcountSync _o_ = (ScAcountSync)_o1_;
                if (this.gold != _o_.gold) return false;
                if (this.money != _o_.money) return false;
                if (this.diamond != _o_.diamond) return false;
                return true;
            }
            return false;
        }

	/// <summary>
	/// Summing means balances that only move between fields keep the same hash: (10,5,0) and
	/// (5,10,0) both give 15.
	/// </summary>
	public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += this.gold;
            _h_ += this.money;
            _h_ += this.diamond;
            return _h_;
        }

	/// <summary>
	/// Gold 10, money 5 and diamond 0 print as "(10,5,0,)".
	/// </summary>
	public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.gold).Append(",");
            _sb_.Append(this.money).Append(",");
            _sb_.Append(this.diamond).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
   
        /// <summary>
        /// Compares gold first, then money, then diamond, stopping at the first nonzero difference;
        /// (10,5,0) against (10,3,9) gives 2 from money.
        /// </summary>
        public int CompareTo(ScAcountSync _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = this.gold - _o_.gold;
            if (0 != _c_) return _c_;
            _c_ = this.money - _o_.money;
            if (0 != _c_) return _c_;
            _c_ = this.diamond - _o_.diamond;
            if (0 != _c_) return _c_;
            return _c_;
        }        

        public class Factory : IFactory
        {
            public Factory()
            {
   
            }

	    /// <summary>
	    /// Returns zero balances for unmarshal to overwrite.
	    /// </summary>
	    public Protocol Create()
            {
                return new ScAcountSync();
            }
        }
        #endregion
        public const int PROTOCOL_TYPE = 983043;

	public int gold;
	public int money;
	public int diamond;
    }
}
