/*
 * Carries an int-to-int dictionary named fames plus the ints bigresearchtimes and cost, and
 * process passes it to ResearchManager.Response. marshal writes the entry count as a compact
 * unsigned int, then each key followed by its value, then the two plain ints. unmarshal reads that
 * same sequence. The default constructor, used by the Factory, creates the empty dictionary that
 * unmarshal adds into.
 */
using System;
using System.Collections.Generic;
using com.syvanex.io;

namespace com.syvanex.equip
{
    public class ScFameList : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786454;

        /// <summary>
        /// Keys are unique as in any Dictionary; entries reach the stream in the dictionary's
        /// enumeration order.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, int> fames; 
        public int bigresearchtimes; 
        public int cost; 

        public ScFameList()
        {
            fames = new System.Collections.Generic.Dictionary<int, int>();
        }

        public ScFameList(System.Collections.Generic.Dictionary<int, int> _fames_, int _bigresearchtimes_, int _cost_)
        {
            fames = _fames_;
            bigresearchtimes = _bigresearchtimes_;
            cost = _cost_;
        }

        protected override void process()
        {
            ResearchManager.Response(this);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public bool _validator_()
        {
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // The count prefix tells unmarshal how many pairs to read: {3:10, 7:2} is written as
            // count 2, then 3, 10, 7, 2.
            _os_.compact_uint32(this.fames.Count);
            foreach (KeyValuePair<int, int> _e_ in this.fames)
            {
                _os_.marshal(_e_.Key);
                _os_.marshal(_e_.Value);
            }
            _os_.marshal(this.bigresearchtimes);
            _os_.marshal(this.cost);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // Counts down from the decoded count; a count of 0 skips the loop and leaves fames as
            // it was.
            for (var _n_ = _os_.uncompact_uint32(); _n_ > 0; --_n_) {
                var _k_ = _os_.unmarshal_int();
                var _v_ = _os_.unmarshal_int();
                // Add inserts into whatever fames already holds and throws ArgumentException on a
                // repeated key, whether the repeat is within the stream or against an existing
                // entry.
                this.fames.Add(_k_, _v_);
            }
            // These two ints follow the pairs, so they can only be read after the loop has taken
            // every entry.
            this.bigresearchtimes = _os_.unmarshal_int();
            this.cost = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScFameList)
            {
                ScFameList _o_ = (ScFameList)_o1_;
                if (!this.fames.Equals(_o_.fames)) return false;
                if (this.bigresearchtimes != _o_.bigresearchtimes) return false;
                if (this.cost != _o_.cost) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            var _h_ = 0;
            // Adds the dictionary's own GetHashCode to the two ints.
            _h_ += this.fames.GetHashCode();
            _h_ += this.bigresearchtimes;
            _h_ += this.cost;
            return _h_;
        }

        public override string ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            // StringBuilder.Append uses the dictionary's ToString, which for Dictionary gives its
            // type name, not its entries.
            _s_.Append(this.fames).Append(",");
            _s_.Append(this.bigresearchtimes).Append(",");
            _s_.Append(this.cost).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
                return new ScFameList();
            }
        }
    }
}
