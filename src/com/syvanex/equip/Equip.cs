/*
 * Equipment set sent over an OctetsStream: equipmap maps a slot id, one of the POS_ constants, to
 * an int value, plus a star count. Marshal writes a compact entry count, then each key and value,
 * then star. Unmarshal reads the same layout back into the existing map.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.equip
{
    public class Equip : Marshal
    {

        /// <summary>
        /// Slot ids: main and minor weapons are 11 and 12, their bullets 21 and 22, armor 31 to 34,
        /// grenades 41 and 42, knife 50, and subjoin slots 101 to 104.
        /// </summary>
        public const int POS_MAIN_WEAPON = 11;

        public const int POS_MAIN_BULLET = 21;

        public const int POS_MINOR_WEAPON = 12;

        public const int POS_MINOR_BULLET = 22;

        public const int POS_ARMOR_HEAD = 31;

        public const int POS_ARMOR_BODY = 32;

        public const int POS_ARMOR_LEG = 33;

        public const int POS_ARMOR_BREAKEABLE = 34;

        public const int POS_GRENADE = 41;

        public const int POS_GRENADE_FLASH = 42;

        public const int POS_KNIFE = 50;

        public const int POS_SUBJOIN_HEAD = 101;

        public const int POS_SUBJOIN_SPINE2 = 102;

        public const int POS_SUBJOIN_PELVIS = 103;

        public const int POS_SUBJOIN_FACE = 104;

        public System.Collections.Generic.Dictionary<int, int> equipmap;

        public int star;

        public Equip()
        {
            equipmap = new System.Collections.Generic.Dictionary<int, int>();
        }

        public Equip(System.Collections.Generic.Dictionary<int, int> _equipmap_, int _star_)
        {
            // Keeps the caller's dictionary itself, so later changes to it show up in this Equip.
            this.equipmap = _equipmap_;
            this.star = _star_;
        }

        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.compact_uint32(this.equipmap.Count);
            foreach(KeyValuePair<int, int> _e_ in this.equipmap) {
                _os_.marshal(_e_.Key);
                _os_.marshal(_e_.Value);
            }
            _os_.marshal(this.star);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Adds to whatever equipmap already holds; a key already present makes Dictionary.Add
            // throw ArgumentException.
            for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_) {
                int _k_ = _os_.unmarshal_int();
                int _v_ = _os_.unmarshal_int();
                this.equipmap.Add(_k_, _v_);
            }
            this.star = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) {
                return true;
            }
            if (_o1_ is Equip) {
                Equip _o = (Equip) _o1_;
                // Dictionary does not override Equals, so maps compare by reference: two Equip
                // with equal contents in separate maps are unequal.
                if (!this.equipmap.Equals(_o.equipmap))
                    return false;

                if (this.star != _o.star)
                    return false;

                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int __h = 0;
            // Likewise hashes the map by reference, which stays consistent with Equals.
            __h += this.equipmap.GetHashCode();
            __h += this.star;
            return __h;
        }

        public override string ToString()
        {
            StringBuilder __sb = new StringBuilder();
            __sb.Append("(");
            // Appends the dictionary's ToString, which gives its type name, not its entries.
            __sb.Append(this.equipmap).Append(",");
            __sb.Append(this.star).Append(",");
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
