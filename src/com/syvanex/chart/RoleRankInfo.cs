/*
 * Chart row holding a role's id, name, rank and position. It serializes to an OctetsStream in a
 * fixed field order and compares, hashes and prints by value.
 */
using System;
using System.Text;
using com.syvanex.io;

namespace com.syvanex.chart
{
    public class RoleRankInfo : Marshal
    {

        public int roleid;

        public string name;

        public int rank;

        public int position;

        public RoleRankInfo()
        {
            // An empty default name keeps Equals, GetHashCode and ToString from dereferencing null
            // on a new instance.
            name = string.Empty;
        }

        public RoleRankInfo(int _roleid_, string _name_, int _rank_, int _position_)
        {
            this.roleid = _roleid_;
            this.name = _name_;
            this.rank = _rank_;
            this.position = _position_;
        }

        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// Writes roleid, name as UTF-16, rank and position; unmarshal relies on exactly this
        /// order.
        /// </summary>
        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.roleid);
            _os_.marshal(this.name, "utf-16");
            _os_.marshal(this.rank);
            _os_.marshal(this.position);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            this.roleid = _os_.unmarshal_int();
            this.name = _os_.unmarshal_String("utf-16");
            this.rank = _os_.unmarshal_int();
            this.position = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            // A row equals itself or another RoleRankInfo whose four fields all match, name by
            // string value.
            if (_o1_ == this) {
                return true;
            }
            if (_o1_ is RoleRankInfo) {
                RoleRankInfo _o = (RoleRankInfo) _o1_;
                if (this.roleid != _o.roleid)
                    return false;

                if (!this.name.Equals(_o.name))
                    return false;

                if (this.rank != _o.rank)
                    return false;

                if (this.position != _o.position)
                    return false;

                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Adds the three ints to the name's hash; e.g. roleid 9, rank 15 and position 6 add
            // 30, wrapping if the sum overflows.
            int __h = 0;
            __h += this.roleid;
            __h += this.name.GetHashCode();
            __h += this.rank;
            __h += this.position;
            return __h;
        }

        public override string ToString()
        {
            StringBuilder __sb = new StringBuilder();
            __sb.Append("(");
            __sb.Append(this.roleid).Append(",");
            // Prints the name as T plus its length only, e.g. (9,T5,15,6,) for a five-letter name.
            __sb.Append("T").Append(this.name.Length).Append(",");
            __sb.Append(this.rank).Append(",");
            __sb.Append(this.position).Append(",");
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
