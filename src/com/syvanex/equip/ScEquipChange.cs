/*
 * Reports a weaponid for a slot given by tab and position. Unlike the other messages here, process
 * checks MainUI.mainUI: when it is set, the message goes straight to EquipManager.Response, and
 * otherwise it goes to MainUI.QueueMainUIProtocol. Serialization writes and reads tab, position
 * and weaponid in that order. The Factory supplies the zeroed instance that unmarshal fills.
 */
using System;
using com.syvanex.io;

namespace com.syvanex.equip
{
    public class ScEquipChange : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 786437;

        public int tab; 
        public int position; 
        /// <summary>
        /// The third int on the stream, after the slot coordinates.
        /// </summary>
        public int weaponid; 

        public ScEquipChange()
        {
        }

        public ScEquipChange(int _tab_, int _position_, int _weaponid_)
        {
            tab = _tab_;
            position = _position_;
            weaponid = _weaponid_;
        }

        protected override void process()
        {
            // The branch is decided by the static field at the moment process runs; a message that
            // goes to the queue is not passed to EquipManager.Response by this method.
            if(MainUI.mainUI != null) {
				// 已经在首页...直接通知
		        EquipManager.Response(this);
			} else {
				// 塞到队列
                MainUI.QueueMainUIProtocol(this);
			}
                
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
            _os_.marshal(this.tab);
            _os_.marshal(this.position);
            _os_.marshal(this.weaponid);
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // The order must stay tab, position, weaponid to match marshal.
            this.tab = _os_.unmarshal_int();
            this.position = _os_.unmarshal_int();
            this.weaponid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is ScEquipChange)
            {
                ScEquipChange _o_ = (ScEquipChange)_o1_;
                if (this.tab != _o_.tab) return false;
                if (this.position != _o_.position) return false;
                if (this.weaponid != _o_.weaponid) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // tab 0, position 2 and weaponid 1005 hash to 1007.
            var _h_ = 0;
            _h_ += this.tab;
            _h_ += this.position;
            _h_ += this.weaponid;
            return _h_;
        }

        public override string ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            // With those values the output is (0,2,1005,).
            _s_.Append(this.tab).Append(",");
            _s_.Append(this.position).Append(",");
            _s_.Append(this.weaponid).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }

        public int CompareTo(ScEquipChange _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // Compares the slot first, then weaponid: (0,2,1005) against (0,2,1001) gives 4.
            _c_ = this.tab - _o_.tab;
            if (0 != _c_) return _c_;
            _c_ = this.position - _o_.position;
            if (0 != _c_) return _c_;
            _c_ = this.weaponid - _o_.weaponid;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : com.syvanex.io.IFactory
        {
            public xio.Protocol Create()
            {
                return new ScEquipChange();
            }
        }
    }
}
