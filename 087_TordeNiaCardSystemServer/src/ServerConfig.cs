/*
 * Exposes the server's settings (address and ports, protocol switches, login, heartbeat, reconnect
 * behaviour and encoding) as static properties filled from Config. The static constructor calls
 * Read before first use, and the _initialized flag makes later calls to Read return at once, so
 * the values are loaded only once. Each entry is parsed in its own try block, so a bad value sends
 * only that setting to its fallback. The packet settings are loaded last through
 * PackageConfig.Read.
 */
using TordeNia.Common.Configuration;

namespace TordeNia.CardSystem.Server
{
    /// <summary>
    /// 云通信服务器的配置
    /// </summary>
    public class ServerConfig
    {
        /// <summary>
        /// The flag is set before any value is read, so even if Read throws partway through, a
        /// second call does nothing.
        /// </summary>
        private static bool _initialized = false;

        /// <summary>
        /// 服务器ip
        /// </summary>
        public static string ServerIP { get; private set; }

        /// <summary>
        /// 服务器端口
        /// </summary>
        public static int ServerPort { get; private set; }

        /// <summary>
        /// MQTT服务器端口
        /// </summary>
        public static int MqttPort { get; private set; }

        /// <summary>
        /// WS服务器监听地址(例：ws://127.0.0.1:9001/)
        /// </summary>
        public static string ServerWsAdress { get; set; }

        /// <summary>
        /// 通信协议（默认值0）
        /// </summary>
        public static int Protocol { get; private set; }

        /// <summary>
        /// TCP的报文是否有包头（默认值true）
        /// </summary>
        public static bool HasPackHead { get; set; }

        /// <summary>
        /// 编码方式（默认UTF-8）
        /// </summary>
        public static string EncodingFlag { get;  set; }

        /// <summary>
        /// TCP是否启用（如果不启用TCP，则是纯MQTT的服务）
        /// </summary>
        public static bool EnableTcp { get; private set; }

        /// <summary>
        /// MQTT是否启用
        /// </summary>
        public static bool EnableMqtt { get; private set; }

        /// <summary>
        /// 设备编号（0-65535）
        /// </summary>
        public static int FromAddr { get; private set; }

        /// <summary>
        /// 服务器编号（0-65535）
        /// </summary>
        public static int ToAddr { get; private set; }

        /// <summary>
        /// 是否需要登录认证（默认true）
        /// </summary>
        public static bool NeedLogin { get; private set; }

        /// <summary>
        /// 服务器是否有应用数据包头（默认true）
        /// </summary>
        public static bool HasPackage { get; private set; }

        /// <summary>
        /// 是否需要心跳包（默认false）
        /// </summary>
        public static bool NeedHealthCheck { get; private set; }

        /// <summary>
        /// 是否需要长连接
        /// </summary>
        public static bool LongConnect { get; private set; }

        /// <summary>
        /// 心跳包间隔(单位：秒，默认值35)
        /// </summary>
        public static int HealthCheckInterval { get; private set; }

        /// <summary>
        /// 心跳超时设置(单位：秒，默认值5)
        /// </summary>
        public static int HealthCheckTimeout { get; private set; }

        /// <summary>
        /// 服务器下行的心跳数据包是否有应答
        /// </summary>
        public static bool HealthHasResponse { get; private set; }

        /// <summary>
        /// 返回结果集是否需要解数据包
        /// </summary>
        public static bool PackFlag { get; set; }

        /// <summary>
        /// 异常数据是否需要转发
        /// </summary>
        public static bool ErrDataCallBack { get; set; }

        /// <summary>
        /// 心跳包ping失败次数（根据配置信息）
        /// </summary>
        public static int HealthCheckTryNumber { get; private set; }

        /// <summary>
        /// 充电数据的最大缓存数（默认10条）
        /// </summary>
        public static int MaxUpload { get; private set; }

        /// <summary>
        /// 连接关闭状态下是否进行重连
        /// </summary>
        public static bool ReconnectOnClosed { get; private set; }

        /// <summary>
        /// 连接关闭状态下进行重连的间隔（单位：秒，默认180秒）
        /// </summary>
        public static int ReconnectIntervalOnClosed { get; private set; }

        /// <summary>
        /// 包头配置
        /// </summary>
        public static PackageConfig PackageConfig { get; private set; }

        /// <summary>
        /// 云通信服务器配置
        /// </summary>
        static ServerConfig()
        {
            // Runs Read once, before the first access to any static member.
            Read();
        }

        public static void Read()
        {
            if (_initialized)
            {
                return;
            }

            _initialized = true;

            ServerIP = Config.Get("ServerIP");
            if (string.IsNullOrEmpty(ServerIP))
            {
                ServerIP = "127.0.0.1";
            }
            // The default is assigned inside the try block before parsing, so a value that
            // bool.Parse rejects, such as "1", still leaves HasPackHead true.
            try { HasPackHead = true; if (!string.IsNullOrEmpty(Config.Get("server.HasPackHead"))) { HasPackHead = bool.Parse(Config.Get("server.HasPackHead")); } }
            catch { }

            // The same pattern applies here: the port is 9001 unless a parsable integer is
            // configured.
            try { ServerPort = 9001; if (!string.IsNullOrEmpty(Config.Get("ServerPort"))) { ServerPort = int.Parse(Config.Get("ServerPort")); } }
            catch { }

            //mqtt端口设置
            try { MqttPort = 1883; if (!string.IsNullOrEmpty(Config.Get("server.mqtt.Port"))) { MqttPort = int.Parse(Config.Get("server.mqtt.Port")); } }
            catch { }

            ServerWsAdress = Config.Get("server.address");
            if (string.IsNullOrEmpty(ServerWsAdress))
            {
                ServerWsAdress = string.Format("ws://{0}:{1}/", ServerIP, ServerPort);
            }
            try
            {
                // Protocol keeps its default of 0 both when the key is empty and when parsing
                // fails.
                if (!string.IsNullOrEmpty(Config.Get("server.protocol"))) { Protocol = int.Parse(Config.Get("server.protocol")); }
            }
            catch { Protocol = 0; }
            try { EnableTcp = true; if (!string.IsNullOrEmpty(Config.Get("server.tcp.Enable"))) { EnableTcp = bool.Parse(Config.Get("server.tcp.Enable")); } }
            catch { }
            try { EnableMqtt = true; if (!string.IsNullOrEmpty(Config.Get("server.mqtt.Enable"))) { EnableMqtt = bool.Parse(Config.Get("server.mqtt.Enable")); } }
            catch { }
            try { NeedLogin = true; if (!string.IsNullOrEmpty(Config.Get("server.needLogin"))) { NeedLogin = bool.Parse(Config.Get("server.needLogin")); } }
            catch { }
            //是否需要解报文-HTTP接口调用
            try { if (!string.IsNullOrEmpty(Config.Get("server.Pack"))) { PackFlag = bool.Parse(Config.Get("server.Pack")); } }
            catch { }
            try { if (!string.IsNullOrEmpty(Config.Get("server.ErrDataCallBack"))) { ErrDataCallBack = bool.Parse(Config.Get("server.ErrDataCallBack")); } }
            catch { }
            try { HasPackage = true; if (!string.IsNullOrEmpty(Config.Get("server.hasPackage"))) { HasPackage = bool.Parse(Config.Get("server.hasPackage")); } }
            catch { }
            try { HealthHasResponse = true; if (!string.IsNullOrEmpty(Config.Get("healthCheck.HasResponse"))) { HealthHasResponse = bool.Parse(Config.Get("healthCheck.HasResponse")); } }
            catch { }

            // There is no emptiness check here: a missing or non-numeric server.id makes int.Parse
            // throw, and ToAddr stays 0.
            try { ToAddr = int.Parse(Config.Get("server.id")); }
            catch { }
            try { if (!string.IsNullOrEmpty(Config.Get("server.needHealthCheck"))) { NeedHealthCheck = bool.Parse(Config.Get("server.needHealthCheck")); } }
            catch { }

            // From here on the default is set in the catch instead. bool.Parse and int.Parse throw
            // on null, empty or malformed text, so any of those gives LongConnect true.
            try { LongConnect = bool.Parse(Config.Get("server.longConnect")); }
            catch { LongConnect = true; }

            // A value such as "35s" fails int.Parse, so the interval falls back to 35; the timeout
            // and try count fall back to 5 and 0 in the same way.
            try { HealthCheckInterval = int.Parse(Config.Get("healthCheck.interval")); }
            catch { HealthCheckInterval = 35; }

            try { HealthCheckTimeout = int.Parse(Config.Get("healthCheck.timeout")); }
            catch { HealthCheckTimeout = 5; }

            try { HealthCheckTryNumber = int.Parse(Config.Get("healthCheck.tryNumber")); }
            catch { HealthCheckTryNumber = 0; }

            // MaxUpload falls back to 10, and ReconnectIntervalOnClosed to 180, in the same way.
            try { MaxUpload = int.Parse(Config.Get("config.chargeData.maxUpload")); }
            catch { MaxUpload = 10; }

            // ReconnectOnClosed is true unless the value parses as "false".
            try { ReconnectOnClosed = bool.Parse(Config.Get("server.reconnect.on.closed")); }
            catch { ReconnectOnClosed = true; }

            try { ReconnectIntervalOnClosed = int.Parse(Config.Get("server.reconnect.interval.on.closed")); }
            catch { ReconnectIntervalOnClosed = 180; }
            // EncodingFlag falls back to "UTF-8" when the key is missing or Config.Get throws.
            try { EncodingFlag = Config.Get("server.Encoding"); }
            catch { EncodingFlag = "UTF-8"; }
            // This catches a null or empty value that Config.Get returned without throwing. This
            // encoding is separate from PackageConfig.EncodingFlag, which reads
            // "package.encoding".
            if (string.IsNullOrEmpty(EncodingFlag)) { EncodingFlag = "UTF-8"; }
            // The packet settings load last. A malformed header item list throws out of this call,
            // and when that happens inside the static constructor it surfaces as a
            // TypeInitializationException on first use of ServerConfig.
            PackageConfig = PackageConfig.Read();
        }
    }

}
