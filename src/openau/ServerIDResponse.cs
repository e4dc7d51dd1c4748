/*
 * Network message of type 8902 that carries a platform type and a server id as raw bytes. marshal
 * and unmarshal use the same order, plattype then serverid. On process the bytes are read as ASCII
 * decimal text into GsServer.Instance.serverId, and then prompts, notices, the Android delegate if
 * there is one, and the login sequence are told, in that order. Factory returns an empty instance
 * with a fresh Octets for unmarshal to fill.
 */
using System;
using xio;
using com.syvanex.io;

namespace openau
{
	public class ServerIDResponse : Protocol 
	{
		
		public const int PROTOCOL_TYPE = 8902;
		
		public int plattype;
		public Octets serverid;
		
		public ServerIDResponse()
		{
			serverid = new Octets();
		}
		
		public ServerIDResponse(int _plattype_, Octets _serverid_)
		{
			plattype = _plattype_;
			serverid = _serverid_;
		}
		
		protected override void process()
		{
			string tmp = System.Text.Encoding.ASCII.GetString(serverid.getBytes());
			// Int32.Parse throws on text that is not a number, and the notifications below are
			// then skipped.
			GsServer.Instance.serverId = Int32.Parse(tmp);
			
			UserPrompts.Response(this);
			NoticeManager.Response(this);
			
			var handler = ThirdPartyDelegate.Instance as AndroidDelegate;
			if (handler != null) handler.onServerIdFetched();
			UserManager.OnLoginLastProtocol();
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public bool _validator_()
		{
			return true;
		}
		
		/// <summary>
		/// The field order must match unmarshal or the stream is read wrongly.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) 
		{
			_os_.marshal(plattype);
			_os_.marshal(serverid);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			plattype = _os_.unmarshal_int();
			serverid = _os_.unmarshal_Octets();
			return _os_;
		}
		
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			
			if (_o1_ is ServerIDResponse)
			{
				ServerIDResponse _o_ = (ServerIDResponse)_o1_;
				if (plattype != _o_.plattype) return false;
				if (!serverid.Equals(_o_.serverid)) return false;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Sums the same two fields Equals compares, so equal messages hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += plattype;
			_h_ += serverid.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(plattype).Append(",");
			// Prints only the byte count of serverid, as B followed by its size.
			_sb_.Append("B").Append(serverid.size()).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		public class Factory : IFactory
		{
			public Protocol Create()
			{ 
				return new ServerIDResponse();
			}
		}
	}
	
}
