/*
 * Wraps one EquipGroup and hands it to EquipManager.Response in process. marshal, unmarshal,
 * _validator_, Equals and GetHashCode all pass through to the EquipGroup, so the stream layout is
 * the EquipGroup's own. The default constructor creates the EquipGroup because unmarshal fills
 * that existing object and does not allocate one.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.equip
{
    public class ScEquipGroup : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786433;

        /// <summary>
        /// Must be non-null before unmarshal, Equals, GetHashCode or _validator_ is called, since
        /// each of them dereferences it.
        /// </summary>
        public EquipGroup equipgroup; 

        public ScEquipGroup()
        {
            equipgroup = new EquipGroup();
        }

        public ScEquipGroup(EquipGroup _equipgroup_)
        {
            equipgroup = _equipgroup_;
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
            // Validity is entirely the EquipGroup's answer.
            if (false == this.equipgroup._validator_()) return false;
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.equipgroup);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.equipgroup.unmarshal(_os_);
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScEquipGroup)
            {
                ScEquipGroup _o_ = (ScEquipGroup)_o1_;
                if (!this.equipgroup.Equals(_o_.equipgroup)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            var _h_ = 0;
            // The result is the EquipGroup's hash unchanged, since the sum starts from 0.
            _h_ += this.equipgroup.GetHashCode();
            return _h_;
        }

        public override string ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            _s_.Append(this.equipgroup).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
                // The instance carries an empty EquipGroup ready for unmarshal.
                return new ScEquipGroup();
            }
        }
    }
}
