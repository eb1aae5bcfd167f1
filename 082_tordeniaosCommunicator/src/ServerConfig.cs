/*
 * Loads communicator settings once into static ServerConfig properties, and packet-format settings
 * into a PackageConfig object that holds header, footer and footer-flag settings. The static
 * constructor calls Read, which fetches each value from Config by key, parses it and falls back to
 * a built-in default when parsing fails, so the first use of any ServerConfig member fills every
 * setting. PackageConfig.Read runs last and builds its parts the same way; the package types have
 * private constructors and are created only through their static Read methods.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Communicator.Packages;

namespace tordenia.os.Communicator
{
    /// <summary>
    /// All state is static and filled by Read. ServerWsAdress, PackFlag, HasPackHead, EncodingFlag
    /// and ErrDataCallBack have public setters, so other code can change them after loading; every
    /// other property can be set only inside this class.
    /// </summary>
    public class ServerConfig
    {
        /// <summary>
        /// Guard for Read: once it is true, later Read calls return at once, so values load only
        /// once and later edits to the configuration are not picked up.
        /// </summary>
        private static bool _initialized = false;

        // 服务器IP地址
        private static string _serverIP;

        public static string ServerIP
        {
            get { return _serverIP; }
            private set { _serverIP = value; }
        }

        // 服务器端口
        private static int _serverPort;
        public static int ServerPort
        {
            get { return _serverPort; }
            private set { _serverPort = value; }
        }

        // 服务器Web socket 连接地址
        private static string _serverWsAdress;
        public static string ServerWsAdress
        {
            get { return _serverWsAdress; }
            set { _serverWsAdress = value; }
        }

        // 协议
        private static int _protocol;
        public static int Protocol
        {
            get { return _protocol; }
            private set { _protocol = value; }
        }

        // 本机地址（主键）（登入凭据）
        private static int _fromAddr;
        /// <summary>
        /// Built by Read from Config.SystemID and Config.ParkID; it stays 0 when neither is set or
        /// when parsing fails.
        /// </summary>
        public static int FromAddr
        {
            get { return _fromAddr; }
            private set { _fromAddr = value; }
        }

        // 服务器主地址（主键）
        private static int _toAddr;
        public static int ToAddr
        {
            get { return _toAddr; }
            private set { _toAddr = value; }
        }

        // 需要登入
        private static bool _needLogin;
        public static bool NeedLogin
        {
            get { return _needLogin; }
            private set { _needLogin = value; }
        }

        // 是否有报文（默认有）
        private static bool _hasPackage;
        public static bool HasPackage
        {
            get { return _hasPackage; }
            private set { _hasPackage = value; }
        }

        // 需要心跳检查
        private static bool _needHealthCheck;
        public static bool NeedHealthCheck
        {
            get { return _needHealthCheck; }
            private set { _needHealthCheck = value; }
        }

        // 长连接
        private static bool _longConnect;
        public static bool LongConnect
        {
            get { return _longConnect; }
            private set { _longConnect = value; }
        }

        // 心跳检查间隔（秒）
        private static int _healthCheckInterval;
        public static int HealthCheckInterval
        {
            get { return _healthCheckInterval; }
            private set { _healthCheckInterval = value; }
        }

        // 心跳检查超时时间（秒）
        private static int _healthCheckTimeout;
        public static int HealthCheckTimeout
        {
            get { return _healthCheckTimeout; }
            private set { _healthCheckTimeout = value; }
        }

        // 心跳检查有应答标志
        private static bool _healthHasResponse;
        public static bool HealthHasResponse
        {
            get { return _healthHasResponse; }
            private set { _healthHasResponse = value; }
        }

        // 封包标识
        private static bool _packFlag;
        public static bool PackFlag
        {
            get { return ServerConfig._packFlag; }
            set { ServerConfig._packFlag = value; }
        }

        // 是否有报文头
        private static bool _hasPackHead;
        public static bool HasPackHead
        {
            get { return _hasPackHead; }
            set { _hasPackHead = value; }
        }

        // 编码方式
        private static string _encodingFlag;
        public static string EncodingFlag
        {
            get { return ServerConfig._encodingFlag; }
            set { ServerConfig._encodingFlag = value; }
        }

        // 心跳检查尝试次数
        private static int _healthCheckTryNumber;
        public static int HealthCheckTryNumber
        {
            get { return ServerConfig._healthCheckTryNumber; }
            private set { ServerConfig._healthCheckTryNumber = value; }
        }

        // 最大发送报文数
        private static int _maxUpload;
        public static int MaxUpload
        {
            get { return ServerConfig._maxUpload; }
            private set { ServerConfig._maxUpload = value; }
        }

        // 重新连接(断线，尝试连接主地址)
        private static bool _reconnectOnClosed;
        public static bool ReconnectOnClosed
        {
            get { return _reconnectOnClosed; }
            private set { _reconnectOnClosed = value; }
        }

        // 重新归属(断线，尝试连接主地址)间隔（为了防止并话归属，间隔时间随机）
        private static int _reconnectIntervalOnClosed;
        public static int ReconnectIntervalOnClosed
        {
            get { return _reconnectIntervalOnClosed; }
            private set { _reconnectIntervalOnClosed = value; }
        }

        // 报文设定
        private static PackageConfig _packageConfig;
        /// <summary>
        /// Assigned at the very end of Read, after every other ServerConfig value has been set.
        /// </summary>
        public static PackageConfig PackageConfig
        {
            get { return _packageConfig; }
            private set { _packageConfig = value; }
        }

        // 错误封包回调
        private static bool _errDataCallBack;
        public static bool ErrDataCallBack
        {
            get { return _errDataCallBack; }
            set { _errDataCallBack = value; }
        }

        /// <summary>
        /// Runs once, before the first access to any ServerConfig member. An exception that escapes
        /// Read here, such as one from an invalid header item list, surfaces as a
        /// TypeInitializationException and leaves ServerConfig unusable for the rest of the run.
        /// </summary>
        static ServerConfig()
        {
            _initialized = false;
            Read();
        }

        /// <summary>
        /// 从服务器配置信息
        /// </summary>
        public static void Read()
        {
            if (_initialized)
            {
                return;
            }

            // The flag is set before any value is read, so if a later step throws, another Read
            // call will not retry the load.
            _initialized = true;

            #region 设置服务器IP

            // A null or empty value falls back to the loopback address 127.0.0.1. Any other text
            // is kept as given, with no check that it is a valid address.
            ServerIP = Config.Get("config.server.ip");
            if (String.IsNullOrEmpty(ServerIP))
            {
                ServerIP = "127.0.0.1";
            }

            #endregion


            #region 设置是否有报头

            try
            {
                // Boolean.Parse accepts only 'true' or 'false', in any letter case and with
                // surrounding white space. Text such as '1' or 'yes', an empty string or null
                // throws, and the catch applies the default. The same holds for every
                // Boolean.Parse setting below.
                HasPackHead = Boolean.Parse(Config.Get("config.server.HasPackHead"));
            }
            catch (Exception)
            {
                HasPackHead = true;
            }

            #endregion

            #region 设置服务器端口

            try
            {
                // Int32.Parse throws on null, empty, non-numeric or out-of-range text; each
                // integer setting in Read then takes its catch default, here 9001.
                ServerPort = Int32.Parse(Config.Get("config.server.port"));
            }
            catch (Exception)
            {
                ServerPort = 9001;
            }

            #endregion

            #region 设置服务器web socket地址

            ServerWsAdress = Config.Get("config.server.address");
            if (String.IsNullOrEmpty(ServerWsAdress))
            {
                ServerWsAdress = "ws://" + ServerIP + ":" + ServerPort + "/";
            }

            #endregion

            #region 设置协议版本

            try
            {
                Protocol = Int32.Parse(Config.Get("config.server.protocol"));
            }
            catch (Exception)
            {
                Protocol = 0;
            }

            #endregion


            #region 设置是否需要登入

            try
            {
                NeedLogin = Boolean.Parse(Config.Get("config.server.needLogin"));
            }
            catch (Exception)
            {
                NeedLogin = true;
            }

            #endregion

            #region 设置是否封包

            try
            {
                PackFlag = Boolean.Parse(Config.Get("config.server.Pack"));
            }
            catch (Exception)
            {
                PackFlag = false;
            }

            #endregion

            #region 设置是否返回错误封包

            try
            {
                ErrDataCallBack = Boolean.Parse(Config.Get("config.server.ErrDataCallBack"));
            }
            catch (Exception)
            {
                ErrDataCallBack = false;
            }

            #endregion


            #region 是否有报文（默认有）

            try
            {
                HasPackage = Boolean.Parse(Config.Get("config.server.hasPackage"));
            }
            catch (Exception)
            {
                HasPackage = true;
            }
            #endregion

            #region 是否有心跳报文应答

            try
            {
                HealthHasResponse = Boolean.Parse(Config.Get("config.healthCheck.HasResponse"));
            }
            catch (Exception)
            {
                HealthHasResponse = true;
            }
            #endregion

            #region 计算本机地址

            try
            {
                // There are three cases. When both IDs are present they are combined into one int,
                // when only one is present it is used alone, and when neither is present FromAddr
                // keeps its default of 0.
                if (!string.IsNullOrEmpty(Config.SystemID) &&
                    !string.IsNullOrEmpty(Config.ParkID))
                {
                    byte[] b = new byte[4];
                    // Each ID is parsed as a ushort, so values above 65535, negative numbers or
                    // non-numeric text throw, and the empty catch below then leaves FromAddr
                    // unchanged.
                    byte[] b1 =
                        ExternalBitConverter.GetBytes(ushort.Parse(Config.SystemID));
                    b1.CopyTo(b, 0);
                    byte[] b2 =
                        ExternalBitConverter.GetBytes(ushort.Parse(Config.ParkID));
                    // SystemID fills bytes 0 and 1 and ParkID fills bytes 2 and 3. The byte order
                    // within each pair, and of the final int, is whatever ExternalBitConverter
                    // uses.
                    b2.CopyTo(b, 2);

                    // FromAddr is assigned only after both conversions succeed, so a failure never
                    // leaves a partly built value.
                    FromAddr = ExternalBitConverter.ToInt32(b, 0);
                }
                else if (!string.IsNullOrEmpty(Config.SystemID))
                {
                    // With only one ID present, the full int range is accepted, unlike the ushort
                    // limit in the combined case.
                    FromAddr = int.Parse(Config.SystemID);
                }
                else if (!string.IsNullOrEmpty(Config.ParkID))
                {
                    FromAddr = int.Parse(Config.ParkID);
                }
            }
            catch
            {
            }

            #endregion


            #region 设置服务器主地址（主键）

            try
            {
                // The catch sets no default, so a missing or invalid config.server.id leaves
                // ToAddr at 0.
                ToAddr = Int32.Parse(Config.Get("config.server.id"));
            }
            catch (Exception)
            {
            }

            #endregion

            #region 设置需要心跳检查

            try
            {
                NeedHealthCheck = Boolean.Parse(Config.Get("config.server.needHealthCheck"));
            }
            catch (Exception)
            {
                NeedHealthCheck = true;
            }

            #endregion

            #region 设置长连接

            try
            {
                LongConnect = Boolean.Parse(Config.Get("config.server.longConnect"));
            }
            catch (Exception)
            {
                LongConnect = true;
            }

            #endregion

            #region 设置心跳检查间隔

            try
            {
                // The interval and timeout values are not range-checked: zero or negative numbers
                // parse and are stored as given, and nothing here requires the timeout to be
                // shorter than the interval.
                HealthCheckInterval = Int32.Parse(Config.Get("config.healthCheck.interval"));
            }
            catch (Exception)
            {
                HealthCheckInterval = 60;
            }

            #endregion

            #region 设置心跳检查超时时间

            try
            {
                HealthCheckTimeout = Int32.Parse(Config.Get("config.healthCheck.timeout"));
            }
            catch (Exception)
            {
                HealthCheckTimeout = 5;
            }

            #endregion

            #region 设置心跳检查尝试次数

            try
            {
                HealthCheckTryNumber = Int32.Parse(Config.Get("config.healthCheck.tryNumber"));
            }
            catch (Exception)
            {
                HealthCheckTryNumber = 3;
            }

            #endregion

            #region 设置最大发送报文数

            try
            {
                MaxUpload = Int32.Parse(Config.Get("config.maxUpload"));
            }
            catch (Exception)
            {
                MaxUpload = 10;
            }

            #endregion

            #region 设置重新连接

            try
            {
                ReconnectOnClosed = bool.Parse(Config.Get("config.server.reconnect.on.closed"));
            }
            catch (Exception)
            {
                ReconnectOnClosed = true;
            }

            #endregion

            #region 设置重新连接间隔

            try
            {
                // The number is stored exactly as read, with 180 used when the key is missing or
                // invalid.
                ReconnectIntervalOnClosed = int.Parse(
                    Config.Get("config.server.reconnect.interval.on.closed"));
            }
            catch (Exception)
            {
                ReconnectIntervalOnClosed = 180;
            }

            #endregion

            #region 设定编码方式

            try
            {
                // If Config.Get returns null without throwing, the UTF-8 fallback is applied too.
                EncodingFlag = Config.Get("config.server.Encoding");
                if (EncodingFlag == null)
                {
                    EncodingFlag = "UTF-8";
                }
            }
            catch (Exception)
            {
                EncodingFlag = "UTF-8";
            }

            #endregion


            // Runs last. PackageConfig.Read reads config.server.Encoding again on its own, so
            // ServerConfig.EncodingFlag and PackageConfig.EncodingFlag start out equal, but a
            // later change through the public ServerConfig.EncodingFlag setter does not update the
            // package copy.
            PackageConfig = PackageConfig.Read();
        } // end of Read
    }

    /// <summary>
    /// 报文设定
    /// </summary>
    public class PackageConfig
    {
        // 报文尝试次数
        private int _pakageRetryNumber;
        public int PackageRetryNumber
        {
            get { return _pakageRetryNumber; }
            private set { _pakageRetryNumber = value; }
        }

        // 报文尝试间隔
        private int _pakageRetryInterval;
        public int PackageRetryInterval
        {
            get { return _pakageRetryInterval; }
            private set { _pakageRetryInterval = value; }
        }


        // 报文超时时间
        private int _pakageTimeout;
        public int PackageTimeout
        {
            get { return _pakageTimeout; }
            private set { _pakageTimeout = value; }
        }

        // 报文超时应答
        private int _reconnectIntervalOnTimeout;
        public int ReconnectIntervalOnTimeout
        {
            get { return _reconnectIntervalOnTimeout; }
            private set { _reconnectIntervalOnTimeout = value; }
        }

        // 报文体加密
        private bool _pakageBodyEncrypt;
        public bool PackageBodyEncrypt
        {
            get { return _pakageBodyEncrypt; }
            private set { _pakageBodyEncrypt = value; }
        }


        // 报文顺序号右侧最大值
        private int _maxSequenceNumber;
        public int MaxSeqNo
        {
            get { return _maxSequenceNumber; }
            private set { _maxSequenceNumber = value; }
        }

        // 确认报文-状态
        private int _successFlag;
        public int SuccessFlag
        {
            get { return _successFlag; }
            private set { _successFlag = value; }
        }

        // 确认报文-状态
        private int _failedFlag;
        public int FailedFlag
        {
            get { return _failedFlag; }
            private set { _failedFlag = value; }
        }

        // 以字符串方式发送
        private bool _sendString;
        public bool SendString
        {
            get { return _sendString; }
            private set { _sendString = value; }
        }

        // 以Sync方式发送
        private bool _sendSync;
        public bool SendSync
        {
            get { return _sendSync; }
            private set { _sendSync = value; }
        }

        // 编码方式
        private string _encodingFlag;
        public string EncodingFlag
        {
            get { return _encodingFlag; }
            private set { _encodingFlag = value; }
        }


        // 报文主键
        private PackageKey _key;
        public PackageKey PackageKey
        {
            get { return _key; }
            private set { _key = value; }
        }

        // 报文头
        private PackageHeaderConfig _header;
        public PackageHeaderConfig Header
        {
            get { return _header; }
            private set { _header = value; }
        }

        // 报文尾
        private PackageFooterConfig _footer;
        public PackageFooterConfig Footer
        {
            get { return _footer; }
            private set { _footer = value; }
        }

        // 报文尾结束标识
        private PackageFooterFlagConfig _footerFlag;
        public PackageFooterFlagConfig FooterFlag
        {
            get { return _footerFlag; }
            private set { _footerFlag = value; }
        }

        /// <summary>
        /// The constructor is private, so instances come only from Read, with every property
        /// already filled.
        /// </summary>
        private PackageConfig() { }

        /// <summary>
        /// Fills each property in turn with the same parse-or-default pattern used in
        /// ServerConfig.Read, then builds the header, footer and footer-flag parts. Each call
        /// creates and returns a new object.
        /// </summary>
        public static PackageConfig Read()
        {
            PackageConfig config = new PackageConfig();

            // 设置报文尝试次数

            try
            {
                config.PackageRetryNumber = Int32.Parse(Config.Get("config.package.retryNumber"));
            }
            catch (Exception)
            {
                config.PackageRetryNumber = 2;
            }

            // 设置报文尝试间隔

            try
            {
                config.PackageRetryInterval = Int32.Parse(Config.Get("config.package.retryInterval"));
            }
            catch (Exception)
            {
                config.PackageRetryInterval = 1;
            }


            // 设置报文超时时间

            try
            {
                config.PackageTimeout = Int32.Parse(Config.Get("config.package.timeout"));
            }
            catch (Exception)
            {
                config.PackageTimeout = 5;
            }

            // 报文超时应答

            try
            {
                config.ReconnectIntervalOnTimeout = Int32.Parse(
                    Config.Get("config.package.reconnect.interval.on.timeout"));
            }
            catch (Exception)
            {
                config.ReconnectIntervalOnTimeout = 180;
            }

            // 报文体加密

            try
            {
                config.PackageBodyEncrypt = Boolean.Parse(Config.Get("config.package.body.encrypt"));
            }
            catch (Exception)
            {
                config.PackageBodyEncrypt = false;
            }

            // 报文顺序号右侧最大值

            try
            {
                // The value is not range-checked: 0 or a negative number is stored as given, and
                // 99999999 is the default.
                config.MaxSeqNo = Int32.Parse(Config.Get("config.package.seqno.max"));
            }
            catch (Exception)
            {
                config.MaxSeqNo = 99999999;
            }

            // 确认报文-状态

            try
            {
                // This key and the send keys below do not start with the 'config.' prefix that the
                // earlier keys use.
                config.SuccessFlag = Int32.Parse(Config.Get("package.success.flag"));
            }
            catch (Exception)
            {
                config.SuccessFlag = 0;
            }

            // FailedFlag is derived, not read from the configuration. A SuccessFlag of 0 gives a
            // FailedFlag of 1, and any other SuccessFlag, such as 1 or 5, gives 0, so the two
            // values always differ.
            config.FailedFlag = config.SuccessFlag == 0 ? 1 : 0;


            // 以字符串方式发送

            try
            {
                config.SendString = Boolean.Parse(
                    Config.Get("package.send.string"));
            }
            catch (Exception)
            {
                config.SendString = false;
            }

            // 以Sync方式发送

            try
            {
                config.SendSync = Boolean.Parse(
                    Config.Get("package.send.sync"));
            }
            catch (Exception)
            {
                config.SendSync = false;
            }

            // 报文主键

            if ("ObjectID".Equals(Config.Get("package.key")))
            {
                // Only the exact, case-sensitive text 'ObjectID' selects ObjectID; null, an empty
                // string or any other text gives Version. Equals is called on the literal, so a
                // null value from Config cannot throw here.
                config.PackageKey = PackageKey.ObjectID;
            }
            else
            {
                config.PackageKey = PackageKey.Version;
            }

            // 编码方式

            try
            {
                // Uses the same key and UTF-8 fallback as ServerConfig.EncodingFlag, but reads the
                // value separately into this object.
                config.EncodingFlag = Config.Get("config.server.Encoding");
                if (config.EncodingFlag == null)
                {
                    config.EncodingFlag = "UTF-8";
                }
            }
            catch (Exception)
            {
                config.EncodingFlag = "UTF-8";
            }

            // These three reads come after the scalar settings. An invalid header item list makes
            // PackageHeaderConfig.Read throw, and nothing here catches it, so the exception
            // propagates out of this method.
            config.Header = PackageHeaderConfig.Read();
            config.Footer = PackageFooterConfig.Read();
            config.FooterFlag = PackageFooterFlagConfig.Read();

            return config;
        }
    }

    /// <summary>
    /// 报文头配置
    /// </summary>
    public class PackageHeaderConfig
    {
        // 缺省报文头配置
        public const string DEFAULT_ITEMS = "Version(4),Length(4),Status(4),CommandID(4)";

        // 报头中的项目
        private List<PackageHeaderItemConfig> _items;

        /// <summary>
        /// Each item records its name, its byte offset and its byte length; the offsets are
        /// contiguous in list order, with the first at 0.
        /// </summary>
        public List<PackageHeaderItemConfig> Items
        {
            get { return _items; }
            private set { _items = value; }
        }

        // 报文头中的长度字段是否包含报文体
        private bool _lengthIsBodyLength;

        public bool LengthIsBodyLength
        {
            get { return _lengthIsBodyLength; }
            private set { _lengthIsBodyLength = value; }
        }

        // 报文头总长度
        public int TotalLength {
            // The lengths are summed again on every access rather than cached; with DEFAULT_ITEMS
            // the total is 4+4+4+4 = 16.
            get
            {
                int length = 0;
                foreach (var item in Items)
                {
                    length += item.Length;
                }
                return length;
            }
        }

        private PackageHeaderConfig() { }

        public static PackageHeaderConfig Read()
        {
            PackageHeaderConfig config = new PackageHeaderConfig();

            string items = Config.Get("package.header.items");
            // An unset or empty key selects DEFAULT_ITEMS, and GetItems always returns a list, so
            // Items is never null after Read.
            if (string.IsNullOrEmpty(items))
            {
                items = DEFAULT_ITEMS;
            }

            config.Items = GetItems(items);

            // Only the exact text '1' turns this on; 'true' or any other value leaves it false.
            config.LengthIsBodyLength = "1".Equals(
                Config.Get("package.header.length.isBodyLength"));

            return config;
        }

        /// <summary>
        /// Parses a list such as 'Version(4),Length(4)' into items with running start offsets. A
        /// malformed entry aborts the whole list by throwing.
        /// </summary>
        private static  List<PackageHeaderItemConfig> GetItems(string items)
        {
            // Null or empty input yields an empty list, which gives a TotalLength of 0.
            if (string.IsNullOrEmpty(items))
            {
                return new List<PackageHeaderItemConfig>();
            }

            string[] its = items.Split(',');

            List<PackageHeaderItemConfig> ret
                = new List<PackageHeaderItemConfig>();

            int startIndex = 0;

            for (int i = 0; i < its.Length; i++)
            {
                // Empty entries, such as those from a trailing comma or ',,', are skipped without
                // moving the offset.
                if (string.IsNullOrEmpty(its[i]))
                {
                    continue;
                }

                // The text before the first '(' becomes the name without trimming, so ' Length(4)'
                // written after ', ' keeps its leading space. An entry with no '(' produces only
                // it[0], so reading it[1] throws into the catch.
                string[] it = its[i].Split('(');
                try
                {
                    PackageHeaderItemConfig item
                        = new PackageHeaderItemConfig();

                    item.Name = it[0];
                    // Every ')' is removed and the rest is parsed. Int32.Parse allows surrounding
                    // white space, so 'Status( 4 )' gives 4, while 'Status(4)x' leaves '4x' and
                    // fails.
                    item.Length = int.Parse(it[1].Replace(")", ""));
                    item.StartIndex = startIndex;

                    ret.Add(item);

                    // Offsets accumulate: in the default list, Version starts at 0, Length at 4,
                    // Status at 8 and CommandID at 12.
                    startIndex += item.Length;
                }
                catch (Exception e)
                {
                    // The error is logged and then rethrown, wrapped together with the offending
                    // entry, so no partial list is ever returned.
                    Logger.GetRoot().Error
                        (String.Format("无效的报文头项目配置: {0}", its[i]), e);

                    throw new Exception
                        (String.Format("无效的报文头项目配置: {0}", its[i]), e);
                }
            }

            return ret;
        }

        /// <summary>
        /// 报文头项目配置
        /// </summary>
        public class PackageHeaderItemConfig
        {
            // 项目名称
            private string _name;

            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            // 项目开始位置
            private int _startIndex;

            public int StartIndex
            {
                get { return _startIndex; }
                set { _startIndex = value; }
            }

            // 项目长度
            private int _length;

            public int Length
            {
                get { return _length; }
                set { _length = value; }
            }

            public PackageHeaderItemConfig() { }

            /// <summary>
            /// Leaves StartIndex at 0; GetItems instead uses the parameterless constructor and sets
            /// all three properties.
            /// </summary>
            public PackageHeaderItemConfig(string name, int length)
            {
                Name = name;
                Length = length;
            }

            public PackageHeaderItemConfig(string name, int startIndex, int length)
            {
                Name = name;
                StartIndex = startIndex;
                Length = length;
            }
        }
    } // end of PackageHeaderConfig

    /// <summary>
    /// 报文尾配置
    /// </summary>
    public class PackageFooterConfig
    {
        // 报文尾存在标志
        private bool _exist;
        public bool Exist
        {
            get { return _exist; }
            private set { _exist = value; }
        }

        private PackageFooterConfig() { }

        public static PackageFooterConfig Read()
        {
            PackageFooterConfig config = new PackageFooterConfig();

            // Exist is true only for the exact text '1'. Boolean text such as 'true' gives false,
            // unlike the Boolean.Parse settings in ServerConfig.
            config.Exist = "1".Equals(
                Config.Get("package.footer.exist"));

            return config;
        }
    } // end of PackageFooterConfig

    /// <summary>
    /// 报文尾结束标识配置
    /// </summary>
    public class PackageFooterFlagConfig {

        private string _flatStr;

        public string FlatStr
        {
            get { return _flatStr; }
            private set { _flatStr = value; }
        }

        private bool _isExist;

        public bool IsExist
        {
            get { return _isExist; }
            private set { _isExist = value; }
        }


        private PackageFooterFlagConfig() { }

        public static PackageFooterFlagConfig Read()
        {
            PackageFooterFlagConfig config = new PackageFooterFlagConfig();
            // The end-flag string is read only when package.footer.existStr is exactly '1';
            // otherwise FlatStr stays null.
            if ("1".Equals(Config.Get("package.footer.existStr")))
                config.FlatStr= Config.Get("package.footer.endFlagStr");

            return config;
        }
    }
}
