using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using xio;
using com.syvanex.gclient;
using UnityEngine;

namespace com.syvanex.io
{
	/// <summary>
	/// Connection object is a wrap of a raw socket.
	/// Provide auto data marshal,unmarshal
	/// </summary>
	public class ConnectionObject
	{
		public event Action<bool> ConnectedDelegate;
		public event Action<bool> ClosedDelegate;

		public Action OnReceiveMessage = null;
		private readonly OctetsStream sendStream = new OctetsStream(0);
        private readonly OctetsStream sizeStream = new OctetsStream(0);    

		private readonly byte[] receiverBuf = new byte[80*8*1000];//640K
		
		private Socket client = null;
		public bool IsConnected { get; private set; }
		private int receiverPos = 0;
		//发送队列
		private readonly Queue<byte[]> senderQueue = new Queue<byte[]>();
		private bool isSending= false;

		public ConnectionObject()
		{
			receiverPos = 0;
			IsConnected = false;
		}
		
		/// <summary>
		/// 关闭Socket连接
		/// </summary>
		public virtual void Close()
		{
			lock (this)
			{
				OnReceiveMessage = null;
				ConnectedDelegate = null;
				ClosedDelegate = null;
				IsConnected = false;
				if (client != null)
				{
					client.Close();
					client = null;
				}
				receiverPos = 0;
				isSending = false;
				senderQueue.Clear();
			}
		}
		
		public virtual void Connect(string addr, short port)
		{
			lock (this)
			{
				if (client != null)
				{
					OnReceiveMessage = null;
					client.Close();
				}
				client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				#if !UNITY_IOS
				try { client.NoDelay = true; }catch (Exception){}
				#endif
				try {client.LingerState = new LingerOption(true, 1); }catch (Exception){}
				client.BeginConnect(addr, port, OnConnect, client);
				//添加超时处理
				Thread connectionTimeOut = new Thread(WaitForConnectionTimeout);
				connectionTimeOut.Start();
			}
		}

		/// <summary>
		/// 连接超时检查
		/// </summary>
		private void WaitForConnectionTimeout()
		{	
			Thread.Sleep(5000);
			lock (this)
			{
				var selectClient = client;
				if (selectClient == null || client.Connected)
				{
					return;
				}
			
				var temp = ConnectedDelegate;
				this.Close();
				if (temp != null)
				{
					ThreadSyncher.Enqueue(() => temp(false));
				}
			}
		}

		/// <summary>
		/// 发送Socket消息
		/// </summary>
		/// <param name="buffer">要发送的数据</param>
		/// <param name="start">发送起始字节位置</param>
		/// <param name="count">发送字节数</param>
		public void Send(byte[] buffer, int start = 0, int count = 0)
		{
			if (count == 0)
			{
				count = buffer.Length;
			}

			SocketError errCode = SocketError.Success;
			try
			{
				if (client.Connected)
				{
					client.BeginSend(buffer, start, count, SocketFlags.None, out errCode, OnSend, client);
				}
			}
			catch (Exception erro)
			{
				this.OnRemoteClosed(erro);
				return;
			}
			if (errCode != SocketError.Success)
			{
				this.OnRemoteClosed(errCode);
			}
		}

		// 发送协议
		public virtual void Send(Protocol marshalObject)
		{
			lock (this)
			{
				sendStream.clear();
                sizeStream.clear();

                //数据包流程，type--size--data
                byte[] protocolData=sendStream.marshal(marshalObject).getBytes();
                int protocolLen = protocolData.Length;
                OctetsStream cData = sizeStream.compact_uint32(marshalObject.getType()).compact_uint32(protocolLen);
                byte[] protocolInfo = cData.getBytes();//协议头

                //做为包头打包类型和包长度数据，使用字节流动态压缩

				if (client == null) return;
				if (client == null) return;
				if (!IsConnected) return;

				if (!client.Connected)
				{
					OnRemoteClosed(false);
					return;
				}
				//优先发送队列数据
				bool bufStatus = senderQueue.Count == 0;
				if (bufStatus && !isSending)
				{
					isSending = true;
					Send(protocolInfo, 0, 0);//发送包头消息
				}
				else
				{
					senderQueue.Enqueue(protocolInfo);//包头消息入队
				}
				if (isSending)
				{
					senderQueue.Enqueue(protocolData);//消息体入队
				}
				else
				{
					Send(protocolData, 0, 0);//发送消息体
				}
			}
		}

		//发送回调
		private void OnSend(IAsyncResult result)
		{
			lock (this)
			{
				bool completed = result.IsCompleted;
				result.AsyncWaitHandle.Close();
				//获取当前客户端
				SocketError errCode;
				try
				{
					if (client == null || !client.Connected)
					{
						return;
					}

					client.EndSend(result, out errCode);
				}
				catch (Exception e)
				{
					OnRemoteClosed(e);
					return;
				}
				if (!completed || errCode != SocketError.Success)
				{
					OnRemoteClosed(errCode);
					return;
				}
				isSending = !(senderQueue.Count == 0);
				if (isSending)
				{
					byte[] buff = senderQueue.Dequeue();//读取发送队列信息
					Send(buff, 0, 0);//发送
				}
			}
		}

		//连接回调
		private void OnConnect(IAsyncResult result)
		{
			lock (this)
			{
				bool connectFailed;
				bool isConnected = false;
				result.AsyncWaitHandle.Close();
				connectFailed = false;
				if (client == null)
				{
					return;
				}
				try
				{
					client.EndConnect(result);
					
					isConnected = client.Connected;

					connectFailed = !isConnected;

				}
				catch (Exception e)
				{
					OnRemoteClosed(e);
					isConnected = false;
					connectFailed = true;
				}
				if (ConnectedDelegate != null)
				{
					ThreadSyncher.Enqueue(() =>
						{
							if (ConnectedDelegate != null)
							{
								ConnectedDelegate(isConnected);
							}
						});
				}
				if (connectFailed)
				{
					OnRemoteClosed(false);
					return;
				}

				IsConnected = true;
				SocketError errCode;
				try
				{
					client.BeginReceive(receiverBuf, 0, receiverBuf.Length, SocketFlags.None, out errCode, OnReceive,
						client);
				}
				catch (SocketException ex)
				{
					OnRemoteClosed(ex);
					return;
				}

				if (errCode != SocketError.Success)
				{
					OnRemoteClosed(errCode);
					return;
				}
			}
		}

		private void OnReceive(IAsyncResult result)
		{
			lock (this)
			{
				if (result == null)
				{
					return;
				}
				if (result.AsyncWaitHandle == null)
				{
					return;
				}
				result.AsyncWaitHandle.Close();
				if (!IsConnected)
				{
					return;
				}
				int accepted;

				SocketError errCode;
				try
				{
					if (client == null)
					{
						return;
					}

					accepted = client.EndReceive(result, out errCode);

				}
				catch (Exception e)
				{
					OnRemoteClosed(e);
					return;
				}
				if (errCode != SocketError.Success)
				{
					OnRemoteClosed(errCode);
					return;
				}
				if (accepted == 0)
				{
					OnRemoteClosed(true);
					return;
				}
				receiverPos += accepted;
			}
			int consumed = TryProcess(receiverBuf,0,receiverPos);//使用指定索引从字节数组里获取数据解码，返回解码成功的数据长度。
			receiverPos -= consumed;
			Array.Copy(receiverBuf, consumed, receiverBuf, 0, receiverPos);
			lock (this)
			{
				try
				{
					if (IsConnected && client != null)
						{
							client.BeginReceive(receiverBuf, receiverPos, receiverBuf.Length - receiverPos,
							                    SocketFlags.None, OnReceive, client);
						}
					
				}
				catch (Exception e)
				{
					OnRemoteClosed(e);
					return;
				}
				
			}
		}

		private int TryProcess(byte[] receveiBuf, int start, int maxSize)
		{
			while (true)
			{
				OctetsStream os = OctetsStream.wrap(Octets.wrap(receveiBuf, maxSize));
				os.position(start);
	            try
	            {
	                int type = os.uncompact_uint32();
	                int size= os.uncompact_uint32();

	                if (size < 0 || size > receveiBuf.Length - (os.position() - start))
	                {
	                    Close();
	                    return 0;
	                }
	                if (os.remain() < size)
	                {
	                    return start;//数据不够，等待下一个包
	                }
	                Protocol codec = CodecManager.getCodec(type);
	                start = os.position() + size;//字节流坐标+协议数据长度,等于下一个包的开始坐标。
	                if (codec != null)
	                {
	                    try
	                    {
	                        codec.unmarshal(os);
	                        codec.connectionObject = this;
	                        ThreadSyncher.Enqueue(codec.run);
	                    }
	                    catch (Exception)
	                    {
	                    }
	                }
	               
	            }
	            catch (MarshalException)
	            {
	                return start;
	            }
			}
		}

		private void OnRemoteClosed(Exception e)
		{
			OnRemoteClosed(false);
		}
		

		private void OnRemoteClosed(SocketError errCode)
		{
			OnRemoteClosed(false);
		}
		
		private void OnRemoteClosed(bool serverClose = false)
		{
			lock (this)
			{
				if (!IsConnected)
				{
					return;
				}
				IsConnected = false;
				client.Close();
				client = null;
				isSending = false;
				senderQueue.Clear();
			}
			ThreadSyncher.Enqueue(() =>
				{
					if (ClosedDelegate != null)
					{
						ClosedDelegate(serverClose);
					}
				});
		}
	}
}
