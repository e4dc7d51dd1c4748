/*
 * Decodes an explosion report: the role and grenade ids, then a count-prefixed list of per-target
 * TargetDamage records. unmarshal appends each decoded record to targets, so it relies on the
 * empty list that the default constructor, and hence the Factory, sets up. process passes the
 * three values to ClientManager.BombExplode only while Level.Instance exists and is not disposed.
 * A message that arrives after the level is gone is dropped.
 */
using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScBombExplode : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1441928;

        public int roleid;
        public int grenadeid;
        public List<TargetDamage> targets;

        public ScBombExplode()
        {
            targets = new List<TargetDamage>();
        }

        /// <summary>
        /// The given list is stored as a reference, not copied, so later changes by the caller show
        /// up in this message. It must be non-null before marshal reads its Count.
        /// </summary>
        public ScBombExplode( int _roleid_, int _grenadeid_, List<TargetDamage> _targets_ )
        {
            this.roleid = _roleid_;
            this.grenadeid = _grenadeid_;
            this.targets = _targets_;
        }

        protected override void process()
        {
            if( null != Level.Instance && !Level.Instance.disposed ) {
                ClientManager.BombExplode(roleid, grenadeid, targets);
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            // The message is valid only if every target's own validator passes. An empty list is
            // valid.
            foreach(TargetDamage _v_ in targets)
                if (!_v_._validator_())
                    return false;
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(roleid);
            _os_.marshal(grenadeid);
            // The element count goes out in compact form ahead of the elements, which is what
            // uncompact_uint32 expects on the reading side.
            _os_.compact_uint32(targets.Count);
            foreach (TargetDamage _v_ in targets)
            {
                _os_.marshal(_v_);
            }
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            roleid = _os_.unmarshal_int();
            grenadeid = _os_.unmarshal_int();
            {
                int size = _os_.uncompact_uint32();
                // The post-decrement runs the body exactly size times. A count of zero reads no
                // elements and leaves targets as it was.
                while (size-- > 0)
                {
                    TargetDamage _v_ = new TargetDamage();
                    _v_.unmarshal(_os_);
                    targets.Add(_v_);
                }
            }
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScBombExplode)
            {
                ScBombExplode _o_ = (ScBombExplode)_o1_;
                if (roleid != _o_.roleid) return false;
                if (grenadeid != _o_.grenadeid) return false;
                if (!targets.Equals(_o_.targets)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int __h = 0;
            __h += roleid;
            __h += grenadeid;
            __h += targets.GetHashCode();
            return __h;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(roleid).Append(",");
            _sb_.Append(grenadeid).Append(",");
            _sb_.Append(targets).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public Factory() {}

            public xio.Protocol Create()
            {
                return new ScBombExplode();
            }
        }
    }
}
