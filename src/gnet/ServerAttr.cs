/*
 * Holds an int flags word, a one-byte load value and an int-to-int extra map, and writes them to
 * or reads them from a com.syvanex.io.OctetsStream in that order. marshal and unmarshal must keep
 * the same field order. Equals, GetHashCode and ToString follow the same three fields.
 */
using System;
using System.Collections.Generic;

namespace gnet
{
    public class ServerAttr : com.syvanex.io.Marshal
    {
        /// <summary>
        /// The two constants are distinct single bits, 4 and 8, so both can be set in flags at
        /// once; flags 12 holds both.
        /// </summary>
        public const int FLAG_DOUBLE_DROP = 4;
        public const int FLAG_DOUBLE_SP = 8;
        public int flags;
        public byte load;
        public System.Collections.Generic.Dictionary<int, int> extra;

        /// <summary>
        /// Creates an empty extra map so marshal can read its Count and unmarshal has a map to add
        /// into.
        /// </summary>
        public ServerAttr()
        {
            extra = new Dictionary<int, int>();
        }

        public ServerAttr(
             int _flags_
            , byte _load_
            , System.Collections.Generic.Dictionary<int, int> _extra_
        )
        {
            flags = _flags_;
            load = _load_;
            extra = _extra_;
        }

        public bool _validator_()
        {
            return true;
        }

        /// <summary>
        /// Writes flags as an int, load through the byte overload, then extra as a compact_uint32
        /// count followed by each key and value int.
        /// </summary>
        public override com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream _os_)
        {
            _os_.marshal(this.flags);
            _os_.marshal(this.load);
            _os_.compact_uint32(this.extra.Count);
            foreach (System.Collections.Generic.KeyValuePair<int, int> _e_ in this.extra)
            {
                _os_.marshal(_e_.Key);
                _os_.marshal(_e_.Value);
            }
            return _os_;
        }

        /// <summary>
        /// Reads in marshal's order, and load must be read with unmarshal_byte to match the single
        /// byte written. Entries are added to the existing extra map, so a reused instance keeps
        /// earlier entries and a duplicate key throws ArgumentException.
        /// </summary>
        public override com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream _os_)
        {
            this.flags = _os_.unmarshal_int();
            this.load = _os_.unmarshal_byte();
            for (int _size_ = _os_.uncompact_uint32(); _size_ > 0; --_size_)
            {
                int _k_;
                int _v_;
                _k_ = _os_.unmarshal_int();
                _v_ = _os_.unmarshal_int();
                this.extra.Add(_k_, _v_);
            }
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            else if (_o1_ is ServerAttr)
            {
                ServerAttr _o_ = (ServerAttr)_o1_;
                if (!this.flags.Equals(_o_.flags)) return false;
                if (!this.load.Equals(_o_.load)) return false;
                // Dictionary's inherited Equals compares references, so this passes only when both
                // objects share the same extra dictionary.
                if (!this.extra.Equals(_o_.extra)) return false;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Adds flags, load widened to int, and extra's hash; flags 4 and load 10 give 14 plus the
        /// map's hash, wrapping on overflow.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ = _h_ + this.flags;
            _h_ = _h_ + this.load;
            _h_ = _h_ + this.extra.GetHashCode();
            return _h_;
        }

        public override string ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(this.flags).Append(",");
            _sb_.Append(this.load).Append(",");
            _sb_.Append(this.extra).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
    }
}
