/*
 * Carries a set of integers under one fixed message type and converts it to and from an
 * OctetsStream. marshal writes a compact count followed by each integer, and unmarshal reads that
 * count and adds that many integers to the set. process takes no action when the message is
 * handled. Factory supplies a blank instance with an empty set for unmarshal to read into.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
    public class ScVipLotteryInfo : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245240;
        /// <summary>
        /// Holds the integers; being a set, it keeps a repeated value only once.
        /// </summary>
        public System.Collections.Generic.HashSet<int> viplottery;

        public ScVipLotteryInfo()
        {

            viplottery = new System.Collections.Generic.HashSet<int>();
        }
        /// <summary>
        /// Stores the caller's set itself, not a copy, so later changes to that set show up in this
        /// message.
        /// </summary>
        public ScVipLotteryInfo(System.Collections.Generic.HashSet<int> _viplottery_)
        {

            viplottery = _viplottery_;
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
            _os_.compact_uint32(viplottery.Count);
            foreach (int _v_ in viplottery)
            {
                _os_.marshal(_v_);
            }
            return _os_;
        }
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Adds to whatever the set already holds, and a count of 0 reads nothing. Duplicate
            // values on the wire collapse, so reading the three entries 5, 5, 9 leaves two.
            for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_)
            {
                int _v_ = _os_.unmarshal_int();
                viplottery.Add(_v_);
            }
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is com.syvanex.fight.ScVipLotteryInfo)
            {
                ScVipLotteryInfo _o_ = (ScVipLotteryInfo)_o1_;
                if (!viplottery.Equals(_o_.viplottery)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += viplottery.GetHashCode();
            return _h_;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(viplottery).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : syvanex.io.IFactory
        {
            public xio.Protocol Create() 
            {
                return new ScVipLotteryInfo();
            }
        }
    }
}
