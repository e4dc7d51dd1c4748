/*
 * Base for wire messages: getType picks the codec, and ConnectionObject unmarshals into it, binds
 * itself, then queues run on ThreadSyncher.
 */
using System;
using UnityEngine;
using com.syvanex.io;

namespace xio
{
	public abstract class Protocol : Marshal
	{
		//绑定当前通讯端口
		public ConnectionObject connectionObject;

		/// <summary>
		/// 获取协议类型
		/// </summary>
		/// <returns>协议标记类型</returns>
		public abstract int getType();

		protected virtual void process()
		{
		}

		public void run()
		{
			try 
			{
				// The receive hook fires before process; an exception from either is caught and
				// logged here, so it does not propagate out of run.
				if (connectionObject != null && connectionObject.OnReceiveMessage != null)
				{
					connectionObject.OnReceiveMessage();
				}
                process();
			}
			catch (Exception e)
			{
                Debug.LogException(e);
			}
		}
	}
}
