/*
 * Carries four int scores, a float and a short over an OctetsStream, and process hands the decoded
 * instance to UserManager.Response. marshal and unmarshal must agree on both order and type: the
 * float and the short are read back with unmarshal_float and unmarshal_short. Equals compares all
 * six fields, and GetHashCode sums them after truncating the float. The nested Factory supplies
 * the blank instance that unmarshal fills.
 */
using com.syvanex.io;
using xio;
using com.syvanex.user;

namespace com.syvanex.user
{
    public class ScScoreRewardInfo : xio.Protocol
    {
        public const int PROTOCOL_TYPE = 1114143;
        
        public int robotscore ;
        public int rangescore ;
        public int rankscore ;
        public int roomscore ;
        public float toprate ;
        public short rewardstatu ;
        
        
        public ScScoreRewardInfo() {
        }
        
        public ScScoreRewardInfo( int _robotscore_, int _rangescore_, int _rankscore_, int _roomscore_, float _toprate_, short _rewardstatu_ ) {
            robotscore = _robotscore_;
            rangescore = _rangescore_;
            rankscore = _rankscore_;
            roomscore = _roomscore_;
            toprate = _toprate_;
            rewardstatu = _rewardstatu_;
        }
        
        override protected void process() {
            UserManager.Response(this);
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }
        
        public bool _validator_() {
            bool _valid_ = true;
            return _valid_;
        }
        
        public override OctetsStream marshal(OctetsStream _os_) {
            _os_.marshal( robotscore );
            _os_.marshal( rangescore );
            _os_.marshal( rankscore );
            _os_.marshal( roomscore );
            // These marshal overloads are chosen by the field's static type. Changing the type of
            // toprate or rewardstatu changes what is written, and unmarshal must change to match.
            _os_.marshal( toprate );
            _os_.marshal( rewardstatu );
            return _os_;
        }
        
        public override OctetsStream unmarshal(OctetsStream _os_) {
            robotscore = _os_.unmarshal_int(  );
            rangescore = _os_.unmarshal_int(  );
            rankscore = _os_.unmarshal_int(  );
            roomscore = _os_.unmarshal_int(  );
            // The float and short readers must be used in exactly these positions. Reading an int
            // here would not match what marshal wrote.
            toprate = _os_.unmarshal_float(  );
            rewardstatu = _os_.unmarshal_short(  );
            return _os_;
        }
        
        public override bool Equals(object _o1_) 
        { 
            if (_o1_ == this) return true;
            if (_o1_ is ScScoreRewardInfo)
            {
                ScScoreRewardInfo _o_ = (ScScoreRewardInfo)_o1_;
                if ( robotscore != _o_.robotscore ) return false;
                if ( rangescore != _o_.rangescore ) return false;
                if ( rankscore != _o_.rankscore ) return false;
                if ( roomscore != _o_.roomscore ) return false;
                // Uses exact float comparison, so two rates that differ only in their last bit
                // count as unequal.
                if ( toprate != _o_.toprate ) return false;
                if ( rewardstatu != _o_.rewardstatu ) return false;
                return true;
            }
            return false;
        }
        
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += robotscore;  
            _h_ += rangescore;  
            _h_ += rankscore;  
            _h_ += roomscore;  
            // The cast truncates toward zero, so toprate 0.9 adds 0 and 2.7 adds 2. Equals still
            // separates values that the hash merges.
            _h_ += (int)toprate;  
            _h_ += rewardstatu;  
            return _h_;
        }
        
        public override string ToString() { 
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(robotscore).Append(",");
            _sb_.Append(rangescore).Append(",");
            _sb_.Append(rankscore).Append(",");
            _sb_.Append(roomscore).Append(",");
            // toprate goes through StringBuilder's float overload, so its format follows the
            // current culture's number settings.
            _sb_.Append(toprate).Append(",");
            _sb_.Append(rewardstatu).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        

        
        public class Factory : IFactory {
            public Factory() {}
            public Protocol Create() { return new ScScoreRewardInfo(); }
        }
    }
}
