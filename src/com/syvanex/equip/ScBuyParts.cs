/*
 * Message of two ints, diamond and part, that process hands to ResearchManager.Response. marshal
 * writes diamond before part and unmarshal reads them back in that order. The remaining members
 * compare, hash and print the same pair.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.equip
{
    public class ScBuyParts : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786458;

        /// <summary>
        /// First int on the stream.
        /// </summary>
        public int diamond; 
        public int part; 

        public ScBuyParts()
        {
        }

        public ScBuyParts(int _diamond_, int _part_)
        {
            diamond = _diamond_;
            part = _part_;
        }

        protected override void process()
        {
            // Goes to ResearchManager, as ScActivateGroup does.
            ResearchManager.Response(this);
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
            _os_.marshal(this.diamond);
            _os_.marshal(this.part);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Reversing these reads would swap the two values without any error, since both are
            // ints.
            this.diamond = _os_.unmarshal_int();
            this.part = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScBuyParts)
            {
                ScBuyParts _o_ = (ScBuyParts)_o1_;
                if (this.diamond != _o_.diamond) return false;
                if (this.part != _o_.part) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // diamond 30 with part 2 hashes to 32.
            var _h_ = 0;
            _h_ += this.diamond;
            _h_ += this.part;
            return _h_;
        }

        public override string ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            // With those values the output is (30,2,).
            _s_.Append(this.diamond).Append(",");
            _s_.Append(this.part).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

        public int CompareTo(ScBuyParts _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Orders by diamond, with part as the tie-breaker: (30,2) sorts before (30,5).
            _c_ = this.diamond - _o_.diamond;
            if (0 != _c_) return _c_;
            _c_ = this.part - _o_.part;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
                // The instance starts as (0,0) until unmarshal runs.
                return new ScBuyParts();
            }
        }
    }
}
