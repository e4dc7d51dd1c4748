/*
 * Carries an id, a desttime and a retcode to EquipManager.Response when process runs. Only the
 * three ints travel, in the order id, desttime, retcode, which both marshal and unmarshal follow.
 * Equality needs all three to match. The hash adds them, and the ordering compares them one after
 * another.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.equip
{
    public class ScBuyActorRet : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786446;

        public int id; 
        public int desttime; 
        /// <summary>
        /// retcode is carried as a plain int; nothing in this class interprets its value.
        /// </summary>
        public int retcode; 

        public ScBuyActorRet()
        {
        }

        public ScBuyActorRet(int _id_, int _desttime_, int _retcode_)
        {
            id = _id_;
            desttime = _desttime_;
            retcode = _retcode_;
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
            // Accepts every retcode, which leaves what a value means to the handler.
            return true;
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            _os_.marshal(this.id);
            _os_.marshal(this.desttime);
            _os_.marshal(this.retcode);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // A fresh Factory instance has all three fields at 0 until these reads run.
            this.id = _os_.unmarshal_int();
            this.desttime = _os_.unmarshal_int();
            this.retcode = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScBuyActorRet)
            {
                ScBuyActorRet _o_ = (ScBuyActorRet)_o1_;
                if (this.id != _o_.id) return false;
                if (this.desttime != _o_.desttime) return false;
                if (this.retcode != _o_.retcode) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            var _h_ = 0;
            // id 1, desttime 50 and retcode 0 hash to 51.
            _h_ += this.id;
            _h_ += this.desttime;
            _h_ += this.retcode;
            return _h_;
        }

        public override string ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            // With those values the output is (1,50,0,).
            _s_.Append(this.id).Append(",");
            _s_.Append(this.desttime).Append(",");
            _s_.Append(this.retcode).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

        public int CompareTo(ScBuyActorRet _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // retcode matters only when id and desttime both tie.
            _c_ = this.id - _o_.id;
            if (0 != _c_) return _c_;
            _c_ = this.desttime - _o_.desttime;
            if (0 != _c_) return _c_;
            _c_ = this.retcode - _o_.retcode;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
                return new ScBuyActorRet();
            }
        }
    }
}
