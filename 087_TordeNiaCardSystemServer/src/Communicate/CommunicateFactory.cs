/*
 * Builds and caches the communicators the server uses to reach its host, choosing the class from
 * Server.Type and reading connection settings from appSettings. Four process-wide slots hold one
 * general communicator and one each for the local Couns, SK and ZS variants. Each Create method
 * fills its slot once under a double-checked lock, then returns that same object whatever later
 * calls pass. Init and the InitLocal methods close and clear slots so the next Create builds anew,
 * and CloseCommunicate clears all four. The New methods return a fresh, uncached communicator on
 * every call.
 */
using TordeNia.CardSystem.Server.Communicate.Couns;
using TordeNia.CardSystem.Server.Communicate.SK;
using TordeNia.CardSystem.Server.Communicate.ZS;
using TordeNia.Common.Log;
using System;
using System.Configuration;

namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 通讯器工厂类
    /// </summary>
    public class CommunicateFactory
    {
        /// <summary>
        /// One lock per slot, so building one communicator does not block the creation of the
        /// others.
        /// </summary>
        private static readonly object _lockComm = new object();
        private static readonly object _lockLocalCounsComm = new object();
        private static readonly object _lockLocalSKComm = new object();
        private static readonly object _lockLocalZSComm = new object();

        private static ICommunicate _comm;
        private static ICommunicate _localCounsComm;
        private static ICommunicate _localSKComm;
        private static ICommunicate _localZSComm;

        /// <summary>
        /// -1 means not yet resolved. ServerType loads the value on first read, and Init(-1) makes
        /// it load again.
        /// </summary>
        private static int _serverType = -1;
        private static object _lockServerType = new object();
        public static int ServerType
        {
            get
            {
                // The inner test returns a value another thread stored while this one waited for
                // the lock. A missing, unparsable or negative Server.Type becomes 0, which selects
                // DefaultCommunicate.
                if (_serverType == -1)
                {
                    lock (_lockServerType)
                    {
                        if (_serverType > -1)
                        {
                            return _serverType;
                        }

                        string gateType = ConfigurationManager.AppSettings["Server.Type"];
                        if (!string.IsNullOrEmpty(gateType))
                        {
                            try
                            {
                                _serverType = int.Parse(gateType);
                            }
                            catch (Exception) { }
                        }

                        if (_serverType < 0)
                        {
                            _serverType = 0;
                        }
                    }
                }

                return _serverType;
            }
        }

        public static int ServerTimeout
        {
            get
            {
                // Read anew on every access, never cached. A missing or unparsable value gives
                // 2000.
                string gateType = ConfigurationManager.AppSettings["Server.Timeout"];
                if (!string.IsNullOrEmpty(gateType))
                {
                    try
                    {
                        return int.Parse(gateType);
                    }
                    catch (Exception) { }
                }

                return 2000;
            }
        }

        public static string ServerIP
        {
            get { return ConfigurationManager.AppSettings["ServerIP"]; }
        }

        public static ushort BSServerPort
        {
            get
            {
                // TryParse leaves 0 for a missing, malformed or out-of-range value, and 0 is then
                // replaced by 4660. MqttPort and ShortUdpPort follow the same pattern with 1883
                // and 8001.
                ushort port = 0;
                string serverPort = ConfigurationManager.AppSettings["BSServerPort"];
                ushort.TryParse(serverPort, out port);
                if (port <= 0)
                    port = 4660;

                return port;
            }
        }

        /// <summary>
        /// mqtt官网端口
        /// </summary>
        public static ushort MqttPort
        {
            get
            {
                ushort port = 0;
                string serverPort = ConfigurationManager.AppSettings["server.mqtt.Port"];
                ushort.TryParse(serverPort, out port);
                if (port <= 0)
                    port = 1883;

                return port;
            }
        }

        /// <summary>
        /// mqtt官网登录用户名
        /// </summary>
        public static string MqttUserName
        {
            get
            {
                return ConfigurationManager.AppSettings["server.mqtt.UserName"];
            }
        }

        /// <summary>
        /// mqtt官网登录密码
        /// </summary>
        public static string MqttPassword
        {
            get
            {
                return ConfigurationManager.AppSettings["server.mqtt.Password"];
            }
        }

        /// <summary>
        /// mqtt客户端ID
        /// </summary>
        public static string MqttClientID
        {
            get
            {
                return ConfigurationManager.AppSettings["server.mqtt.ClientID"];
            }
        }

        /// <summary>
        /// 自驾盒子mqtt客户端ID
        /// </summary>
        public static string ZSMqttClientID
        {
            get
            {
                // Appends ZS to MqttClientID, so gate1 becomes gate1ZS and the ZS client connects
                // under its own ID. A missing ClientID gives just ZS.
                return MqttClientID + "ZS";
            }
        }

        /// <summary>
        /// udp发送端口
        /// </summary>
        public static ushort ShortUdpPort
        {
            get
            {
                ushort port = 0;
                string serverPort = ConfigurationManager.AppSettings["server.udp.short.Port"];
                ushort.TryParse(serverPort, out port);
                if (port <= 0)
                    port = 8001;

                return port;
            }
        }

        /// <summary>
        /// udp短连接发送广播地址
        /// </summary>
        public static string ShortUdpBroadcastAddress
        {
            get
            {
                string address = ConfigurationManager.AppSettings["server.udp.short.BroadcastAddress"];
                // An empty or missing setting falls back to the all-ones broadcast address.
                if (string.IsNullOrEmpty(address))
                    address = "255.255.255.255";

                return address;
            }
        }

        private static string _localIp = null;
        public static string LocalIP
        {
            get
            {
                // Resolved once and cached. The LocalIP setting wins; otherwise HttpHelper
                // supplies the local host address.
                if (_localIp == null)
                {
                    _localIp = ConfigurationManager.AppSettings["LocalIP"];
                    if (string.IsNullOrEmpty(_localIp))
                    {
                        _localIp = Common.HttpHelper.GetLocalHostAddress();
                    }
                }

                return _localIp;
            }
        }

        /// <summary>
        /// 使用默认服务器类型初始化
        /// </summary>
        public static void Init()
        {
            Init(-1);
        }

        /// <summary>
        /// 使用指定的服务器类型初始化
        /// </summary>
        /// <param name="serverType"></param>
        public static void Init(int serverType)
        {
            // Stores the type directly, so the config lookup happens only when -1 is passed. The
            // general communicator is closed and cleared so the next Create builds one of the new
            // type, and the three local slots are reset too.
            _serverType = serverType;
            try
            {
                if (_comm != null)
                {
                    _comm.Close();
                    _comm = null;
                }
            }
            catch (Exception) { }

            InitLocalCouns();
            InitLocalSK();
            InitLocalZS();
        }

        public static void InitLocalCouns()
        {
            // Close errors are swallowed here. InitLocalSK and InitLocalZS have no such catch, so
            // an exception from Close reaches their caller.
            try
            {
                if (_localCounsComm != null)
                {
                    _localCounsComm.Close();
                    _localCounsComm = null;
                }
            }
            catch (Exception) { }
        }

        public static void InitLocalSK()
        {
            if (_localSKComm != null)
            {
                _localSKComm.Close();
                _localSKComm = null;
            }
        }

        public static void InitLocalZS()
        {
            if (_localZSComm != null)
            {
                _localZSComm.Close();
                _localZSComm = null;
            }
        }

        public static ICommunicate NewCommunicate(string ip, ushort port, ushort localPort)
        {
            ICommunicate comm = null;
            // ServerType 1 picks CounsLocalCommunicate, 2 picks CounsCommunicate, and any other
            // value picks DefaultCommunicate; only the default class receives localPort.
            if (ServerType == 1)
            {
                comm = new CounsLocalCommunicate(ip, port);
            }
            else if (ServerType == 2)
            {
                comm = new CounsCommunicate(ip, port);
            }
            else
            {
                comm = new DefaultCommunicate(ip, port, localPort);
            }

            return comm;
        }

        public static ICommunicate NewCommunicate(string ip, ushort port, ushort localPort, int timeout)
        {
            return NewCommunicate(ip, port, localPort, timeout, null);
        }

        public static ICommunicate NewCommunicate(string ip, ushort port, ushort localPort, int timeout, ILogPackage log)
        {
            ICommunicate comm = null;
            if (ServerType == 1)
            {
                comm = new CounsLocalCommunicate(ip, port, timeout);
            }
            else if (ServerType == 2)
            {
                comm = new CounsCommunicate(ip, port, timeout);
            }
            else
            {
                comm = new DefaultCommunicate(ip, port, localPort, timeout);
            }

            // Unlike the three-argument overload, this one always sets Logger, and it passes null
            // through when no logger is given.
            comm.Logger = log;
            return comm;
        }

        public static ICommunicate NewLocalCounsCommunicate(string ip, ushort port, int timeout, ILogPackage log)
        {
            ICommunicate comm = new CounsLocalCommunicate(ip, port, timeout);
            comm.Logger = log;
            return comm;
        }

        public static ICommunicate NewLocalSKCommunicate(string ip, ushort port, string userName, string password, string clientId, int timeout, ILogPackage log)
        {
            ICommunicate comm = new SKMqttClientCommunicate(ip, port, userName, password, clientId, timeout);
            comm.Logger = log;
            return comm;
        }

        public static ICommunicate NewLocalZSCommunicate(string ip, ushort port, string userName, string password, string clientId, int timeout, ILogPackage log)
        {
            ICommunicate comm = new ZSMqttClientCommunicate(ip, port, userName, password, clientId, timeout);
            comm.Logger = log;
            return comm;
        }

        /// <summary>
        /// 创建一个数据访问通讯器
        /// 根据 ServerType 来决定生成通讯器的类型
        /// </summary>
        /// <param name="ip">远程IP地址的字符串形式</param>
        /// <param name="port">远程终结点上的端口号的字符串形式</param>
        public static ICommunicate Create(string ip, ushort port, ushort localPort)
        {
            // The first caller's ip, port and localPort decide the cached communicator. Later
            // calls get the same instance whatever they pass.
            if (_comm == null)
            {
                lock (_lockComm)
                {
                    if (_comm == null)
                        _comm = NewCommunicate(ip, port, localPort);
                }
            }

            return _comm;
        }

        /// <summary>
        /// 创建一个数据访问通讯器
        /// 根据 ServerType 来决定生成通讯器的类型
        /// </summary>
        /// <param name="ip">远程IP地址的字符串形式</param>
        /// <param name="port">远程终结点上的端口号的字符串形式</param>
        /// <param name="log">日志输出接口</param>
        public static ICommunicate Create(string ip, ushort port, ushort localPort, ILogPackage log)
        {
            // The logger is attached only when this call creates the communicator; an existing
            // instance keeps its Logger.
            if (_comm == null)
            {
                lock (_lockComm)
                {
                    if (_comm == null)
                    {
                        _comm = NewCommunicate(ip, port, localPort);
                        _comm.Logger = log;
                    }
                }
            }

            return _comm;
        }

        /// <summary>
        /// 创建一个数据访问通讯器
        /// 根据 ServerType 来决定生成通讯器的类型
        /// </summary>
        /// <param name="ip">远程IP地址的字符串形式</param>
        /// <param name="port">远程终结点上的端口号的字符串形式</param>
        /// <param name="log">日志输出接口</param>
        public static ICommunicate Create(string ip, ushort port, ushort localPort, int timeout, ILogPackage log)
        {
            if (_comm == null)
            {
                lock (_lockComm)
                {
                    if (_comm == null)
                    {
                        _comm = NewCommunicate(ip, port, localPort, timeout, log);
                    }
                }
            }

            return _comm;
        }

        public static ICommunicate Create()
        {
            // Reads ServerIP, ServerPort and LocalPort from appSettings. TryParse yields 0 for any
            // port setting that is missing or invalid.
            string ip = ConfigurationManager.AppSettings["ServerIP"];
            string port = ConfigurationManager.AppSettings["ServerPort"];
            string localPort = ConfigurationManager.AppSettings["LocalPort"];
            ILogPackage log = CreateLogger();

            ushort u_port = 0;
            ushort u_localPort = 258;
            ushort.TryParse(port, out u_port);
            ushort.TryParse(localPort, out u_localPort);
            return CommunicateFactory.Create(ip, u_port, u_localPort, CommunicateFactory.ServerTimeout, log);
        }

        public static ICommunicate CreateLocalCouns(string ip, ushort port, int timeout, ILogPackage log)
        {
            if (_localCounsComm == null)
            {
                lock (_lockLocalCounsComm)
                {
                    if (_localCounsComm == null)
                    {
                        _localCounsComm = NewLocalCounsCommunicate(ip, port, timeout, log);
                    }
                }
            }

            return _localCounsComm;
        }

        public static ICommunicate CreateLocalCouns()
        {
            string ip = ConfigurationManager.AppSettings["ServerIP"];
            ILogPackage log = CreateLogger();

            // Uses BSServerPort rather than ServerPort, along with the shared ServerTimeout and
            // the logger built from config.
            return CreateLocalCouns(ip, CommunicateFactory.BSServerPort, CommunicateFactory.ServerTimeout, log);
        }

        public static ICommunicate CreateLocalSK(string ip, ushort port, string userName, string password, string clientId, int timeout, ILogPackage log)
        {
            if (_localSKComm == null)
            {
                lock (_lockLocalSKComm)
                {
                    if (_localSKComm == null)
                    {
                        _localSKComm = NewLocalSKCommunicate(ip, port, userName, password, clientId, timeout, log);
                    }
                }
            }

            return _localSKComm;
        }

        public static ICommunicate CreateLocalSK()
        {
            ILogPackage log = CreateLogger();

            // Built from the server.mqtt settings. CreateLocalZS uses the same settings except for
            // the client ID with the ZS suffix.
            return CreateLocalSK(CommunicateFactory.ServerIP, CommunicateFactory.MqttPort, CommunicateFactory.MqttUserName, CommunicateFactory.MqttPassword, CommunicateFactory.MqttClientID, CommunicateFactory.ServerTimeout, log);
        }

        public static ICommunicate CreateLocalZS(string ip, ushort port, string userName, string password, string clientId, int timeout, ILogPackage log)
        {
            if (_localZSComm == null)
            {
                lock (_lockLocalZSComm)
                {
                    if (_localZSComm == null)
                    {
                        _localZSComm = NewLocalZSCommunicate(ip, port, userName, password, clientId, timeout, log);
                    }
                }
            }

            return _localZSComm;
        }

        public static ICommunicate CreateLocalZS()
        {
            ILogPackage log = CreateLogger();

            return CreateLocalZS(CommunicateFactory.ServerIP, CommunicateFactory.MqttPort, CommunicateFactory.MqttUserName, CommunicateFactory.MqttPassword, CommunicateFactory.ZSMqttClientID, CommunicateFactory.ServerTimeout, log);
        }

        private static ILogPackage CreateLogger()
        {
            // Instantiates the type named in the logPackage section, passing setting.Args to its
            // constructor. Returns null when the section is absent or disabled, names no type, the
            // type is not found, or the instance is not an ILogPackage.
            LogPackageSection setting = ConfigurationManager.GetSection("logPackage") as LogPackageSection;
            if (setting != null && setting.Enable && !string.IsNullOrWhiteSpace(setting.Type))
            {
                Type type = Type.GetType(setting.Type);
                if (type != null)
                    return Activator.CreateInstance(type, setting.Args) as ILogPackage;
            }

            return null;
        }

        /// <summary>
        /// Clears all four slots, but only the close of the general communicator is wrapped in a
        /// catch.
        /// </summary>
        public static void CloseCommunicate()
        {
            try
            {
                if (_comm != null)
                {
                    _comm.Close();
                    _comm = null;
                }
            }
            catch (Exception) { }
            InitLocalZS();
            if (_localSKComm != null)
            {
                _localSKComm.Close();
                _localSKComm = null;
            }
            if (_localCounsComm != null)
            {
                _localCounsComm.Close();
                _localCounsComm = null;
            }
        }
    }
}
