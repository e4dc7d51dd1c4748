/*
 * Carries a room id and three counters (waitnum, position and priornum) under one fixed message
 * type, and passes itself to FightManager.Response when processed. marshal writes the four values
 * as plain integers in declaration order, and unmarshal reads them back in the same order, so
 * sender and receiver must share it. Factory supplies a blank instance with every field at 0 for
 * unmarshal to fill.
 */
using System.Text;
using com.syvanex.io;
namespace com.syvanex.fight
{
    public class ScWaitWatchInfo : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1245262;
        public int roomid;
        public int waitnum;
        public int position;
        public int priornum;

        public ScWaitWatchInfo()
        {
        }
        /// <summary>
        /// Parameters follow the field and wire order: roomid, waitnum, position, priornum.
        /// </summary>
        public ScWaitWatchInfo(int _roomid_, int _waitnum_, int _position_, int _priornum_)
        {
            roomid = _roomid_;
            waitnum = _waitnum_;
            position = _position_;
            priornum = _priornum_;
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
            _os_.marshal(waitnum);
            _os_.marshal(position);
            _os_.marshal(priornum);
            return _os_;
        }
        /// <summary>
        /// Four untagged reads place each value by position alone. Adding a field therefore means
        /// changing both marshal and unmarshal at the same spot.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            roomid = _os_.unmarshal_int();
            waitnum = _os_.unmarshal_int();
            position = _os_.unmarshal_int();
            priornum = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ is com.syvanex.fight.ScWaitWatchInfo)
            {
                ScWaitWatchInfo _o_ = (ScWaitWatchInfo)_o1_;
                if (roomid != _o_.roomid) return false;
                if (waitnum != _o_.waitnum) return false;
                if (position != _o_.position) return false;
                if (priornum != _o_.priornum) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the four fields: room 10, waitnum 5, position 2 and priornum 1 hash to 18.
        /// </summary>
        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += roomid;
            _h_ += waitnum;
            _h_ += position;
            _h_ += priornum;
            return _h_;
        }

        /// <summary>
        /// Prints the four values, each followed by a comma, as in "(10,5,2,1,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(roomid).Append(",");
            _sb_.Append(waitnum).Append(",");
            _sb_.Append(position).Append(",");
            _sb_.Append(priornum).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

        /// <summary>
        /// Compares roomid, then waitnum, position and priornum, returning the first nonzero
        /// difference. For the same room and waitnum, position 2 against 4 gives -2.
        /// </summary>
        public int CompareTo(ScWaitWatchInfo _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            _c_ = roomid - _o_.roomid;
            if (0 != _c_) return _c_;
            _c_ = waitnum - _o_.waitnum;
            if (0 != _c_) return _c_;
            _c_ = position - _o_.position;
            if (0 != _c_) return _c_;
            _c_ = priornum - _o_.priornum;
            if (0 != _c_) return _c_;
            return _c_;
        }

        public class Factory : syvanex.io.IFactory
        {
            public xio.Protocol Create() 
            {
                return new ScWaitWatchInfo();
            }
        }
    }
}
