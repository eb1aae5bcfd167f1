/*
 * Event-argument types carry the data for connection lifecycle events (opening, opened, closing,
 * closed), for received and sent package lists, and for response waits and timeouts. Each type is
 * filled in by its constructors, and most of its properties have private setters; the received
 * args' TextMessage and Tag stay settable afterwards. ConnectionStatus pairs an integer state code
 * with a language flag. Its ToString turns that code into Chinese or English text, so a handler
 * can show or log the state carried by the lifecycle args.
 */
using System;
using System.Collections.Generic;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Communicate
{
    public class ConnectionOpeningEventArgs : EventArgs
    {
        /// <summary>
        /// Stays null when only the status constructor is used.
        /// </summary>
        public List<Package> Packages { get; private set; }

        public ConnectionStatus Status { get; private set; }
        /// <summary>
        /// Stays 0 unless a retry number is passed to the longer constructor, whose default is also
        /// 0.
        /// </summary>
        public int RetryNumber { get; private set; }

        public ConnectionOpeningEventArgs(ConnectionStatus status)
        {
            this.Status = status;
        }

        /// <summary>
        /// Chains to the status-only constructor and then sets Status again to the same value, so
        /// both constructors leave Status equal to the argument. A null packages list leaves
        /// Packages null.
        /// </summary>
        public ConnectionOpeningEventArgs(List<Package> packages, ConnectionStatus status, int retryNumber = 0)
            : this(status)
        {
            this.Packages = packages;
            this.Status = status;
            this.RetryNumber = retryNumber;
        }
    }

    /// <summary>
    /// Same shape and constructor chaining as ConnectionOpeningEventArgs, for the opened stage.
    /// </summary>
    public class ConnectionOpenedEventArgs : EventArgs
    {
        public List<Package> Packages { get; private set; }
        public ConnectionStatus Status { get; private set; }
        public int RetryNumber { get; private set; }

        public ConnectionOpenedEventArgs(ConnectionStatus status)
        {
            this.Status = status;
        }

        public ConnectionOpenedEventArgs(List<Package> packages, ConnectionStatus status, int retryNumber = 0)
            : this(status)
        {
            this.Packages = packages;
            this.Status = status;
            this.RetryNumber = retryNumber;
        }
    }

    /// <summary>
    /// Same shape and constructor chaining as ConnectionOpeningEventArgs, for the closing stage.
    /// </summary>
    public class ConnectionClosingEventArgs : EventArgs
    {
        public List<Package> Packages { get; private set; }
        public ConnectionStatus Status { get; private set; }
        public int RetryNumber { get; private set; }

        public ConnectionClosingEventArgs(ConnectionStatus status)
        {
            this.Status = status;
        }

        public ConnectionClosingEventArgs(List<Package> packages, ConnectionStatus status, int retryNumber = 0)
            : this(status)
        {
            this.Packages = packages;
            this.Status = status;
            this.RetryNumber = retryNumber;
        }
    }

    /// <summary>
    /// Same shape and constructor chaining as ConnectionOpeningEventArgs, for the closed stage.
    /// </summary>
    public class ConnectionClosedEventArgs : EventArgs
    {
        public List<Package> Packages { get; private set; }
        public ConnectionStatus Status { get; private set; }
        public int RetryNumber { get; private set; }

        public ConnectionClosedEventArgs(ConnectionStatus status)
        {
            this.Status = status;
        }

        public ConnectionClosedEventArgs(List<Package> packages, ConnectionStatus status, int retryNumber = 0)
            : this(status)
        {
            this.Packages = packages;
            this.Status = status;
            this.RetryNumber = retryNumber;
        }
    }

    /// <summary>
    /// Has four construction paths: status only, status with packages, status with text, or status
    /// with text and an arbitrary Tag. Properties the chosen constructor does not set stay null.
    /// </summary>
    public class ConnectionReceivedEventArgs : EventArgs
    {
        public List<Package> Packages { get; private set; }

        public RecievedStatus RecievedStatus { get; private set; }

        /// <summary>
        /// Has a public setter, unlike Packages and the status, so a handler can replace the text
        /// after construction.
        /// </summary>
        public string TextMessage { get; set; }

        public object Tag { get; set; }

        public ConnectionReceivedEventArgs(RecievedStatus recievedStatus)
        {
            this.RecievedStatus = recievedStatus;
        }

        public ConnectionReceivedEventArgs(List<Package> packages, RecievedStatus recievedStatus)
            : this(recievedStatus)
        {
            this.Packages = packages;
        }

        public ConnectionReceivedEventArgs(string textMessage, RecievedStatus recievedStatus)
            : this(recievedStatus)
        {
            this.TextMessage = textMessage;
        }

        /// <summary>
        /// Chains through the text constructor, which chains to the status constructor, so
        /// RecievedStatus, TextMessage and Tag are set in that order.
        /// </summary>
        public ConnectionReceivedEventArgs(string textMessage, object tag, RecievedStatus recievedStatus)
            : this(textMessage, recievedStatus)
        {
            this.Tag = tag;
        }
    }

    public class ConnectionSendedEventArgs : EventArgs
    {
        public List<Package> Packages { get; private set; }
        public SendStatus SendStatus { get; private set; }
        public int RetryNumber { get; private set; }

        /// <summary>
        /// This is the only constructor, so the caller always supplies Packages and SendStatus.
        /// RetryNumber defaults to 0.
        /// </summary>
        public ConnectionSendedEventArgs(List<Package> packages, SendStatus sendStatus, int retryNumber = 0)
        {
            this.Packages = packages;
            this.SendStatus = sendStatus;
            this.RetryNumber = retryNumber;
        }
    }

    /// <summary>
    /// Holds the single package whose wait for a response ran out.
    /// </summary>
    public class ConnectionResponseTimeoutedEventArgs : EventArgs
    {
        public Package Package { get; private set; }

        public ConnectionResponseTimeoutedEventArgs(Package package)
        {
            this.Package = package;
        }
    }

    /// <summary>
    /// Holds the request package while its response is being produced.
    /// </summary>
    public class ConnectionResponsingEventArgs : EventArgs
    {
        public Package RequestPackage { get; private set; }

        public ConnectionResponsingEventArgs(Package requestPackage)
        {
            this.RequestPackage = requestPackage;
        }
    }

    /// <summary>
    /// Pairs the request package with whether its response was OK.
    /// </summary>
    public class ConnectionResponsedEventArgs : EventArgs
    {
        public Package RequestPackage { get; private set; }
        public bool ResponseOK { get; private set; }

        public ConnectionResponsedEventArgs(Package requestPackage, bool responseOK)
        {
            this.RequestPackage = requestPackage;
            this.ResponseOK = responseOK;
        }
    }

    /// <summary>
    /// Wraps an integer state code and renders it as Chinese text, or as English when useEn is set.
    /// </summary>
    public class ConnectionStatus
    {
        private const String OK = "连接成功";
        private const String OK_1 = "Connected";

        private const String ERROR1 = "连接错误";
        private const String ERROR1_1 = "Connect Failed";

        private const String ERROR2 = "无法连接到远程主机";
        private const String ERROR2_1 = "Can not connect to remote host";

        private const String ERROR3 = "无法绑定本地端口";
        private const String ERROR3_1 = "Can not bind to local port";

        private const String UNKNOWN = "未知状态";
        private const String UNKNOWN_1 = "unknow status";

        /// <summary>
        /// Any int is accepted. A code that has no case in ToString falls back to the
        /// unknown-status text.
        /// </summary>
        private int _status;

        /// <summary>
        /// 是否使用英文
        /// </summary>
        private bool _useEn;

        /// <summary>
        /// ToString recognises these codes: 0 connected, -1 connect failed, 10 connecting, 11
        /// closing, 12 closed and 13 response timeout. It also recognises -2 and -3, which have no
        /// named constants.
        /// </summary>
        public const int Connecting = 10;
        public const int Connected = 0;
        public const int Closing = 11;
        public const int Close = 12;
        public const int ResponseTimeout = 13;

        public const int ConnectFailed = -1;

        // names the connections use for the same states
        public const int Success = Connected;
        /// <summary>
        /// These aliases share values with Connected, Connecting and Close, so a switch on the
        /// value cannot tell Open, Free and Success apart. ToString reports all three as connected.
        /// </summary>
        public const int Open = Connected;
        public const int Free = Connected;
        public const int Opening = Connecting;
        public const int Closed = Close;

        /// <summary>
        /// useEn defaults to false, so Chinese text is produced unless English is requested.
        /// </summary>
        public ConnectionStatus(int status, bool useEn = false)
        {
            _status = status;
            _useEn = useEn;
        }

        /// <summary>
        /// Example: new ConnectionStatus(-2, true).ToString() returns "Can not connect to remote
        /// host", while new ConnectionStatus(99, true).ToString() returns "unknow status".
        /// </summary>
        public override string ToString()
        {
            String result = String.Empty;

            switch (_status)
            {
                case ConnectionStatus.Connected:
                    result = _useEn ? OK_1 : OK;
                    break;
                case ConnectionStatus.ConnectFailed:
                    result = _useEn ? ERROR1_1 : ERROR1;
                    break;
                // -2 and -3 are matched as literals because no named constants exist for them.
                case -2:
                    result = _useEn ? ERROR2_1 : ERROR2;
                    break;
                case -3:
                    result = _useEn ? ERROR3_1 : ERROR3;
                    break;
                case ConnectionStatus.Connecting:
                    result = _useEn ? "Connecting" : "正在连接中";
                    break;
                case ConnectionStatus.Closing:
                    result = _useEn ? "Closing" : "关闭中";
                    break;
                case ConnectionStatus.Close:
                    result = _useEn ? "Closed" : "已关闭";
                    break;
                case ConnectionStatus.ResponseTimeout:
                    result = _useEn ? "Response timeout" : "应答超时";
                    break;

                default:
                    result = _useEn ? UNKNOWN_1 : UNKNOWN;
                    break;
            }

            return result;
        }
    }
}
