/*
 * Carries two integers, viplevel then index, under one fixed message type. It writes them to an
 * OctetsStream in that order and reads them back in the same order. process takes no action.
 * Factory yields a blank instance with both fields at 0 until unmarshal fills it.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
    public class ScVipLotteryResp : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245239;
        public int viplevel;
        public int index;

        public ScVipLotteryResp()
        {
        }
        public ScVipLotteryResp(int _viplevel_, int _index_)
        {
            viplevel = _viplevel_;
            index = _index_;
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
            _os_.marshal(viplevel);
            _os_.marshal(index);
            return _os_;
        }
        /// <summary>
        /// Reads the fields in the order marshal wrote them; swapping either side would put
        /// viplevel into index.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            viplevel = _os_.unmarshal_int();
            index = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is com.syvanex.fight.ScVipLotteryResp)
            {
                ScVipLotteryResp _o_ = (ScVipLotteryResp)_o1_;
                if (viplevel != _o_.viplevel) return false;
                if (index != _o_.index) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sums the fields, so (2,3) and (3,2) both hash to 5, while Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += viplevel;
            _h_ += index;
            return _h_;
        }

        /// <summary>
        /// Output ends with a trailing comma: viplevel 3 and index 7 give "(3,7,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(viplevel).Append(",");
            _sb_.Append(index).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Orders by viplevel first and uses index only on a tie: (3,9) against (5,1) returns 3-5 =
        /// -2.
        /// </summary>
        public int CompareTo(ScVipLotteryResp _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = viplevel - _o_.viplevel;
            if (0 != _c_) return _c_;
            _c_ = index - _o_.index;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : syvanex.io.IFactory
        {
            public xio.Protocol Create() 
            {
                return new ScVipLotteryResp();
            }
        }
    }
}
