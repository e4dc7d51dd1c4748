/*
 * Carries a batch of ShootDamage entries from one shooter. When processed, it passes the shooter
 * id and the list to ClientManager.MultiShoot. On the wire the list is a compact count followed by
 * each entry, then the shooter id.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScMultiShoot : xio.Protocol
    {
        public const Int32 PROTOCOL_TYPE = 1441900;

        public
        List<ShootDamage> shoots;
        public
        Int32 shooterid;

        public
        ScMultiShoot()
        {
            // unmarshal appends into this list, so the blank instance must start with it non-null
            // and empty.
            shoots = new List<ShootDamage>();
        }

        public
        ScMultiShoot(List<ShootDamage> _shoots_, Int32 _shooterid_)
        {
            // The caller's list object itself is stored, so later changes the caller makes to it
            // show in this message.
            shoots = _shoots_;
            shooterid = _shooterid_;
        }

        protected override void process()
        {
            ClientManager.MultiShoot(shooterid, shoots);
        }

        public override Int32 getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            // An empty list passes; otherwise the first entry that fails its own check makes the
            // whole message invalid.
            foreach (ShootDamage _v_ in shoots)
                if (!_v_._validator_()) return false;
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // The count comes first so the reader knows how many entries follow; e.g. three shots
            // write 3, then three ShootDamage records.
            _os_.compact_uint32(shoots.Count);
            foreach (ShootDamage _v_ in shoots)
            {
                _os_.marshal(_v_);
            }
            _os_.marshal(shooterid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // The count is read once and counted down, so a count of 0 adds nothing and shooterid
            // is read straight after.
            for (Int32 _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_)
            {
                ShootDamage _v_ = new ShootDamage();
                _v_.unmarshal(_os_);
                shoots.Add(_v_);
            }
            shooterid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScMultiShoot)
            {
                ScMultiShoot _o_ = (ScMultiShoot)_o1_;
                if (!shoots.Equals(_o_.shoots)) return false;
                if (shooterid != _o_.shooterid) return false;
                return true;
            }
            return false;
        }

        public override Int32 GetHashCode()
        {
            Int32 _h_ = 0;
            _h_ += shoots.GetHashCode();
            _h_ += shooterid;
            return _h_;
        }

        public override String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(shoots).Append(",");
            _sb_.Append(shooterid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public Factory() { }

            public xio.Protocol Create()
            {
                return new ScMultiShoot();
            }
        }
    }
}
