/*
 * Carries one int, isvip, sent as a single int and passed unchanged to ClientManager.VIPStatus
 * when processed. The nested Factory supplies the empty instance that unmarshal fills. Equals,
 * GetHashCode and CompareTo all go by isvip alone.
 */
using System.Text;
using com.syvanex.io;
using xio;

namespace com.syvanex.gclient
{
    public class ScVipStatus : Protocol
    {
        public const int PROTOCOL_TYPE = 1441950;
    	
    	/// <summary>
    	/// Kept as an int on the wire. Nothing here interprets its value; it is forwarded as
    	/// received.
    	/// </summary>
    	public int isvip;
    	
        protected override void process() 
        {
            // No level guard, so this runs on every receipt.
            ClientManager.VIPStatus(isvip);
        }

        public ScVipStatus()
        {
        }

        public ScVipStatus(int _isvip_)
        {
            isvip = _isvip_;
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
            _os_.marshal(isvip); 
        	return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // isvip is the sole field, read as the one int that marshal wrote.
            isvip = _os_.unmarshal_int(); 
        	return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
        	if (_o1_ is ScVipStatus)
        	{
        		ScVipStatus _o_ = (ScVipStatus)_o1_;
                if(isvip != _o_.isvip) return false;
        		return true;
        	}
        	return false;
        }

        public override int GetHashCode()
        {
        	int _h_ = 0;
        	_h_ += isvip;
        	return _h_;
        }

        public override string ToString()
        {
        	StringBuilder _sb_ = new StringBuilder();
        	_sb_.Append("(");
        	// An isvip of 1 prints "(1,)".
        	_sb_.Append(isvip).Append(",");
        	_sb_.Append(")");
        	return _sb_.ToString();
        }

        public int CompareTo(ScVipStatus _o_)
        {
            if (_o_ == this) return 0;
            int _c_ = 0;
            // The difference decides the order. For example, 1 against 0 gives 1.
            _c_ = isvip - _o_.isvip;
            if (0 != _c_) return _c_;
            return _c_;
        }

		public class Factory : IFactory
	    {
	        public Factory() 
	        {
	        }

	        public Protocol Create() 
	        {
	            return new ScVipStatus(); 
	        }
	    }
	}
}
