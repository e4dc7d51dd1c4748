/*
 * Wire message holding two ints, id and desttime, which EquipManager.Response receives when
 * process runs. marshal and unmarshal move the two fields through an OctetsStream in the same
 * order, id then desttime. The Factory produces the zeroed instance that unmarshal fills.
 * Equality, hash, text and ordering all work over those two fields.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.equip
{
    public class ScActorChange : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786486;

        public int id; 
        public int desttime; 

        public ScActorChange()
        {
        }

        public ScActorChange(int _id_, int _desttime_)
        {
            id = _id_;
            desttime = _desttime_;
        }

        protected override void process()
        {
            // Handles nothing itself and gives the whole message to EquipManager.
            EquipManager.Response(this);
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
            _os_.marshal(this.id);
            _os_.marshal(this.desttime);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // id is read first because marshal writes it first; the stream holds no field names,
            // only their order.
            this.id = _os_.unmarshal_int();
            this.desttime = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScActorChange)
            {
                ScActorChange _o_ = (ScActorChange)_o1_;
                if (this.id != _o_.id) return false;
                if (this.desttime != _o_.desttime) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash is the plain sum of id and desttime, so 4 and 100 give 104.
            var _h_ = 0;
            _h_ += this.id;
            _h_ += this.desttime;
            return _h_;
        }

        public override string ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            // With those values the output is (4,100,), with a trailing comma.
            _s_.Append(this.id).Append(",");
            _s_.Append(this.desttime).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

        public int CompareTo(ScActorChange _o_)
        {
            // The same reference returns 0 before any arithmetic.
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = this.id - _o_.id;
            if (0 != _c_) return _c_;
            // desttime only breaks ties on id.
            _c_ = this.desttime - _o_.desttime;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
                return new ScActorChange();
            }
        }
    }
}
