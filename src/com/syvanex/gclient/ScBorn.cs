/*
 * Carries a role's spawn data: ids, a Vec3 pos, a Vec4 quat, float hp and fullhp, several int
 * counters and an int-to-int equipmap. marshal and unmarshal walk the fourteen fields in one fixed
 * order. The map is written as a compact count followed by key/value int pairs. The default
 * constructor, used by the Factory, creates pos, quat and equipmap so that unmarshal can fill them
 * in place. process hands the whole decoded message to VirtualServer.Born, with no level check of
 * its own.
 */
using System;
using System.Text;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.gclient
{
    public class ScBorn : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1441915;

        public int roleid;
        public Vec3 pos;
        public Vec4 quat;
        public int actorid;
        /// <summary>
        /// hp and fullhp are floats and travel as floats. Every other scalar field is an int.
        /// </summary>
        public float hp;
        public int ac;
        public int sapihp;
        public int starscore;
        public Dictionary<int, int> equipmap;
        public int bornidx;
        public int mainbullet;
        public int minorbullet;
        public float fullhp;
        public int fullac;

        public ScBorn()
        {
            pos = new Vec3();
            quat = new Vec4();
            equipmap = new Dictionary<int, int>();
        }

        /// <summary>
        /// The given pos, quat and equipmap references are stored directly; none of them is copied.
        /// </summary>
        public ScBorn( int _roleid_, Vec3 _pos_, Vec4 _quat_, int _actorid_, float _hp_, int _ac_, int _sapihp_, int _starscore_, Dictionary<int, int> _equipmap_, int _bornidx_, int _mainbullet_, int _minorbullet_, float _fullhp_, int _fullac_ )
        {
            this.roleid = _roleid_;
            this.pos = _pos_;
            this.quat = _quat_;
            this.actorid = _actorid_;
            this.hp = _hp_;
            this.ac = _ac_;
            this.sapihp = _sapihp_;
            this.starscore = _starscore_;
            this.equipmap = _equipmap_;
            this.bornidx = _bornidx_;
            this.mainbullet = _mainbullet_;
            this.minorbullet = _minorbullet_;
            this.fullhp = _fullhp_;
            this.fullac = _fullac_;
        }

        protected override void process()
        {
            VirtualServer.Born(this);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// Only the two vectors are checked. The map and the scalar fields are accepted as they
        /// are.
        /// </summary>
        public bool _validator_()
        {
            if (!pos._validator_()) return false;
            if (!quat._validator_()) return false;
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(roleid);
            _os_.marshal(pos);
            _os_.marshal(quat);
            _os_.marshal(actorid);
            _os_.marshal(hp);
            _os_.marshal(ac);
            _os_.marshal(sapihp);
            _os_.marshal(starscore);
            // The map goes out as a compact entry count, then each key and value as ints. Entry
            // order follows Dictionary enumeration.
            _os_.compact_uint32(equipmap.Count);
            foreach (KeyValuePair<int, int> _e_ in equipmap)
            {
                _os_.marshal(_e_.Key);
                _os_.marshal(_e_.Value);
            }
            _os_.marshal(bornidx);
            _os_.marshal(mainbullet);
            _os_.marshal(minorbullet);
            _os_.marshal(fullhp);
            _os_.marshal(fullac);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            roleid = _os_.unmarshal_int();
            // pos and quat are filled in place, so they must already exist, as the default
            // constructor ensures.
            pos.unmarshal(_os_);
            quat.unmarshal(_os_);
            actorid = _os_.unmarshal_int();
            hp = _os_.unmarshal_float();
            ac = _os_.unmarshal_int();
            sapihp = _os_.unmarshal_int();
            starscore = _os_.unmarshal_int();
            {
                // Entries are added to whatever equipmap already holds. A key repeated in the
                // stream, or one already present, makes Dictionary.Add throw ArgumentException and
                // stops decoding midway.
                int size = _os_.uncompact_uint32();
                while (size-- > 0)
                {
                    int _k_ = _os_.unmarshal_int();
                    int _v_ = _os_.unmarshal_int();
                    equipmap.Add(_k_, _v_);
                }
            }
            // The fields after the map are read only once every map entry is consumed. A count
            // that disagrees with the pairs actually written shifts every later field.
            bornidx = _os_.unmarshal_int();
            mainbullet = _os_.unmarshal_int();
            minorbullet = _os_.unmarshal_int();
            fullhp = _os_.unmarshal_float();
            fullac = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScBorn)
            {
                ScBorn _o_ = (ScBorn)_o1_;
                if (roleid != _o_.roleid) return false;
                if (!pos.Equals(_o_.pos)) return false;
                if (!quat.Equals(_o_.quat)) return false;
                if (actorid != _o_.actorid) return false;
                // hp and fullhp are compared with exact float equality.
                if (hp != _o_.hp) return false;
                if (ac != _o_.ac) return false;
                if (sapihp != _o_.sapihp) return false;
                if (starscore != _o_.starscore) return false;
                if (!equipmap.Equals(_o_.equipmap)) return false;
                if (bornidx != _o_.bornidx) return false;
                if (mainbullet != _o_.mainbullet) return false;
                if (minorbullet != _o_.minorbullet) return false;
                if (fullhp != _o_.fullhp) return false;
                if (fullac != _o_.fullac) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int __h = 0;
            __h += roleid;
            __h += pos.GetHashCode();
            __h += quat.GetHashCode();
            __h += actorid;
            // Float fields are cast to int before summing, so hp 99.7 adds 99, and hp 99.2 adds 99
            // as well.
            __h += (int)hp;
            __h += ac;
            __h += sapihp;
            __h += starscore;
            __h += equipmap.GetHashCode();
            __h += bornidx;
            __h += mainbullet;
            __h += minorbullet;
            __h += (int)fullhp;
            __h += fullac;
            return __h;
        }

        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            // Fourteen values print, each trailed by a comma, before the closing parenthesis.
            // equipmap appears through Dictionary's own ToString.
            _sb_.Append("(");
            _sb_.Append(roleid).Append(",");
            _sb_.Append(pos).Append(",");
            _sb_.Append(quat).Append(",");
            _sb_.Append(actorid).Append(",");
            _sb_.Append(hp).Append(",");
            _sb_.Append(ac).Append(",");
            _sb_.Append(sapihp).Append(",");
            _sb_.Append(starscore).Append(",");
            _sb_.Append(equipmap).Append(",");
            _sb_.Append(bornidx).Append(",");
            _sb_.Append(mainbullet).Append(",");
            _sb_.Append(minorbullet).Append(",");
            _sb_.Append(fullhp).Append(",");
            _sb_.Append(fullac).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        public class Factory : IFactory
        {
            public Factory() {}

            public xio.Protocol Create()
            {
                return new ScBorn();
            }
        }
    }
}
