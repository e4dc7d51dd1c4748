/*
 * Message wrapping a single Equip object, delivered to EquipManager.Response by process. Its
 * serialization, validation, equality and hashing all delegate to that Equip, so the wire layout
 * is whatever Equip writes. The default constructor allocates the Equip because unmarshal fills
 * the existing object in place and does not create one.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.equip
{
    public class ScAddEquipTab : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786440;

        public Equip equips; 

        public ScAddEquipTab()
        {
            equips = new Equip();
        }

        /// <summary>
        /// Stores the reference it is given; with null here, unmarshal, Equals, GetHashCode and
        /// _validator_ each throw NullReferenceException when they dereference it.
        /// </summary>
        public ScAddEquipTab(Equip _equips_)
        {
            equips = _equips_;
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
            // Valid only when the contained Equip passes its own check.
            if (false == this.equips._validator_()) return false;
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.equips);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Reads into the Equip made by the constructor, so the Factory's instance needs no
            // further setup.
            this.equips.unmarshal(_os_);
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScAddEquipTab)
            {
                ScAddEquipTab _o_ = (ScAddEquipTab)_o1_;
                if (!this.equips.Equals(_o_.equips)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            var _h_ = 0;
            _h_ += this.equips.GetHashCode();
            return _h_;
        }

        public override string ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            // The inner text comes from Equip's ToString.
            _s_.Append(this.equips).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
                return new ScAddEquipTab();
            }
        }
    }
}
