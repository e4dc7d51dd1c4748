/*
 * Reports the outcome of a broadcast as a single int result, whose named values are the SUCCESS
 * and ERR_ constants declared here. That int is the only field on the wire, and process passes a
 * decoded message to TalkManager.Response. CompareTo orders two messages by the numeric value of
 * result.
 */
using System;
using System.Text;
using com.syvanex.io;
namespace com.syvanex.chat
{
	public class ScBroadcastMessage : xio.Protocol
	{
		public const int PROTOCOL_TYPE = 851975; //0xD0007
		public const int SUCCESS = 0;
		public const int ERR_NORMB = 1;
		public const int ERR_NOCHANNEL = 2;
		public const int ERR_TOOFAST = 3;
        public int result;

		/// <summary>
		/// Leaves result at the default 0, which equals SUCCESS.
		/// </summary>
		public ScBroadcastMessage() 
		{
		}
		public ScBroadcastMessage(int _result_) 
		{		
            this.result = _result_;
		}

		protected override void process()
		{
			TalkManager.Response(this);
		}

  		public override int getType() 
  		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_()
		{
			return true;
		}
			
		public override OctetsStream marshal( OctetsStream _os_ )	
		{
            _os_.marshal(result);
			return _os_;
		}

		public override OctetsStream  unmarshal( OctetsStream _os_ ) 		
		{
			result = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) {
return true;
}
else if (_o1_ is ScBroadcastMessage) {
				ScBroadcastMessage _o_ = (ScBroadcastMessage)_o1_;
				if (!result.Equals(_o_.result)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			_h_ += result;
			return _h_;
		}
	
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		/// <summary>
		/// Returns the difference of the two results, so its sign gives the order: ERR_TOOFAST
		/// against SUCCESS yields 3 - 0 = 3, a positive value. Comparing an instance with itself
		/// returns 0 at once.
		/// </summary>
		public int CompareTo(ScBroadcastMessage _o_)
		{
			if (_o_ == this) return 0;
			int _c_ = 0;
			_c_ = result - _o_.result;
			if (0 != _c_) return _c_;
			return _c_;
		}

		public class Factory : IFactory 
		{ 
            public Factory() 
            {
            }
			public xio.Protocol Create() 
			{ 
				return new ScBroadcastMessage();
			}	
		}
	}
}
