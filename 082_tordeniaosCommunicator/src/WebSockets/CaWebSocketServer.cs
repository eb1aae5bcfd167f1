/*
 * Runs one shared SuperWebSocket server that accepts client connections and turns each connect,
 * text message and close into a CaWebSocketMessage. It can send text to every client or to the
 * clients with a given client ID. GetServer creates the single instance on its first call. Open
 * must run before any SendMessage, because it creates _webSocket, wires the session handlers and
 * starts listening. A received message goes to every registered processor and then to
 * NewMessageReceived. A client's ID is the last segment of its connection path, and Close closes
 * every session before it stops the server.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using SuperWebSocket;
using SuperSocket.SocketBase.Config;
using SuperSocket.SocketEngine;
using SuperSocket.SocketBase;

namespace tordenia.os.Communicator.WebSockets
{
    // WebSocket服务器(单例模式)
    public class CaWebSocketServer : CaWebSocketServerBase, IDisposable
    {
        /// <summary>
        /// The single instance handed out by GetServer; the private constructor means no other
        /// instance can be created.
        /// </summary>
        private static CaWebSocketServer _server = null;

        private WebSocketServer _webSocket;

        /// <summary>
        /// Set only after Start succeeds; while it is false Close does nothing, so a second Close,
        /// or a Close after a failed Open, is skipped.
        /// </summary>
        private bool _isRunning = false;

        public event System.Action<CaWebSocketMessage> NewMessageReceived;
        public event System.Action<CaWebSocketMessage> NewSessionConnected;
        public event System.Action<CaWebSocketMessage> SessionClosed;

        private CaWebSocketServer()
        {

        }

        /// <summary>
        /// 获得一个CaWebSocketServer实例
        /// </summary>
        /// <returns></returns>
        public static CaWebSocketServer GetServer()
        {
            if (_server == null)
            {
                _server = new CaWebSocketServer();
            }
            return _server;
        }

        /// <summary>
        /// Returns the result of Start, or false if anything throws. A failed Setup is only logged:
        /// the handlers are still attached and Start is still tried. Without a certificate, the
        /// factory stays null and the security and certificate settings are left unset.
        /// </summary>
        public override bool Open(int port, string serverName, bool isUseCertificate = false, string certificateFilePath = "",
            string certificatePassword = "", string serverSecurity = "ssl")
        {
            bool isSuccess = false;
            try
            {
                _webSocket = new WebSocketServer();

                // Allows up to 5000 connections with 65536-byte send and receive buffers, keeps
                // idle sessions open, and sends asynchronously because SyncSend is false.
                SuperSocket.SocketBase.Config.ServerConfig config = new SuperSocket.SocketBase.Config.ServerConfig
                {
                    Name = serverName,
                    MaxConnectionNumber = 5000,
                    Mode = SocketMode.Tcp,
                    Port = port,
                    ClearIdleSession = false,
                    ClearIdleSessionInterval = 120,
                    ListenBacklog = 10,
                    ReceiveBufferSize = 1024 * 64,
                    SendBufferSize = 1024 * 64,
                    KeepAliveInterval = 1,
                    KeepAliveTime = 60,
                    SyncSend = false
                };

                SocketServerFactory factory = null;
                if (isUseCertificate)
                {
                    config.Security = serverSecurity;
                    config.Certificate = new CertificateConfig
                    {
                        FilePath = certificateFilePath,
                        Password = certificatePassword,
                    };
                    factory = new SocketServerFactory();
                }

                isSuccess = _webSocket.Setup(new RootConfig{ }, config, factory);
                if (isSuccess)
                    Logger.GetRoot().Info("WebSocketServer setup successfully.");
                else
                    Logger.GetRoot().Error(string.Format("WebSocketServer failed to setup: {0},{1},{2}", serverName, port, certificateFilePath));

                _webSocket.NewSessionConnected += OnNewSessionConnected;
                _webSocket.NewMessageReceived += OnNewMessageReceived;
                _webSocket.SessionClosed += OnSessionClosed;

                isSuccess = _webSocket.Start();

                if (isSuccess)
                {
                    Logger.GetRoot().Info("WebSocketServer start successfully...");
                    // Only the first listener's port is logged.
                    Logger.GetRoot().Info("WebSocketServer listen at " + _webSocket.Listeners[0].EndPoint.Port.ToString());
                    _isRunning = true;
                }
                else
                {
                    Logger.GetRoot().Error("WebSocketServer failed to start!");
                }
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error(string.Format("泊云WebSocket服务启动时出现错误: {0},{1},{2}", serverName, port, certificateFilePath), err);
            }
            return isSuccess;
        }

        /// <summary>
        /// A text exactly equal to IsHere** is tagged HealthCheck, and any other text is tagged
        /// Message. Processors run in list order before the event fires. If one throws, the later
        /// ones and the event are skipped and the error is logged.
        /// </summary>
        private void OnNewMessageReceived(WebSocketSession session, string value)
        {
            try
            {
                CaWebSocketMessage wsMessage = null;
                Logger.GetRoot().Info("Receive:" + value.ToString() + " ClientIP:" + session.RemoteEndPoint);
                if (value.ToString().Equals("IsHere**"))
                {
                    wsMessage = ConvertToCaWebSocketMessage(session, CaWebSocketMessageType.HealthCheck, value);
                }
                else
                {
                    wsMessage = ConvertToCaWebSocketMessage(session, CaWebSocketMessageType.Message, value);
                }
                foreach (ICaWebSocketProcessor webSocketProcessor in Processors)
                {
                    webSocketProcessor.Process(wsMessage);
                }

                if (NewMessageReceived != null)
                    NewMessageReceived(wsMessage);
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("处理新消息时出现错误：", err);
            }
        }

        /// <summary>
        /// Connect and close messages have a null Value; only the session details are filled in.
        /// </summary>
        private void OnNewSessionConnected(WebSocketSession session)
        {
            try
            {
                CaWebSocketMessage wsMessage = ConvertToCaWebSocketMessage(session, CaWebSocketMessageType.NewConnection);
                string msg = string.Format("New Session Connected:{0}, Path:{1}, Host:{2}, IP:{3}"
                    , session.SessionID, session.Path, session.Host, session.RemoteEndPoint);
                Logger.GetRoot().Info(msg);
                if (NewSessionConnected != null)
                    NewSessionConnected(wsMessage);
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("处理新连接时出现错误：", err);
            }
        }

        private void OnSessionClosed(WebSocketSession session, CloseReason value)
        {
            try
            {
                CaWebSocketMessage wsMessage = ConvertToCaWebSocketMessage(session, CaWebSocketMessageType.ConnectionClosed);
                string msg = string.Format("Session Close:{0}, Path:{1}, IP:{2}", value.ToString()
                        , session.Path, session.RemoteEndPoint);
                Logger.GetRoot().Info(msg);
                if (SessionClosed != null)
                    SessionClosed(wsMessage);
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("处理客户端连接关闭时出现错误：", err);
            }
        }

        /// <summary>
        /// Disposing just calls Close, so it does nothing when the server is not running.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// The running flag is cleared first, so any later Close returns at once. Then the base
        /// class closes, every session is closed, and the server is stopped, with any exception
        /// from Stop swallowed.
        /// </summary>
        public override void Close()
        {
            if (!_isRunning) return;
            _isRunning = false;
            base.Close();
            foreach (WebSocketSession session in _webSocket.GetAllSessions())
            {
                session.Close();
            }

            try
            {
                _webSocket.Stop();
            }
            catch
            {

            }
        }

        private void SendMessage(WebSocketSession session, string message)
        {
            // Sending to a missing or disconnected session throws; a broadcast logs it and goes
            // on with the next session.
            if (session != null && session.Connected)
            {
                session.Send(message);
            }
            else
            {
                throw new Exception("客户端不在线或连接已断开");
            }
        }

        public override void SendMessage(string message)
        {
            // A disconnected session is logged and skipped, so sessions after it still get the
            // message.
            foreach(WebSocketSession session in _webSocket.GetAllSessions())
            {
                try
                {
                    SendMessage(session, message);
                }
                catch (Exception err)
                {
                    Logger.GetRoot().Error("广播消息时出现错误：", err);
                }
            }
        }

        /// <summary>
        /// Unlike the broadcast, this passes the exception for a disconnected session straight to
        /// the caller, and sessions later in the list receive nothing. If no session matches,
        /// nothing is sent and no error occurs.
        /// </summary>
        public override void SendMessage(string clientId, string message)
        {
            IEnumerable<WebSocketSession> sessions = GetSessions(clientId);
            foreach (WebSocketSession session in sessions)
                SendMessage(session, message);
        }

        /// <summary>
        /// Filters the current sessions by the client ID worked out from each session's path.
        /// </summary>
        private IEnumerable<WebSocketSession> GetSessions(string clientId)
        {
            return _webSocket.GetSessions(session => GetClientID(session) == clientId);
        }

        /// <summary>
        /// Example: the path /parking/abc gives abc. A path ending in / gives an empty string, as
        /// does an empty or null path, so a clientId of "" matches all such sessions.
        /// </summary>
        private string GetClientID(WebSocketSession session)
        {
            if (string.IsNullOrEmpty(session.Path)) return string.Empty;

            string clientId = null;
            string[] splits = session.Path.Split('/');
            if (splits.Length > 0)
            {
                clientId = splits[splits.Length - 1];
            }
            return clientId;
        }

        /// <summary>
        /// Copies the session's host, path, session ID, remote end point and client ID into a new
        /// message, together with the given type and text.
        /// </summary>
        private CaWebSocketMessage ConvertToCaWebSocketMessage(WebSocketSession session, CaWebSocketMessageType messageType, string message)
        {
            return new CaWebSocketMessage
            {
                MessageType = messageType,
                Value = message,
                Host = session.Host,
                Path = session.Path,
                SessionID = session.SessionID,
                RemoteEndPoint = session.RemoteEndPoint,
                ClientID = GetClientID(session)
            };
        }

        private CaWebSocketMessage ConvertToCaWebSocketMessage(WebSocketSession session, CaWebSocketMessageType messageType)
        {
            return ConvertToCaWebSocketMessage(session, messageType, null);
        }
    }
}
