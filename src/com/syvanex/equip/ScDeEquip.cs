/*
 * Names a slot by tab and position and delivers it to EquipManager.Response in process. The pair
 * is written tab first and position second, and unmarshal restores it in that order. Equals, hash,
 * text and ordering use the same pair.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.equip
{
    public class ScDeEquip : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786438;

        /// <summary>
        /// tab and position together address one slot; Equals needs both to match.
        /// </summary>
        public int tab; 
        public int position; 

        public ScDeEquip()
        {
        }

        public ScDeEquip(int _tab_, int _position_)
        {
            tab = _tab_;
            position = _position_;
        }

        protected override void process()
        {
            EquipManager.Response(this);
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
            _os_.marshal(this.tab);
            _os_.marshal(this.position);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // The read order mirrors marshal; no separator or tag sits between the two ints.
            this.tab = _os_.unmarshal_int();
            this.position = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScDeEquip)
            {
                ScDeEquip _o_ = (ScDeEquip)_o1_;
                if (this.tab != _o_.tab) return false;
                if (this.position != _o_.position) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Because it sums, tab 1 with position 3 and tab 3 with position 1 share the hash 4.
            var _h_ = 0;
            _h_ += this.tab;
            _h_ += this.position;
            return _h_;
        }

        public override string ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            // The first example prints as (1,3,).
            _s_.Append(this.tab).Append(",");
            _s_.Append(this.position).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

        public int CompareTo(ScDeEquip _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Slots sort by tab, then by position within a tab.
            _c_ = this.tab - _o_.tab;
            if (0 != _c_) return _c_;
            _c_ = this.position - _o_.position;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
                // The instance has both coordinates at 0 until unmarshal fills them.
                return new ScDeEquip();
            }
        }
    }
}
