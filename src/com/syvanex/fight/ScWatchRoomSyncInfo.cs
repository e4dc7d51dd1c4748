/*
 * Carries a room id with a current and a maximum count under one fixed message type, and passes
 * itself to FightManager.Response when processed. marshal writes roomid, currnum and maxnum as
 * plain integers in that order, and unmarshal reads them back in the same order. Factory supplies
 * a blank instance with all three fields at 0 for unmarshal to fill.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
    public class ScWatchRoomSyncInfo : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245251;
        public int roomid;
        /// <summary>
        /// No rule here ties currnum to maxnum; _validator_ accepts a currnum above maxnum.
        /// </summary>
        public int currnum;
        public int maxnum;

        public ScWatchRoomSyncInfo()
        {
        }
        /// <summary>
        /// Arguments map onto the fields in wire order.
        /// </summary>
        public ScWatchRoomSyncInfo(int _roomid_, int _currnum_, int _maxnum_)
        {
            roomid = _roomid_;
            currnum = _currnum_;
            maxnum = _maxnum_;
        }


        protected override void process()
        {
            FightManager.Response(this);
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
            _os_.marshal(roomid);
            _os_.marshal(currnum);
            _os_.marshal(maxnum);
            return _os_;
        }
        /// <summary>
        /// Three untagged reads are placed by position, so the order must match marshal exactly.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            roomid = _os_.unmarshal_int();
            currnum = _os_.unmarshal_int();
            maxnum = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is com.syvanex.fight.ScWatchRoomSyncInfo)
            {
                ScWatchRoomSyncInfo _o_ = (ScWatchRoomSyncInfo)_o1_;
                if (roomid != _o_.roomid) return false;
                if (currnum != _o_.currnum) return false;
                if (maxnum != _o_.maxnum) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sum of the fields: room 2 with 5 of 8 hashes to 15.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += roomid;
            _h_ += currnum;
            _h_ += maxnum;
            return _h_;
        }

        /// <summary>
        /// Room 2 with 5 of 8 prints "(2,5,8,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(roomid).Append(",");
            _sb_.Append(currnum).Append(",");
            _sb_.Append(maxnum).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Compares roomid, then currnum, then maxnum: (2,5,8) against (2,5,10) gives -2.
        /// </summary>
        public int CompareTo(ScWatchRoomSyncInfo _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = roomid - _o_.roomid;
            if (0 != _c_) return _c_;
            _c_ = currnum - _o_.currnum;
            if (0 != _c_) return _c_;
            _c_ = maxnum - _o_.maxnum;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : syvanex.io.IFactory
        {
            public xio.Protocol Create() 
            {
                return new ScWatchRoomSyncInfo();
            }
        }
    }
}
