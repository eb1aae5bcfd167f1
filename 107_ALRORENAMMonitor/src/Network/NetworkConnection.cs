/*
 * Wraps an already connected TcpClient with two bounded package queues. Run starts a reader thread
 * that parses packages into ReceiveQueue and raises Received, and a writer thread that takes
 * packages from SendQueue, writes and flushes them, and raises Sended. Run blocks until either
 * thread ends and sets the shared AutoResetEvent, then aborts both threads and disposes the
 * stream. Both events fire on these worker threads, not on the caller's thread.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using TordeNia.CardSystem.Server.Packages;
using System.Diagnostics;

namespace ALROREN.AM.Monitor.Network
{
	/// <summary>
	/// 网络链接通讯类, 用于接收的包列表和用于发送的包列表,并能触发接收包等事件.
	/// </summary>
	public class NetworkConnection:IDisposable
	{
		#region Properties
		private TcpClient client;
		public TcpClient Client
		{
			get { return client; }
		}
		#endregion

		#region Events
		/// <summary>
		/// Signalled by whichever of Read or Write ends first; Run waits on it.
		/// </summary>
		private AutoResetEvent reset;
		public event EventHandler<PackageEventArgs> Received;
		public event EventHandler<PackageEventArgs> Sended;
		private BlockingCollection<Package> _sendQueue;
		public BlockingCollection<Package> SendQueue
		{
			get { return _sendQueue; }
		}
		
		private BlockingCollection<Package> _receiveQueue;
		public BlockingCollection<Package> ReceiveQueue
		{
			get { return _receiveQueue; }
		}
		#endregion
		private IPEndPoint _local;
		/// <summary>
		/// 返回本地的IP终结点<see cref="IPEndPoint"></see>
		/// </summary>
		public IPEndPoint Local
		{
			get
			{
				// Cached on first access, so later reads return the same endpoint even after the
				// client is closed.
				if (_local == null) _local = client.Client.LocalEndPoint as IPEndPoint;
				return _local;
			}
		}

		private IPEndPoint _remote;
		/// <summary>
		/// 返回远程的IP终结点<see cref="IPEndPoint"></see>
		/// </summary>
		public IPEndPoint Remote
		{
			get
			{
				if (_remote == null) _remote = client.Client.RemoteEndPoint as IPEndPoint;
				return _remote;
			}
		}
		#region Constructure
		
		/// <summary>
		/// 构造一个网络链接<see cref="NetworkConnection"></see>, 并传入一个已经链接的<see cref="TcpClient"></see>
		/// </summary>
		/// <param name="client">已经链接的<see cref="TcpClient"></see></param>
		public NetworkConnection(TcpClient client)
		{
			this.client = client;
			// Capacity is 5000 each. Take on the send queue blocks while it is empty. TryAdd on
			// the receive queue returns false when it is full, so the package is not queued but
			// Received still fires for it.
			_sendQueue = new BlockingCollection<Package>(5000);
			_receiveQueue = new BlockingCollection<Package>(5000);
			reset = new AutoResetEvent(false);
		}

		#endregion
		#region Method
		/// <summary>
		/// 启动对数据包接收处理和数据包发送处理线程
		/// </summary>
		public void  Run()
		{
			// When the client is not connected, Run returns at once and starts no threads.
			if (client.Connected)
			{
				using (NetworkStream stream = client.GetStream())
				{
					Thread read = new Thread(new ParameterizedThreadStart(Read));
					read.Start(stream);
					Thread write = new Thread(new ParameterizedThreadStart(Write));
					write.Start(stream);
					// The calling thread blocks here until the reader or the writer ends.
					reset.WaitOne();
					read.Abort();
					write.Abort();
				}
			}
		}
		#endregion
		#region Help Method
		/// <summary>
		/// 通过数据包流从缓冲中读<see cref="Package"></see>
		/// </summary>
		/// <param name="stream">数据包流<see cref="PackageStreamReader"></see></param>
		private void Read(object stream)
		{
			using (PackageStreamReader reader = new PackageStreamReader(stream as NetworkStream))
			{
				while (true)
				{
					try
					{               
						//收到一个数据包，需做以下处理
						//1、将收到的数据包加入到本地包接收列表
						//2、触发OnReceived事件
						Package p = (reader as PackageStreamReader).ReadPackage();
						// A null package is treated as the end of the stream: the loop ends and
						// the event is signalled.
						if (p != null)
						{
							ReceiveQueue.TryAdd(p);
							OnReceived(p);
						}
						else
						{
							break;
						}
					}
					catch(Exception ex)
					{
                        Debug.WriteLine(ex.Message);
						break;
					}
				}

			}
			reset.Set();
		}

		/// <summary>
		/// 从待发送的数据包列表中轮询
		/// </summary>
		/// <param name="stream"></param>
		private void Write(object stream)
		{
			using (PackageStreamWriter writer = new PackageStreamWriter(stream as NetworkStream))
			{
				while (true)
				{
					Package p = null;
                    
					// Waits until a package is queued; the writer thread stays idle here while the
					// queue is empty.
					p= _sendQueue.Take();
					try
					{
						//如果有需要发送的数据包，需做以下处理
						//1、发送数据包
						//2、触发OnSended事件
						writer.WritePackage(p);
						writer.Flush();
						OnSended(p);
					}
					catch(Exception ex)
					{
                        Debug.WriteLine(ex.Message);
						// A write error ends the writer, and the package already taken from the
						// queue is not resent.
						break;
					}
				}
				
			}
			reset.Set();
		}
		
		/// <summary>
		/// 触发OnReceived事件
		/// </summary>
		/// <param name="p"><see cref="Package"></see></param>
		protected void OnReceived(Package p)
		{
			// Handlers run synchronously on the reader or writer thread, so a slow handler delays
			// the next read or write.
			if (Received != null)
			{
				Received(this,new PackageEventArgs(p, this));
			}
		}

		/// <summary>
		/// 触发OnSended事件
		/// </summary>
		/// <param name="p"><see cref="Package"></see></param>
		protected void OnSended(Package p)
		{
			if (Sended != null)
			{
				Sended(this, new PackageEventArgs(p, this));
			}
		}
		#endregion
		#region IDisposable
		public void Dispose()
		{
			if (client != null)
			{
				client.Close();
			}
		}
		#endregion
	}
}
