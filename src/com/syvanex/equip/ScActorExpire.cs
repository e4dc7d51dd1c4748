/*
 * One-field message carrying an id, passed to EquipManager.Response when process runs. It takes up
 * a single int on the stream, written by marshal and read back by unmarshal. Its equality, hash
 * and ordering reduce to that id alone.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.equip
{
    public class ScActorExpire : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786479;

        /// <summary>
        /// The only payload; an instance built by the Factory holds 0 here until unmarshal runs.
        /// </summary>
        public int id; 

        public ScActorExpire()
        {
        }

        public ScActorExpire(int _id_)
        {
            id = _id_;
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
            // Always accepts, since the message holds only one int.
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.id);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.id = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScActorExpire)
            {
                ScActorExpire _o_ = (ScActorExpire)_o1_;
                if (this.id != _o_.id) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash equals the id itself, so id 12 hashes to 12.
            var _h_ = 0;
            _h_ += this.id;
            return _h_;
        }

        public override string ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            // Prints as (12,) for id 12.
            _s_.Append(this.id).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

        public int CompareTo(ScActorExpire _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // The sign of the difference orders by id alone; both remaining returns give the same
            // value.
            _c_ = this.id - _o_.id;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
                return new ScActorExpire();
            }
        }
    }
}
