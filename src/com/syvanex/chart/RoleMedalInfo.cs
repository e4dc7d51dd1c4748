/*
 * Chart row for one role's medal tally: id, name, gold, silver and bronze counts, and position. It
 * is written to and read from an OctetsStream field by field in one fixed order. It compares,
 * hashes and prints by value.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.chart
{
    public class RoleMedalInfo : Marshal
    {

        public int roleid;

        public string name;

        public int goldmedal;

        public int silvermedal;

        public int bronzemedal;

        public int position;

        public RoleMedalInfo()
        {
            // Starts name as empty so Equals, GetHashCode and ToString, which all dereference
            // name, work on a fresh instance.
            name = string.Empty;
        }

        public RoleMedalInfo(int _roleid_, string _name_, int _goldmedal_, int _silvermedal_, int _bronzemedal_, int _position_)
        {
            this.roleid = _roleid_;
            this.name = _name_;
            this.goldmedal = _goldmedal_;
            this.silvermedal = _silvermedal_;
            this.bronzemedal = _bronzemedal_;
            this.position = _position_;
        }

        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// Writes roleid, name as UTF-16, the three medal counts, then position; unmarshal must
        /// read in exactly this order.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.roleid);
            _os_.marshal(this.name, "utf-16");
            _os_.marshal(this.goldmedal);
            _os_.marshal(this.silvermedal);
            _os_.marshal(this.bronzemedal);
            _os_.marshal(this.position);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.roleid = _os_.unmarshal_int();
            this.name = _os_.unmarshal_String("utf-16");
            this.goldmedal = _os_.unmarshal_int();
            this.silvermedal = _os_.unmarshal_int();
            this.bronzemedal = _os_.unmarshal_int();
            this.position = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            // The same reference is equal at once; otherwise every field must match, and an object
            // that is not a RoleMedalInfo is never equal.
            if (_o1_ == this) {
                return true;
            }
            if (_o1_ is RoleMedalInfo) {
                RoleMedalInfo _o = (RoleMedalInfo) _o1_;
                if (this.roleid != _o.roleid)
                    return false;

                if (!this.name.Equals(_o.name))
                    return false;

                if (this.goldmedal != _o.goldmedal)
                    return false;

                if (this.silvermedal != _o.silvermedal)
                    return false;

                if (this.bronzemedal != _o.bronzemedal)
                    return false;

                if (this.position != _o.position)
                    return false;

                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Sums the ints and the name's hash, wrapping on overflow by default; e.g. roleid 7,
            // medals 3, 1, 0 and position 2 add 13 to the name's hash. Equal rows always give the
            // same sum.
            int __h = 0;
            __h += this.roleid;
            __h += this.name.GetHashCode();
            __h += this.goldmedal;
            __h += this.silvermedal;
            __h += this.bronzemedal;
            __h += this.position;
            return __h;
        }

        public override string ToString()
        {
            StringBuilder __sb = new StringBuilder();
            __sb.Append("(");
            __sb.Append(this.roleid).Append(",");
            // Prints only the name's length after T, never its text; e.g. (7,T3,3,1,0,2,) for a
            // three-letter name, trailing comma included.
            __sb.Append("T").Append(this.name.Length).Append(",");
            __sb.Append(this.goldmedal).Append(",");
            __sb.Append(this.silvermedal).Append(",");
            __sb.Append(this.bronzemedal).Append(",");
            __sb.Append(this.position).Append(",");
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
