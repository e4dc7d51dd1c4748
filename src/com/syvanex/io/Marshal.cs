using System;

namespace com.syvanex.io
{
	/// <summary>
	/// Encodes into and decodes from an OctetsStream; both methods return a stream.
	/// </summary>
	public abstract class Marshal
	{
		/// <summary>
		/// 编码协议
		/// <param name="os">协议数据流</param>
		/// </summary>
		public abstract OctetsStream marshal(OctetsStream os);
		
		/// <summary>
		/// 解码协议
		/// <param name="os">协议数据流</param>
		/// </summary>
		public abstract OctetsStream unmarshal(OctetsStream os);
	}

	/// <summary>
	/// 编码错误异常
	/// </summary>
	internal  class MarshalException : Exception
	{
	}

}
