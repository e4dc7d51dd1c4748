/*
 * Chart row holding a role's id, name, a times count and position. It serializes to an
 * OctetsStream in a fixed field order and compares, hashes and prints by value.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.chart
{
    public class RoleResearchInfo : Marshal
    {

        public int roleid;

        public string name;

        public int times;

        public int position;

        public RoleResearchInfo()
        {
            // An empty default name lets Equals, GetHashCode and ToString run on a fresh row
            // without a null name.
            name = string.Empty;
        }

        public RoleResearchInfo(int _roleid_, string _name_, int _times_, int _position_)
        {
            this.roleid = _roleid_;
            this.name = _name_;
            this.times = _times_;
            this.position = _position_;
        }

        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// Writes roleid, name as UTF-16, times and position; unmarshal reads back in this same
        /// order.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.roleid);
            _os_.marshal(this.name, "utf-16");
            _os_.marshal(this.times);
            _os_.marshal(this.position);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.roleid = _os_.unmarshal_int();
            this.name = _os_.unmarshal_String("utf-16");
            this.times = _os_.unmarshal_int();
            this.position = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            // Equal to itself, or to another RoleResearchInfo whose id, name, times and position
            // all match.
            if (_o1_ == this) {
                return true;
            }
            if (_o1_ is RoleResearchInfo) {
                RoleResearchInfo _o = (RoleResearchInfo) _o1_;
                if (this.roleid != _o.roleid)
                    return false;

                if (!this.name.Equals(_o.name))
                    return false;

                if (this.times != _o.times)
                    return false;

                if (this.position != _o.position)
                    return false;

                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Sums the fields with the name's hash; e.g. roleid 2, times 8 and position 1 add 11,
            // wrapping on overflow.
            int __h = 0;
            __h += this.roleid;
            __h += this.name.GetHashCode();
            __h += this.times;
            __h += this.position;
            return __h;
        }

        public override string ToString()
        {
            StringBuilder __sb = new StringBuilder();
            __sb.Append("(");
            __sb.Append(this.roleid).Append(",");
            // Only the name's length is shown after T, e.g. (2,T3,8,1,) for a three-letter name.
            __sb.Append("T").Append(this.name.Length).Append(",");
            __sb.Append(this.times).Append(",");
            __sb.Append(this.position).Append(",");
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
