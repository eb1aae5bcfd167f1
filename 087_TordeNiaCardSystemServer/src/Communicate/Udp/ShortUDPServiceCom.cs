/*
 * Sends UTF-8 text over UDP to one remote host, binding a local socket for each call and closing
 * it afterwards. Send binds, transmits and stops at once. SendSync also starts a thread that reads
 * replies into a list, while the caller polls every 100 ms until a reply ends the wait, the
 * timeout runs out or the socket stops. Both threads share _isStart, _responses, _multiMsgs and
 * the wait counter. A static port shared by all instances makes each bind start from the last port
 * that worked.
 */
using TordeNia.Common.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TordeNia.CardSystem.Server.Communicate.Udp
{
    /// <summary>
    /// UDP服务端通信类
    /// 
    /// 每次发送或同步请求，都重新开启与关闭UDP服务
    /// </summary>
    public class ShortUDPServiceCom : IDisposable
    {
        /// <summary>
        /// Shared by every instance: after a successful bind it holds that port, and Start tries it
        /// first; a start that binds nothing resets it to 0.
        /// </summary>
        private static Int32 _tempLocalPort = 0;//记录上次开启UDP服务的端口，以供下次复用

        private UdpClient _client = null;//创建用于发送和接收 UDP 数据报的客户端
        private Boolean _isStart = false;//UDP服务是否开启的标记

        private String _localIp = null;//本地地址IP
        private Int32 _localPort = 0;//本地端口
        private String _remoteIp = null;//目的地IP
        private Int32 _remotePort = 0;//目的地端口

        /// <summary>
        /// Milliseconds waited since the send or, when collecting several messages, since the last
        /// message; SendSync adds 100 per poll and the reader resets it.
        /// </summary>
        private Int32 _receiveMsgWaitTime = 0;//收到消息的等待时间
        /// <summary>
        /// Default 5000 ms; since polling adds 100 at a time, a 5050 timeout actually waits 5100
        /// ms.
        /// </summary>
        private Int32 _timeout = 5 * 1000;//超时时间
        private Object _lockWaitTime = new Object();

        /// <summary>
        /// When true the reader keeps receiving after each message; the reader clears it when the
        /// callback returns 1 or 2, which ends both receiving and polling.
        /// </summary>
        private Boolean _multiMsgs = false;//是否收集多条消息
        private List<ShortUDPServiceComResponse> _responses = new List<ShortUDPServiceComResponse>();

        private Boolean _needReply = false;//同步消息是否需要回复

        /// <summary>
        /// The returned code steers collection: 1 keeps the message and stops, 2 discards earlier
        /// messages, keeps this one and stops, and any other value just keeps it.
        /// </summary>
        public delegate Int32 ShortUDPServiceStopReceiveMsg(ShortUDPServiceComResponse msg);
        private ShortUDPServiceStopReceiveMsg _stopReceiveMsgEvent = null;

        /// <summary>
        /// UDP短连接服务
        /// </summary>
        /// <param name="localIp">本地地址IP</param>
        /// <param name="localPort">本地端口（如已被占用，则自动+1，最多尝试10个端口）</param>
        /// <param name="remoteIp">主机地址IP</param>
        /// <param name="remotePort">主机端口</param>
        public ShortUDPServiceCom(String localIp, Int32 localPort, String remoteIp, Int32 remotePort)
        {
            if (String.IsNullOrEmpty(localIp))
            {
                throw (new Exception("UDP本地主机IP为空"));
            }
            if (String.IsNullOrEmpty(remoteIp))
            {
                throw (new Exception("UDP远程主机IP为空"));
            }
            if (localPort == remotePort)
            {
                throw (new Exception("UDP远程主机端口与本地主机端口不能相同"));
            }
            this._localIp = localIp;
            this._localPort = localPort;
            this._remoteIp = remoteIp;
            this._remotePort = remotePort;
        }

        /// <summary>
        /// UDP短连接服务
        /// </summary>
        /// <param name="localIp">本地地址IP</param>
        /// <param name="localPort">本地端口（如已被占用，则自动+1，最多尝试10个端口）</param>
        /// <param name="remoteIp">主机地址IP</param>
        /// <param name="remotePort">主机端口</param>
        /// <param name="timeout">超时时间（发送同步消息后，等待回复最长时间，默认为5000毫秒）</param>
        public ShortUDPServiceCom(String localIp, Int32 localPort, String remoteIp, Int32 remotePort, Int32 timeout) : this(localIp, localPort, remoteIp, remotePort)
        {
            this._timeout = timeout;
        }

        /// <summary>
        /// 启动UDP服务
        /// </summary>
        private Boolean Start()
        {
            // A second call while bound reuses the open socket and starts no new reader thread.
            if (_isStart)
            {
                return true;
            }
            Int32 i = 0;
            if (_tempLocalPort > 0)
            {
                _localPort = _tempLocalPort;
            }
            // Up to ten ports are tried, each failure moving one higher: with 6000 and 6001 in
            // use, the bind lands on 6002.
            for (; i < 10; i++)
            {
                try
                {
                    if (String.IsNullOrEmpty(_localIp))
                    {
                        _client = new UdpClient(new IPEndPoint(IPAddress.Any, _localPort));
                    }
                    else
                    {
                        _client = new UdpClient(new IPEndPoint(IPAddress.Parse(_localIp), _localPort));
                    }
                    _isStart = true;
                    _tempLocalPort = _localPort;
                    Logger.Info(string.Format("[{0}:{1}]UDP服务已经开启。", _localIp, _localPort));
                    break;
                }
                catch (Exception ex)
                {
                    _isStart = false;
                    Logger.Error(string.Format("[{0}:{1}]UDP服务启动失败：", _localIp, _localPort), ex);
                    _localPort = _localPort + 1;
                }
            }

            // The reader thread exists only for SendSync, which sets _needReply before calling
            // Start; Send never gets one.
            if (_isStart && _needReply)
            {
                //开启线程，持续监听来自服务端的请求
                Thread thread = new Thread(new ThreadStart(() => ReciveMsg(_client)));
                thread.Start();
            }
            else if (!_isStart)
            {
                // After ten failures _localPort has moved ten ports past where it started, and
                // later starts on this instance begin there.
                _tempLocalPort = 0;
            }

            return _isStart;
        }

        /// <summary>
        /// 接收信息
        /// </summary>
        private void ReciveMsg(UdpClient client)
        {
            try
            {
                // Receive overwrites this endpoint with each sender's address, so replies from any
                // host and port are accepted and recorded.
                IPEndPoint ep = new IPEndPoint(IPAddress.Any, _remotePort);
                while (_isStart)
                {
                    Int32 result = 0;
                    Byte[] data = client.Receive(ref ep);
                    String str = Encoding.UTF8.GetString(data);
                    IPEndPoint iep = (IPEndPoint)ep;
                    ShortUDPServiceComResponse response = new ShortUDPServiceComResponse(iep.Address.ToString(), iep.Port, str);
                    if (_stopReceiveMsgEvent != null)
                    {
                        result = _stopReceiveMsgEvent(response);
                    }
                    // With multiMsgs set and a callback returning 0, 0, then 1, three messages are
                    // kept and the third ends the loop.
                    if (result == 1)
                    {
                        _responses.Add(response);
                        _multiMsgs = false;
                    }
                    else if (result == 2)
                    {
                        _responses.Clear();
                        _responses.Add(response);
                        _multiMsgs = false;
                    }
                    else
                    {
                        _responses.Add(response);
                    }
                    Logger.Info(string.Format("UDP服务收到了[{0}]的消息：{1}", ep, str));
                    // In multi mode each message resets the wait counter, so SendSync waits a full
                    // timeout after the latest message; otherwise the first message ends the
                    // thread.
                    if (_multiMsgs)
                    {
                        lock (_lockWaitTime)
                        {
                            _receiveMsgWaitTime = 0;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Stop clears _isStart before closing the socket, so the exception Receive throws
                // on close is ignored rather than logged; only an unexpected failure is logged and
                // stops the service.
                if (_isStart)
                {
                    Logger.Error(string.Format("[{0}:{1}]UDP服务接收消息时出现错误：", _localIp, _localPort), ex);
                    Stop();
                }
            }
        }

        /// <summary>
        /// 发送消息（异步）
        /// </summary>
        public void Send(String msg)
        {
            // Clearing the flag before Start keeps a flag left by an earlier SendSync from
            // launching a reader.
            _needReply = false;
            if (!Start())
            {
                throw (new Exception("UDP服务启动失败，无法发送消息"));
            }
            _receiveMsgWaitTime = 0;
            Logger.Info(string.Format("UDP服务向主机[{0}:{1}]发送请求：{2}", _remoteIp, _remotePort, msg));
            IPEndPoint iep = new IPEndPoint(IPAddress.Parse(_remoteIp), _remotePort);
            Byte[] data = Encoding.UTF8.GetBytes(msg);
            _client.Send(data, data.Length, iep);//拷贝请求到UDP缓存区

            // The socket is closed right after handing off the datagram, so no reply can be
            // received.
            Stop();
        }

        /// <summary>
        /// 发送消息（同步）
        /// </summary>
        public List<ShortUDPServiceComResponse> SendSync(String msg)
        {
            _needReply = true;
            _responses = new List<ShortUDPServiceComResponse>();
            if (!this.Start())
            {
                throw (new Exception("UDP服务启动失败，无法发送消息"));
            }

            try
            {
                _receiveMsgWaitTime = 0;
                Logger.Info(string.Format("UDP服务向主机[{0}:{1}]发送请求：{2}", _remoteIp, _remotePort, msg));
                IPEndPoint iep = new IPEndPoint(IPAddress.Parse(_remoteIp), _remotePort);

                Byte[] data = Encoding.UTF8.GetBytes(msg);
                _client.Send(data, data.Length, iep);//拷贝请求到UDP缓存区

                // Polls in 100 ms steps; the loop also ends when the reader's error path calls
                // Stop and clears _isStart.
                while (_isStart && _receiveMsgWaitTime < _timeout)
                {
                    Thread.Sleep(100);
                    lock (_lockWaitTime)
                    {
                        _receiveMsgWaitTime = _receiveMsgWaitTime + 100;
                    }
                    // Without multi mode the first reply ends the wait; in multi mode it runs
                    // until the timeout, a stop, or the callback clearing _multiMsgs.
                    if (!_multiMsgs && _responses.Count > 0)
                    {
                        break;
                    }
                }
            }
            finally
            {
                // Closing the socket here also ends a reader still blocked in Receive, through its
                // exception path.
                Stop();
            }
            // Returns the instance's own list, which is replaced at the start of each call, so a
            // reused instance does not keep earlier replies.
            return _responses;
        }

        /// <summary>
        /// 发送消息（同步）
        /// </summary>
        /// <param name="multiMsgs">是否收集多条消息</param>
        public List<ShortUDPServiceComResponse> SendSync(String msg, Boolean multiMsgs)
        {
            // These overloads store the option and callback on the instance, so later plain
            // SendSync calls keep using them.
            _multiMsgs = multiMsgs;
            return SendSync(msg);
        }

        /// <summary>
        /// 发送消息（同步）
        /// </summary>
        /// <param name="stopReceiveMsg">停止收取消息的回调函数</param>
        public List<ShortUDPServiceComResponse> SendSync(String msg, ShortUDPServiceStopReceiveMsg stopReceiveMsg)
        {
            _stopReceiveMsgEvent = stopReceiveMsg;
            return SendSync(msg);
        }

        /// <summary>
        /// 发送消息（同步）
        /// </summary>
        /// <param name="multiMsgs">是否收集多条消息</param>
        /// <param name="stopReceiveMsg">停止收取消息的回调函数</param>
        public List<ShortUDPServiceComResponse> SendSync(String msg, Boolean multiMsgs, ShortUDPServiceStopReceiveMsg stopReceiveMsg)
        {
            _multiMsgs = multiMsgs;
            _stopReceiveMsgEvent = stopReceiveMsg;
            return SendSync(msg);
        }

        /// <summary>
        /// 停止UDP服务
        /// </summary>
        private void Stop()
        {
            if (!_isStart)
            {
                return;
            }
            try
            {
                _isStart = false;
                if (_client != null)
                    _client.Close();
                Logger.Info(string.Format("[{0}:{1}]UDP服务已经停止。", _localIp, _localPort));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[{0}:{1}]UDP服务停止时出现错误：", _localIp, _localPort), ex);
            }
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
