/*
 * Holds eleven public fields: int counters and ids, two strings, and two int-to-int maps. It
 * converts them to and from a com.syvanex.io.OctetsStream. marshal writes the fields in one fixed
 * order and unmarshal reads them back in that same order, so adding, removing or reordering a
 * field means changing both methods together. Equals, GetHashCode and ToString walk the same field
 * list in the same order.
 */
using System.Collections.Generic;
using System;

namespace com.syvanex.user
{
    public class Property : com.syvanex.io.Marshal
    {
        public int rank;
        public int exp;
        public int createtime;
        public string name;
        public int iconid;
        public int teamid;
        public string teamname;
        public System.Collections.Generic.Dictionary<int, int> medals;
        public System.Collections.Generic.Dictionary<int, int> medalsshow;
        public int vipstatus;
        public int monthcard;

        /// <summary>
        /// Sets both strings to empty and both maps to new empty dictionaries. marshal, GetHashCode
        /// and ToString dereference them, so a fresh instance can go through those calls, and
        /// unmarshal has maps to add into.
        /// </summary>
        public Property()
        {
            name = "";
            teamname = "";
            medals = new Dictionary<int, int>();
            medalsshow = new Dictionary<int, int>();
        }

        /// <summary>
        /// Stores the given references as they are, without copying, so the caller's dictionaries
        /// become this object's maps and later changes made through them show here.
        /// </summary>
        public Property(
             int _rank_
            , int _exp_
            , int _createtime_
            , string _name_
            , int _iconid_
            , int _teamid_
            , string _teamname_
            , System.Collections.Generic.Dictionary<int, int> _medals_
            , System.Collections.Generic.Dictionary<int, int> _medalsshow_
            , int _vipstatus_
            , int _monthcard_
        )
        {
            rank = _rank_;
            exp = _exp_;
            createtime = _createtime_;
            name = _name_;
            iconid = _iconid_;
            teamid = _teamid_;
            teamname = _teamname_;
            medals = _medals_;
            medalsshow = _medalsshow_;
            vipstatus = _vipstatus_;
            monthcard = _monthcard_;
        }

        /// <summary>
        /// Returns true in every case; no field is checked.
        /// </summary>
        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// Writes each int with marshal and each string with the "utf-16" encoding name. Each map
        /// goes out as a compact_uint32 count followed by its key and value ints in the
        /// dictionary's enumeration order; a medals map of two entries writes the count 2 and then
        /// four ints. Returns the same stream so calls can be chained.
        /// </summary>
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(this.rank);
            _os_.marshal(this.exp);
            _os_.marshal(this.createtime);
            _os_.marshal(this.name, "utf-16");
            _os_.marshal(this.iconid);
            _os_.marshal(this.teamid);
            _os_.marshal(this.teamname, "utf-16");
            _os_.compact_uint32(this.medals.Count);
            foreach (System.Collections.Generic.KeyValuePair<int, int> _e_ in this.medals)
            {
                _os_.marshal(_e_.Key);
                _os_.marshal(_e_.Value);
            }
            _os_.compact_uint32(this.medalsshow.Count);
            foreach (System.Collections.Generic.KeyValuePair<int, int> _e_ in this.medalsshow)
            {
                _os_.marshal(_e_.Key);
                _os_.marshal(_e_.Value);
            }
            _os_.marshal(this.vipstatus);
            _os_.marshal(this.monthcard);
            return _os_;
        }

        /// <summary>
        /// Reads fields in exactly the order marshal wrote them, since any mismatch would shift
        /// every later field. Entries are added to the existing dictionaries, so an instance that
        /// already holds entries keeps them. Add throws ArgumentException if a key read from the
        /// stream is already present.
        /// </summary>
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            this.rank = _os_.unmarshal_int();
            this.exp = _os_.unmarshal_int();
            this.createtime = _os_.unmarshal_int();
            this.name = _os_.unmarshal_String("utf-16");
            this.iconid = _os_.unmarshal_int();
            this.teamid = _os_.unmarshal_int();
            this.teamname = _os_.unmarshal_String("utf-16");
            // Counts down from the decoded entry count; a count of zero leaves the map unchanged.
            for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_)
            {
                int _k_;
                int _v_;
                _k_ = _os_.unmarshal_int();
                _v_ = _os_.unmarshal_int();
                this.medals.Add(_k_, _v_);
            }
            for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_)
            {
                int _k_;
                int _v_;
                _k_ = _os_.unmarshal_int();
                _v_ = _os_.unmarshal_int();
                this.medalsshow.Add(_k_, _v_);
            }
            this.vipstatus = _os_.unmarshal_int();
            this.monthcard = _os_.unmarshal_int();
            return _os_;
        }

        /// <summary>
        /// Compares field by field and returns false at the first difference. The strings compare
        /// by content. The two Dictionary fields use the inherited Equals, which compares
        /// references, so instances whose maps have equal contents in separate dictionaries compare
        /// unequal.
        /// </summary>
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            else if (_o1_ is Property)
            {
                Property _o_ = (Property)_o1_;
                if (!this.rank.Equals(_o_.rank)) return false;
                if (!this.exp.Equals(_o_.exp)) return false;
                if (!this.createtime.Equals(_o_.createtime)) return false;
                if (!this.name.Equals(_o_.name)) return false;
                if (!this.iconid.Equals(_o_.iconid)) return false;
                if (!this.teamid.Equals(_o_.teamid)) return false;
                if (!this.teamname.Equals(_o_.teamname)) return false;
                if (!this.medals.Equals(_o_.medals)) return false;
                if (!this.medalsshow.Equals(_o_.medalsshow)) return false;
                if (!this.vipstatus.Equals(_o_.vipstatus)) return false;
                if (!this.monthcard.Equals(_o_.monthcard)) return false;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Sums the int fields and the hash codes of the reference fields, wrapping on overflow in
        /// the default unchecked context. The map terms come from the inherited Dictionary hash, in
        /// line with the reference comparison in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ = _h_ + this.rank;
            _h_ = _h_ + this.exp;
            _h_ = _h_ + this.createtime;
            _h_ = _h_ + this.name.GetHashCode();
            _h_ = _h_ + this.iconid;
            _h_ = _h_ + this.teamid;
            _h_ = _h_ + this.teamname.GetHashCode();
            _h_ = _h_ + this.medals.GetHashCode();
            _h_ = _h_ + this.medalsshow.GetHashCode();
            _h_ = _h_ + this.vipstatus;
            _h_ = _h_ + this.monthcard;
            return _h_;
        }

        /// <summary>
        /// Prints each string as "T" followed by its length rather than its text, so a name "abc"
        /// shows as T3. The maps print through Dictionary's default ToString, which gives the type
        /// name, not the entries. Every field, the last included, is followed by a comma before the
        /// closing parenthesis.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.rank).Append(",");
            _sb_.Append(this.exp).Append(",");
            _sb_.Append(this.createtime).Append(",");
            _sb_.Append("T").Append(this.name.Length).Append(",");
            _sb_.Append(this.iconid).Append(",");
            _sb_.Append(this.teamid).Append(",");
            _sb_.Append("T").Append(this.teamname.Length).Append(",");
            _sb_.Append(this.medals).Append(",");
            _sb_.Append(this.medalsshow).Append(",");
            _sb_.Append(this.vipstatus).Append(",");
            _sb_.Append(this.monthcard).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
    }
}
