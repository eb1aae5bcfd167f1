/*
 * Controls card-reader devices by serial number over two channels: short UDP exchanges on port
 * 60000, and request/response packages sent through an MQTT broker. Each UDP command method builds
 * an SKCFG-prefixed JSON string by concatenation and sends it with a new ShortUDPServiceCom. It
 * then maps the first reply to 0 for the expected text, 1 for any other text and 2 for no reply at
 * all. The MQTT methods fill a request package, call SyncSend, and map a null response to 2 and
 * its Status to 0 or 1. Shorter overloads take missing addresses and credentials from
 * CommunicateFactory and pass them to the longest overload, which does the work. The class holds
 * no instance state, so calls need no order, except that some setters can call Reboot afterwards.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using TordeNia.Common.Log;
using TordeNia.CardSystem.Server.Communicate.Udp;
using TordeNia.CardSystem.Server.Packages.SK;

namespace TordeNia.CardSystem.Server.Communicate.SK
{
    /// <summary>
    /// Every public method is virtual, and the short overloads reach the long ones through ordinary
    /// virtual calls on this, so an override of the longest overload also changes what every
    /// shorter overload of that name does.
    /// </summary>
    public class SKService : ISKService
    {
        /// <summary>
        /// 短连接模式广播服务器默认端口
        /// </summary>
        public const int UDP_SERVER_PORT = 60000;

        /// <summary>
        /// 获取短连接模式广播服务器IP地址
        /// </summary>
        /// <returns></returns>
        private string GetUDPServerIP()
        {
            // Only device discovery uses this broadcast address. The command methods send to the
            // serverIp their caller passes. Both use UDP_SERVER_PORT as the remote port.
            return CommunicateFactory.ShortUdpBroadcastAddress;
        }

        /// <summary>
        /// 搜索设备
        /// </summary>
        /// <param name="localPort">本地端口（给本地的哪个端口发送消息）</param>
        /// <returns></returns>
        public virtual List<SKDeviceInfo> SearchDevices(int localPort)
        {
            // Supplies CommunicateFactory.LocalIP as the local address and keeps the caller's
            // localPort, then runs the full search below.
            return SearchDevices(CommunicateFactory.LocalIP, localPort);
        }

        /// <summary>
        /// 搜索设备
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口（给本地的哪个端口发送消息）</param>
        /// <returns></returns>
        public virtual List<SKDeviceInfo> SearchDevices(string localIp, int localPort)
        {
            // Stays null when nothing answers, so the caller gets null, not an empty list, and
            // must test for null before iterating.
            List<SKDeviceInfo> deviceInfos = null;
            // Discovery is always sent to the broadcast address, never to a single device, so
            // every device that answers on the segment can appear in the result.
            string udpServerIP = GetUDPServerIP();
            // A new ShortUDPServiceCom is built per call. Nothing is shared between searches, and
            // two searches only interact through the local port they both use.
            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, udpServerIP, UDP_SERVER_PORT);
            // The probe is the plain text /find_device/ without the SKCFG prefix the configuration
            // commands use. SendSync hands back the replies it collected.
            List<ShortUDPServiceComResponse> responses = shortUDPServiceCom.SendSync("/find_device/", true);
            // A null list and an empty list are treated alike: both leave deviceInfos null.
            if (responses != null && responses.Count > 0)
            {
                // The list is created only once there is at least one reply, and it gets one entry
                // per reply in the order SendSync returned them.
                deviceInfos = new List<SKDeviceInfo>();
                foreach (ShortUDPServiceComResponse response in responses)
                {
                    // Each reply message is parsed as JSON into an SKDeviceInfo. There is no
                    // try/catch here, so if the deserializer throws on one reply, the exception
                    // reaches the caller and the replies already parsed are lost.
                    deviceInfos.Add(JsonUtil.JsonDeserializeWithFormat<SKDeviceInfo>(response.Message));
                }
            }

            // Either null or a list with as many entries as replies received; two replies from the
            // same device would appear twice.
            return deviceInfos;
        }

        /// <summary>
        /// 搜索设备
        /// </summary>
        /// <param name="localPort">本地端口（给本地的哪个端口发送消息）</param>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        public virtual SKDeviceInfo SearchDevice(int localPort, string sn)
        {
            // Supplies CommunicateFactory.LocalIP as the local address and delegates to the
            // overload that retries until the given serial number answers.
            return SearchDevice(CommunicateFactory.LocalIP, localPort, sn);
        }

        /// <summary>
        /// 搜索设备
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口（接收哪个端口上的消息）</param>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        public virtual SKDeviceInfo SearchDevice(string localIp, int localPort, string sn)
        {
            // Like SearchDevices, it broadcasts to the discovery address. The difference is that
            // it repeats the probe and looks for a single serial number.
            string udpServerIP = GetUDPServerIP();
            // One ShortUDPServiceCom is created and reused for all ten rounds, so the same local
            // port is used for every probe.
            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, udpServerIP, UDP_SERVER_PORT);
            //暂时发10次
            int sendCount = 10;
            // Written from inside the callback below. After each round it holds whatever reply the
            // callback parsed last, which is not necessarily the device being searched for.
            SKDeviceInfo deviceInfo = null;
            // At most ten rounds. The worst case costs ten 100 ms pauses plus ten SendSync waits
            // before the method gives up and returns null.
            while (sendCount > 0)
            {
                // The pause also comes before the first probe, so even a device that answers at
                // once is found no sooner than 100 ms after the call.
                Thread.Sleep(100);

                Logger.Info(string.Format("正在搜索设备[{0}]......", sn));

                // The callback runs for each received message and tells SendSync whether to keep
                // receiving. The returned list is not read; the result is taken only from the
                // deviceInfo the callback leaves behind.
                List<ShortUDPServiceComResponse> responses = shortUDPServiceCom.SendSync("/find_device/", true, new ShortUDPServiceCom.ShortUDPServiceStopReceiveMsg(msg =>
                {
                    try
                    {
                        // If deserialization throws, the assignment never happens and deviceInfo
                        // keeps its earlier value. If it yields null, reading SN below throws, and
                        // the catch turns that into Continue.
                        deviceInfo = JsonUtil.JsonDeserializeWithFormat<SKDeviceInfo>(msg.Message);
                        // Exact string equality between SN.ToString() and sn. Any difference in
                        // case, spaces or leading zeros means no match, so the caller must pass sn
                        // in the same form the device reports it.
                        if (deviceInfo.SN.ToString() == sn)
                        {
                            // Only the wanted serial number returns StopAndContinue. Every other
                            // device, and every message that fails to parse, returns Continue.
                            return ShortUDPServiceComStopReceiveMsg.StopAndContinue;
                        }

                        // A reply from another device still overwrites deviceInfo before this
                        // return, which is why the check after SendSync tests the value again.
                        return ShortUDPServiceComStopReceiveMsg.Continue;
                    }
                    catch
                    {
                        // Swallows any parse or null error, so one malformed reply does not end
                        // the round or the search.
                        return ShortUDPServiceComStopReceiveMsg.Continue;
                    }
                }));

                // Repeats the callback's test on the value it left, because replies from other
                // devices in the same round also write to deviceInfo.
                if (deviceInfo != null && deviceInfo.SN.ToString() == sn)
                {
                    break;
                }
                else
                {
                    if (deviceInfo != null)
                    {
                        // Clearing the other device's info means that when all ten rounds fail,
                        // the method returns null, not some unrelated device.
                        deviceInfo = null;
                    }
                }

                // Counting down from 10 to 0 bounds the loop. After the last round, deviceInfo is
                // either the match or null.
                sendCount--;
            }

            // Either the SKDeviceInfo whose SN matched sn, or null after ten unsuccessful rounds.
            return deviceInfo;
        }

        /// <summary>
        /// 设备重启
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int Reboot(int localPort, string sn, string serverIp)
        {
            // Supplies CommunicateFactory.LocalIP. ModifyIP, EnableNetTime and EnableHeart use
            // this overload for their optional reboot, so their reboot always leaves from that
            // address.
            return Reboot(CommunicateFactory.LocalIP, localPort, sn, serverIp);
        }

        /// <summary>
        /// 设备重启
        /// </summary>
        /// <param name="localIp"></param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int Reboot(string localIp, int localPort, string sn, string serverIp)
        {
            // Every branch below assigns result, so this initial 0 is never returned unchanged.
            int result = 0;

            Logger.Info(string.Format("[{0}]设备正在重启......", sn));

            // serverIp is the device address the command goes to, on UDP_SERVER_PORT. It is sent
            // directly, not to the discovery broadcast address.
            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, serverIp, UDP_SERVER_PORT);

            // The JSON holds the serial number, group 8001 and restart set to 1, built by
            // concatenation around sn. For sn A1 the text reads
            // SKCFG{"sn":"A1","group":8001,"restart":1}.
            List<ShortUDPServiceComResponse> responses = shortUDPServiceCom.SendSync(@"SKCFG{""sn"":""" + sn + @""",""group"":8001,""restart"":1}");
            // A null list and an empty list both count as no reply and give 2.
            if (responses == null || responses.Count == 0)
            {
                Logger.Error(string.Format("[{0}]设备请求超时，重启失败", sn));
                result = 2;
            }
            else if ("err:97".Equals(responses[0].Message))
            {
                // Only the exact text err:97 in the first reply counts as a successful restart.
                // The config ok text that other commands accept gives 1 here, and replies after
                // the first are never examined.
                result = 0;
                Logger.Info(string.Format("[{0}]设备重启成功", sn));
            }
            else
            {
                // Any other first reply gives 1, and its text is written to the log as the reason.
                result = 1;
                Logger.Error(string.Format("[{0}]设备重启失败。原因：{1}", sn, responses[0].Message));
            }

            return result;
        }

        /// <summary>
        /// 设备升级
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int Upgrade(int localPort, string sn, string serverIp)
        {
            // A null upUrl makes the full overload send the update:1 form of the command instead
            // of a download address.
            return Upgrade(localPort, sn, serverIp, null);
        }

        /// <summary>
        /// 设备升级
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="upUrl">升级版本路径</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int Upgrade(int localPort, string sn, string serverIp, string upUrl)
        {
            // Supplies CommunicateFactory.LocalIP and keeps upUrl as given.
            return Upgrade(CommunicateFactory.LocalIP, localPort, sn, serverIp, upUrl);
        }

        /// <summary>
        /// 设备升级
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="upUrl">升级版本路径</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int Upgrade(string localIp, int localPort, string sn, string serverIp, string upUrl)
        {
            int result = 0;
            // upUrl is logged as passed, so a null value appears as nothing after the dots.
            Logger.Info(string.Format("[{0}]设备正在升级......{1}", sn, upUrl));

            string cmd = null;
            string pattern = null;

            string pattern2 = "";
            bool isUpUrl = false;
            // A non-empty upUrl sends that address in the upUrl field and accepts err:96. A null
            // or empty upUrl sends update:1 and accepts err:99 or config ok.
            if (!string.IsNullOrEmpty(upUrl))
            {
                cmd = @"SKCFG{""sn"":""" + sn + @""",""group"":8001,""upUrl"":""" + upUrl + @"""}";
                pattern = "err:96";//下载"升级固件"后发送
            }
            else
            {
                // Same group 8001 as Reboot, but with update set to 1 instead of restart.
                cmd = @"SKCFG{""sn"":""" + sn + @""",""group"":8001,""update"":1}";
                pattern = "err:99";//发此命令升级后，一瞬间又先收到"config ok",然后确认升级进行重启时才收到pattern
                pattern2 = "config ok";
            }

            // As with Reboot, the command goes directly to serverIp on UDP_SERVER_PORT.
            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, serverIp, UDP_SERVER_PORT);
            List<ShortUDPServiceComResponse> responses = shortUDPServiceCom.SendSync(cmd);
            if (responses == null || responses.Count == 0)
            {
                Logger.Error(string.Format("[{0}]设备请求超时，升级失败", sn));
                result = 2;
            }
            else if (pattern.Equals(responses[0].Message) || pattern2.Equals(responses[0].Message))
            {
                // Only the first reply is compared, so with update:1 an early config ok already
                // counts as success and the method returns before any later reply.
                result = 0;
                Logger.Info(string.Format("[{0}]设备升级成功", sn));
            }
            else
            {
                // Any first reply that matches neither pattern gives 1, and the device's text is
                // logged as the reason.
                result = 1;
                Logger.Error(string.Format("[{0}]设备升级失败。原因：{1}", sn, responses[0].Message));
            }

            return result;
        }

        /// <summary>
        /// 设备初始化
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ResetFactory(int localPort, string sn, string serverIp)
        {
            // Supplies CommunicateFactory.LocalIP and delegates.
            return ResetFactory(CommunicateFactory.LocalIP, localPort, sn, serverIp);
        }

        /// <summary>
        /// 设备初始化
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ResetFactory(string localIp, int localPort, string sn, string serverIp)
        {
            int result = 0;

            Logger.Info(string.Format("正在初始化设备[{0}]......", sn));

            // The local port is still bound through ShortUDPServiceCom even though no reply is
            // read.
            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, serverIp, UDP_SERVER_PORT);

            //设备端貌似收到这条指令初始化后不会反馈，所以此处不用SendSync
            shortUDPServiceCom.Send(@"SKCFG{""sn"":""" + sn + @""",""group"":8001,""resetFactory"":1}");
            Logger.Info(string.Format("初始化设备[{0}]命令发送成功", sn));
            // Always 0. It only means Send was called without throwing, so the return value cannot
            // tell the caller whether the device actually reset.
            return result;
        }

        /// <summary>
        /// 配置MQTT
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="property">认证模式，0-UserName+Password方式，1-PSK互联互通新规加密(需要加密芯片支持)，2-证书方式</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ConfigMqtt(int localPort, string sn, string serverIp, int property)
        {
            // Takes the broker host, port, user name and password from CommunicateFactory, with
            // ServerIP used as the MQTT host. The serverIp parameter is only where the UDP command
            // itself is sent.
            return ConfigMqtt(localPort, sn, serverIp, CommunicateFactory.ServerIP, CommunicateFactory.MqttPort, CommunicateFactory.MqttUserName, CommunicateFactory.MqttPassword, property);
        }

        /// <summary>
        /// 配置MQTT
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="mqttHostName">mqtt服务器主机名或IP</param>
        /// <param name="mqttPort">mqtt服务器端口</param>
        /// <param name="mqttUserName">mqtt登录用户名</param>
        /// <param name="mqttPassword">mqtt登录密码</param>
        /// <param name="property">认证模式，0-UserName+Password方式，1-PSK互联互通新规加密(需要加密芯片支持)，2-证书方式</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ConfigMqtt(int localPort, string sn, string serverIp, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, int property)
        {
            // Supplies CommunicateFactory.LocalIP and keeps the caller's broker settings.
            return ConfigMqtt(CommunicateFactory.LocalIP, localPort, sn, serverIp, mqttHostName, mqttPort, mqttUserName, mqttPassword, property);
        }

        /// <summary>
        /// 配置MQTT
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="property">认证模式，0-UserName+Password方式，1-PSK互联互通新规加密(需要加密芯片支持)，2-证书方式</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ConfigMqtt(string localIp, int localPort, string sn, string serverIp, int property)
        {
            // Keeps the caller's localIp but takes every broker setting from CommunicateFactory,
            // the same defaults as the overload without localIp.
            return ConfigMqtt(localIp, localPort, sn, serverIp, CommunicateFactory.ServerIP, CommunicateFactory.MqttPort, CommunicateFactory.MqttUserName, CommunicateFactory.MqttPassword, property);
        }

        /// <summary>
        /// 配置MQTT
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="mqttHostName">mqtt服务器主机名或IP</param>
        /// <param name="mqttPort">mqtt服务器端口</param>
        /// <param name="mqttUserName">mqtt登录用户名</param>
        /// <param name="mqttPassword">mqtt登录密码</param>
        /// <param name="property">认证模式，0-UserName+Password方式，1-PSK互联互通新规加密(需要加密芯片支持)，2-证书方式</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ConfigMqtt(string localIp, int localPort, string sn, string serverIp, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, int property)
        {
            int result = 0;

            // property is logged as a number, so the three modes listed above appear as 0, 1 or 2.
            Logger.Info(string.Format("[{0}]设备正在配置MQTT及认证模式[{1}]......", sn, property));

            // Group 6003 with protocol 6, the broker settings, property and record 1. mqttPort and
            // property are written as unquoted JSON numbers; for example, property 2 gives
            // "property":2. The %s in downTopic and upTopic is sent as literal text and is not
            // filled in here.
            string cmd = @"SKCFG{""sn"":""" + sn + @""",""group"":6003,""protocol"":6,""hostName"":""" + mqttHostName + @""",""port"":" + mqttPort + @",""userName"":""" + mqttUserName + @""",""password"":""" + mqttPassword + @""",""downTopic"":""/sendCmd/%s"",""upTopic"":""/dataUpload/%s"",""property"":" + property + @",""record"":1}";

            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, serverIp, UDP_SERVER_PORT);
            // One round trip. Its first reply alone decides the result.
            List<ShortUDPServiceComResponse> responses = shortUDPServiceCom.SendSync(cmd);
            if (responses == null || responses.Count == 0)
            {
                Logger.Error(string.Format("[{0}]设备请求超时，配置MQTT及认证模式失败", sn));
                result = 2;
            }
            else if ("config ok".Equals(responses[0].Message))
            {
                // Only the exact text config ok counts as success. Anything else the device
                // answers gives 1 in the branch below.
                result = 0;
                Logger.Info(string.Format("[{0}]设备配置MQTT及认证模式成功", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备配置MQTT及认证模式失败。原因：{1}", sn, responses[0].Message));
            }

            return result;
        }


        /// <summary>
        /// 修改IP
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="newIp">要修改的IP</param>
        /// <param name="mask">子网掩码</param>
        /// <param name="gate">默认网关</param>
        /// <param name="dnsMain">首选DNS</param>
        /// <param name="dnsBakup">备用DNS</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ModifyIP(int localPort, string sn, string serverIp, string newIp, string mask, string gate, string dnsMain, string dnsBakup)
        {
            // Leaves needReboot false, so the device only receives the new settings.
            return ModifyIP(localPort, sn, serverIp, newIp, mask, gate, dnsMain, dnsBakup, false);
        }

        /// <summary>
        /// 修改IP
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="newIp">要修改的IP</param>
        /// <param name="mask">子网掩码</param>
        /// <param name="gate">默认网关</param>
        /// <param name="dnsMain">首选DNS</param>
        /// <param name="dnsBakup">备用DNS</param>
        /// <param name="needReboot">是否需要重启</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ModifyIP(int localPort, string sn, string serverIp, string newIp, string mask, string gate, string dnsMain, string dnsBakup, bool needReboot)
        {
            // Supplies CommunicateFactory.LocalIP and keeps needReboot as given.
            return ModifyIP(CommunicateFactory.LocalIP, localPort, sn, serverIp, newIp, mask, gate, dnsMain, dnsBakup, needReboot);
        }

        /// <summary>
        /// 修改IP
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="newIp">要修改的IP</param>
        /// <param name="mask">子网掩码</param>
        /// <param name="gate">默认网关</param>
        /// <param name="dnsMain">首选DNS</param>
        /// <param name="dnsBakup">备用DNS</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ModifyIP(string localIp, int localPort, string sn, string serverIp, string newIp, string mask, string gate, string dnsMain, string dnsBakup)
        {
            // Keeps the caller's localIp and leaves needReboot false.
            return ModifyIP(localIp, localPort, sn, serverIp, newIp, mask, gate, dnsMain, dnsBakup, false);
        }

        /// <summary>
        /// 修改IP
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="newIp">要修改的IP</param>
        /// <param name="mask">子网掩码</param>
        /// <param name="gate">默认网关</param>
        /// <param name="dnsMain">首选DNS</param>
        /// <param name="dnsBakup">备用DNS</param>
        /// <param name="needReboot">是否需要重启</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ModifyIP(string localIp, int localPort, string sn, string serverIp, string newIp, string mask, string gate, string dnsMain, string dnsBakup, bool needReboot)
        {
            int result = 0;

            Logger.Info(string.Format("[{0}]设备正在修改IP为{1}......", sn, newIp));

            // Each null or empty network field gets a default before the command is built, so a
            // caller may pass only newIp and leave the other four empty.
            if (string.IsNullOrEmpty(mask))
            {
                // A 24-bit mask, matching the gateway default below, which also assumes the first
                // three octets form the network.
                mask = "255.255.255.0";
            }

            if (string.IsNullOrEmpty(gate))
            {
                gate = newIp.Substring(0, newIp.LastIndexOf(".")) + ".1";
            }

            if (string.IsNullOrEmpty(dnsMain))
            {
                // Both DNS fields fall back to fixed addresses written here whenever the caller
                // leaves them null or empty.
                dnsMain = "202.96.134.133";
            }

            if (string.IsNullOrEmpty(dnsBakup))
            {
                dnsBakup = "8.8.8.8";
            }
            // Unlike the other commands, group goes out as the quoted string "6001", and ethDhcp
            // is sent as the quoted string "0" next to the static address, mask, gateway and DNS
            // fields.
            string cmd = @"SKCFG{""sn"":""" + sn + @""",""group"":""6001""" + @",""ethIp"":""" + newIp + @""",""ethMask"":""" + mask + @""",""ethGw"":""" + gate + @""",""dnsMain"":""" + dnsMain + @""",""dnsBakup"":""" + dnsBakup + @""",""ethDhcp"":""0""}";

            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, serverIp, UDP_SERVER_PORT);
            List<ShortUDPServiceComResponse> responses = shortUDPServiceCom.SendSync(cmd);
            if (responses == null || responses.Count == 0)
            {
                Logger.Error(string.Format("[{0}]设备请求超时，修改IP失败", sn));
                result = 2;
            }
            else if ("config ok".Equals(responses[0].Message))
            {
                // Success requires config ok as the first reply, as in the other setters.
                result = 0;
                Logger.Info(string.Format("[{0}]设备修改IP成功", sn));

                if (needReboot)
                {
                    // The reboot happens only after a confirmed change. It uses the overload that
                    // takes CommunicateFactory.LocalIP, not this method's localIp, and its return
                    // code is dropped, so result stays 0 even if the reboot fails or times out.
                    this.Reboot(localPort, sn, serverIp);
                }
            }
            else
            {
                // On failure or timeout no reboot is attempted, whatever needReboot says.
                result = 1;
                Logger.Error(string.Format("[{0}]设备修改IP失败。原因：{1}", sn, responses[0].Message));
            }

            return result;
        }

        /// <summary>
        /// 开启/禁用网际网络时间协议
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="enableNetTime">开启/禁用网际网络时间协议</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int EnableNetTime(int localPort, string sn, string serverIp, bool enableNetTime)
        {
            // Leaves needReboot false.
            return EnableNetTime(localPort, sn, serverIp, enableNetTime, false);
        }

        /// <summary>
        /// 开启/禁用网际网络时间协议
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="enableNetTime">开启/禁用网际网络时间协议</param>
        /// <param name="needReboot">是否需要重启</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int EnableNetTime(int localPort, string sn, string serverIp, bool enableNetTime, bool needReboot)
        {
            // Supplies CommunicateFactory.LocalIP and keeps needReboot.
            return EnableNetTime(CommunicateFactory.LocalIP, localPort, sn, serverIp, enableNetTime, needReboot);
        }

        /// <summary>
        /// 开启/禁用网际网络时间协议
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="enableNetTime">开启/禁用网际网络时间协议</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int EnableNetTime(string localIp, int localPort, string sn, string serverIp, bool enableNetTime)
        {
            // Keeps localIp and leaves needReboot false.
            return EnableNetTime(localIp, localPort, sn, serverIp, enableNetTime, false);
        }

        /// <summary>
        /// 开启/禁用网际网络时间协议
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="enableNetTime">开启/禁用网际网络时间协议</param>
        /// <param name="needReboot">是否需要重启</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int EnableNetTime(string localIp, int localPort, string sn, string serverIp, bool enableNetTime, bool needReboot)
        {
            int result = 0;

            Logger.Info(string.Format("[{0}]设备正在{1}网络时间......", sn, enableNetTime ? "启用" : "关闭"));

            // Group 6002 with sntp 1 to enable and 0 to disable, written as an unquoted number.
            string cmd = @"SKCFG{""sn"":""" + sn + @""",""group"":6002,""sntp"":" + (enableNetTime ? "1" : "0") + @"}";

            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, serverIp, UDP_SERVER_PORT);
            List<ShortUDPServiceComResponse> responses = shortUDPServiceCom.SendSync(cmd);
            if (responses == null || responses.Count == 0)
            {
                // No reply at all gives 2. The message names the action that was attempted, enable
                // or disable.
                Logger.Error(string.Format("[{0}]设备无应答，{1}网络时间失败。", sn, enableNetTime ? "启用" : "关闭"));
                result = 2;
            }
            else if ("config ok".Equals(responses[0].Message))
            {
                // Only config ok as the first reply gives 0.
                result = 0;
                Logger.Info(string.Format("[{0}]设备{1}网络时间成功。", sn, enableNetTime ? "启用" : "关闭"));

                if (needReboot)
                {
                    // As in ModifyIP, the reboot runs only after success, from
                    // CommunicateFactory.LocalIP, and its own result does not change the 0
                    // returned here.
                    this.Reboot(localPort, sn, serverIp);
                }
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备{1}网络时间失败。原因：{2}", sn, enableNetTime ? "启用" : "关闭",responses[0].Message));
            }

            return result;
        }

        /// <summary>
        /// 开启/禁用平台呼吸
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="enableHeart">开启/禁用平台呼吸</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int EnableHeart(int localPort, string sn, string serverIp, bool enableHeart)
        {
            // Leaves needReboot false.
            return EnableHeart(localPort, sn, serverIp, enableHeart, false);
        }

        /// <summary>
        /// 开启/禁用平台呼吸
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="enableHeart">开启/禁用平台呼吸</param>
        /// <param name="needReboot">是否需要重启</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int EnableHeart(int localPort, string sn, string serverIp, bool enableHeart, bool needReboot)
        {
            // Supplies CommunicateFactory.LocalIP and keeps needReboot.
            return EnableHeart(CommunicateFactory.LocalIP, localPort, sn, serverIp, enableHeart, needReboot);
        }

        /// <summary>
        /// 开启/禁用平台呼吸
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="enableHeart">开启/禁用平台呼吸</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int EnableHeart(string localIp, int localPort, string sn, string serverIp, bool enableHeart)
        {
            // Keeps localIp and leaves needReboot false.
            return EnableHeart(localIp, localPort, sn, serverIp, enableHeart, false);
        }

        /// <summary>
        /// 开启/禁用平台呼吸
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="enableHeart">开启/禁用平台呼吸</param>
        /// <param name="needReboot">是否需要重启</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int EnableHeart(string localIp, int localPort, string sn, string serverIp, bool enableHeart, bool needReboot)
        {
            int result = 0;

            Logger.Info(string.Format("[{0}]设备正在{1}心跳......", sn, enableHeart ? "启用" : "关闭"));

            // Uses the same group 6003 as ConfigMqtt but sends only the heart field, 1 to enable
            // and 0 to disable, so the broker settings are not part of this command.
            string cmd = @"SKCFG{""sn"":""" + sn + @""",""group"":6003,""heart"":" + (enableHeart ? "1" : "0") + @"}";

            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, serverIp, UDP_SERVER_PORT);
            List<ShortUDPServiceComResponse> responses = shortUDPServiceCom.SendSync(cmd);
            if (responses == null || responses.Count == 0)
            {
                Logger.Error(string.Format("[{0}]设备无应答，{1}心跳失败。", sn, enableHeart ? "启用" : "关闭"));
                result = 2;
            }
            else if ("config ok".Equals(responses[0].Message))
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备{1}心跳成功。", sn, enableHeart ? "启用" : "关闭"));

                if (needReboot)
                {
                    // Runs only after config ok, through the Reboot overload that uses
                    // CommunicateFactory.LocalIP. The reboot's return code is ignored.
                    this.Reboot(localPort, sn, serverIp);
                }
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备{1}心跳失败。原因：{2}", sn, enableHeart ? "启用" : "关闭",responses[0].Message));
            }

            return result;
        }

        /// <summary>
        /// 远程开门
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="openDoorTime">开门时长（单位10毫秒）</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int RemoteOpenByUdp(int localPort, string sn, string serverIp, int openDoorTime)
        {
            // Supplies CommunicateFactory.LocalIP and delegates.
            return RemoteOpenByUdp(CommunicateFactory.LocalIP, localPort, sn, serverIp, openDoorTime);
        }

        /// <summary>
        /// 远程开门
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="openDoorTime">开门时长（单位10毫秒）</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int RemoteOpenByUdp(string localIp, int localPort, string sn, string serverIp, int openDoorTime)
        {
            int result = 0;

            Logger.Info(string.Format("[{0}]设备正在远程开门......", sn));

            // openDoor carries the duration as given, with no conversion. At 10 ms per unit, 300
            // holds the door open for 3 seconds.
            string cmd = @"SKCFG{""sn"":""" + sn + @""",""group"":5001,""openDoor"":" + openDoorTime + @"}";

            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, serverIp, UDP_SERVER_PORT);
            List<ShortUDPServiceComResponse> responses = shortUDPServiceCom.SendSync(cmd);
            if (responses == null || responses.Count == 0)
            {
                Logger.Error(string.Format("[{0}]设备无应答，远程开门失败。", sn));
                result = 2;
            }
            else if ("err:99".Equals(responses[0].Message))
            {
                // Success here is err:99, not config ok, so a config ok reply would be counted as
                // a failure with code 1.
                result = 0;
                Logger.Info(string.Format("[{0}]设备远程开门成功。", sn));
            }
            else
            {
                // The first reply's text is logged as the reason for any result other than err:99.
                result = 1;
                Logger.Error(string.Format("[{0}]设备远程开门失败。原因：{1}", sn, responses[0].Message));
            }

            return result;
        }

        /// <summary>
        /// 校正时间
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="datetime">时间</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int SetDateTimeByUdp(int localPort, string sn, string serverIp, DateTime datetime)
        {
            return SetDateTimeByUdp(CommunicateFactory.LocalIP, localPort, sn, serverIp, datetime);
        }

        /// <summary>
        /// 校正时间
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="datetime">时间</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int SetDateTimeByUdp(string localIp, int localPort, string sn, string serverIp, DateTime datetime)
        {
            int result = 0;

            Logger.Info(string.Format("[{0}]设备正在校正时间......", sn));

            // HH is the 24-hour clock, so a time of five past two in the afternoon is sent as
            // 14:05:00. Seconds are kept and fractions of a second are dropped.
            string cmd = @"SKCFG{""sn"":""" + sn + @""",""group"":1001,""dateTime"":""" + datetime.ToString("yyyy-MM-dd HH:mm:ss") + @"""}";

            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, serverIp, UDP_SERVER_PORT);
            List<ShortUDPServiceComResponse> responses = shortUDPServiceCom.SendSync(cmd);
            if (responses == null || responses.Count == 0)
            {
                Logger.Error(string.Format("[{0}]设备无应答，校正时间失败。", sn));
                result = 2;
            }
            else if ("config ok".Equals(responses[0].Message))
            {
                // Only config ok as the first reply counts. The device's clock is not read back to
                // confirm the value.
                result = 0;
                Logger.Info(string.Format("[{0}]设备校正时间成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备校正时间失败。原因：{1}", sn, responses[0].Message));
            }

            return result;
        }

        /// <summary>
        /// 设置蓝牙通讯密钥
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="key">密钥</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ConfigBlueSecretByUdp(int localPort, string sn, string serverIp, string key)
        {
            return ConfigBlueSecretByUdp(CommunicateFactory.LocalIP, localPort, sn, serverIp, key);
        }

        /// <summary>
        /// 设置蓝牙通讯密钥
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="key">密钥</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ConfigBlueSecretByUdp(string localIp, int localPort, string sn, string serverIp, string key)
        {
            int result = 0;

            Logger.Info(string.Format("[{0}]设备正在设置蓝牙通讯密钥......", sn));

            // Group 2002 with qrApp 5 and keyType "1" fixed. Only sn and key change between calls,
            // and key is placed inside quotes exactly as given.
            string cmd = @"SKCFG{""sn"":""" + sn + @""",""group"":2002,""qrApp"":5,""qrKey"":""" + key + @""",""keyType"":""1""}";

            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, serverIp, UDP_SERVER_PORT);
            List<ShortUDPServiceComResponse> responses = shortUDPServiceCom.SendSync(cmd);
            if (responses == null || responses.Count == 0)
            {
                Logger.Error(string.Format("[{0}]设备无应答，设置蓝牙通讯密钥失败。", sn));
                result = 2;
            }
            else if ("config ok".Equals(responses[0].Message))
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备设置蓝牙通讯密钥成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备设置蓝牙通讯密钥失败。原因：{1}", sn, responses[0].Message));
            }

            return result;
        }

        /// <summary>
        /// 设置二维码截取规则
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="cutStart">二维码截取开始位置（从0开始）</param>
        /// <param name="cutLength">二维码截取长度，为0时表示整段截取</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ConfigQrcodeCutRuleByUdp(int localPort, string sn, string serverIp, int cutStart, int cutLength)
        {
            return ConfigQrcodeCutRuleByUdp(CommunicateFactory.LocalIP, localPort, sn, serverIp, cutStart, cutLength);
        }

        /// <summary>
        /// 设置二维码截取规则
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="cutStart">二维码截取开始位置（从0开始）</param>
        /// <param name="cutLength">二维码截取长度，为0时表示整段截取</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ConfigQrcodeCutRuleByUdp(string localIp, int localPort, string sn, string serverIp, int cutStart, int cutLength)
        {
            int result = 0;

            Logger.Info(string.Format("[{0}]设备正在设置二维码截取规则......", sn));

            // Same group 2002 and qrApp 5 as ConfigBlueSecretByUdp, but carrying the cut fields as
            // unquoted numbers. cutStart 3 with cutLength 0 gives "cutStart":3,"cutLength":0.
            string cmd = @"SKCFG{""sn"":""" + sn + @""",""group"":2002,""qrApp"":5,""cutStart"":" + cutStart + @",""cutLength"":" + cutLength + @"}";

            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, serverIp, UDP_SERVER_PORT);
            List<ShortUDPServiceComResponse> responses = shortUDPServiceCom.SendSync(cmd);
            if (responses == null || responses.Count == 0)
            {
                Logger.Error(string.Format("[{0}]设备无应答，设置二维码截取规则失败。", sn));
                result = 2;
            }
            else if ("config ok".Equals(responses[0].Message))
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备设置二维码截取规则成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备设置二维码截取规则失败。原因：{1}", sn, responses[0].Message));
            }

            return result;
        }

        /// <summary>
        /// 设置门状态
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="state">门状态，0-关闭，2-常开（通行），1-常闭（禁止通行）</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int SetDoorStateByUdp(int localPort, string sn, string serverIp, int state)
        {
            return SetDoorStateByUdp(CommunicateFactory.LocalIP, localPort, sn, serverIp, state);
        }

        /// <summary>
        /// 设置门状态
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="state">门状态，0-关闭，2-常开（通行），1-常闭（禁止通行）</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int SetDoorStateByUdp(string localIp, int localPort, string sn, string serverIp, int state)
        {
            int result = 0;

            Logger.Info(string.Format("[{0}]设备正在设置门状态......", sn));

            // state goes into lockMode unchanged, so any int is sent. GetDoorStateDesc only
            // affects the log text, where values other than 0, 1 or 2 show as 未知.
            string cmd = @"SKCFG{""sn"":""" + sn + @""",""group"":5001,""lockMode"":" + state + @"}";

            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, serverIp, UDP_SERVER_PORT);
            List<ShortUDPServiceComResponse> responses = shortUDPServiceCom.SendSync(cmd);
            if (responses == null || responses.Count == 0)
            {
                // The log shows the state that was requested, since no state is read back from the
                // device.
                Logger.Error(string.Format("[{0}]设备无应答，设置门状态失败：{1}", sn, GetDoorStateDesc(state)));
                result = 2;
            }
            else if ("config ok".Equals(responses[0].Message))
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备设置门状态成功：{1}", sn, GetDoorStateDesc(state)));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备设置门状态失败：{1}。原因：{2}", sn, GetDoorStateDesc(state), responses[0].Message));
            }

            return result;
        }

        /// <summary>
        /// 设置正反序
        /// </summary>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="order">0-小端，1-大端</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int SetCardOrderByUdp(int localPort, string sn, string serverIp, int order)
        {
            return SetCardOrderByUdp(CommunicateFactory.LocalIP, localPort, sn, serverIp, order);
        }

        /// <summary>
        /// 设置正反序
        /// </summary>
        /// <param name="localIp">本地IP</param>
        /// <param name="localPort">本地端口</param>
        /// <param name="sn">设备序列号</param>
        /// <param name="serverIp">服务器IP</param>
        /// <param name="order">0-小端，1-大端</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int SetCardOrderByUdp(string localIp, int localPort, string sn, string serverIp, int order)
        {
            int result = 0;

            Logger.Info(string.Format("[{0}]设备正在设置正反序......", sn));

            // order goes into mfBig unchanged. The log label comes from GetCardOrderDesc, which
            // calls every non-zero value 反序.
            string cmd = @"SKCFG{""sn"":""" + sn + @""",""group"":2001,""mfBig"":" + order + @"}";

            ShortUDPServiceCom shortUDPServiceCom = new ShortUDPServiceCom(localIp, localPort, serverIp, UDP_SERVER_PORT);
            List<ShortUDPServiceComResponse> responses = shortUDPServiceCom.SendSync(cmd);
            if (responses == null || responses.Count == 0)
            {
                // As with the door-state setter, the log shows the requested order, not a value
                // confirmed by the device.
                Logger.Error(string.Format("[{0}]设备无应答，设置正反序失败：{1}", sn, GetCardOrderDesc(order)));
                result = 2;
            }
            else if ("config ok".Equals(responses[0].Message))
            {
                result = 0;
                Logger.Info(string.Format("[{0}]设备设置正反序成功：{1}", sn, GetCardOrderDesc(order)));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备设置正反序失败：{1}。原因：{2}", sn, GetCardOrderDesc(order), responses[0].Message));
            }

            return result;
        }

        /// <summary>
        /// 远程开门
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns></returns>
        public virtual int RemoteOpen(string sn)
        {
            // Takes the broker host, port, credentials and client ID from CommunicateFactory.
            return RemoteOpen(sn, CommunicateFactory.ServerIP, CommunicateFactory.MqttPort, CommunicateFactory.MqttUserName, CommunicateFactory.MqttPassword, CommunicateFactory.MqttClientID);
        }

        /// <summary>
        /// 远程开门
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">mqtt服务器主机名或IP</param>
        /// <param name="mqttPort">mqtt服务器端口</param>
        /// <param name="mqttUserName">mqtt登录用户名</param>
        /// <param name="mqttPassword">mqtt登录密码</param>
        /// <param name="mqttClientId">mqtt登录客户端ID</param>
        /// <returns></returns>
        public virtual int RemoteOpen(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            // replyId 0 and status 0 select the waiting SyncSend branch of the full overload, so
            // this form blocks until a door-open response or a null result.
            return RemoteOpen(sn, 0, 0, mqttHostName, mqttPort, mqttUserName, mqttPassword, mqttClientId);
        }

        /// <summary>
        /// 远程开门
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="replyId">命令回复ID</param>
        /// <param name="status">结果，0-允许通行，1-禁止通行</param>
        /// <returns></returns>
        public virtual int RemoteOpen(string sn, long replyId, byte status)
        {
            // Fills the broker settings from CommunicateFactory. A replyId above 0 then makes the
            // call a one-way reply instead of a wait.
            return RemoteOpen(sn, replyId, status, CommunicateFactory.ServerIP, CommunicateFactory.MqttPort, CommunicateFactory.MqttUserName, CommunicateFactory.MqttPassword, CommunicateFactory.MqttClientID);
        }

        /// <summary>
        /// 远程开门
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="replyId">命令回复ID</param>
        /// <param name="status">结果，0-允许通行，1-禁止通行</param>
        /// <param name="mqttHostName">mqtt服务器主机名或IP</param>
        /// <param name="mqttPort">mqtt服务器端口</param>
        /// <param name="mqttUserName">mqtt登录用户名</param>
        /// <param name="mqttPassword">mqtt登录密码</param>
        /// <param name="mqttClientId">mqtt登录客户端ID</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int RemoteOpen(string sn, long replyId, byte status, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            int result = 0;
            // A new request package is built per call and carries sn as its DeviceSN.
            SKDoorOpenReqPackage request = new SKDoorOpenReqPackage();
            request.DeviceSN = sn;
            // DisplayMsg is set only when status is 1, with the padded text shown; for status 0 it
            // is not set here.
            if (status == 1)
            {
                request.DisplayMsg = " 禁止通行 ";
            }

            // A positive replyId answers an earlier request identified by that ID. Zero or a
            // negative value falls through to the active remote-open path below.
            if (replyId > 0)
            {
                request.CommandReplyID = replyId;
                request.Status = status;
                request.CommandReply = 0;
                // Send does not wait for an answer, so this branch returns 0 whether or not the
                // device acts on the reply.
                request.Send(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId, 0);

                Logger.Info(string.Format("向[{0}]设备发送{1}请求成功。", sn, status == 0 ? "开门" : "不开门"));
            }
            else
            {
                Logger.Info(string.Format("[{0}]设备正在远程开门......", sn));

                // In this branch the request's Status is not set. The returned package's Status
                // alone decides between 0 and 1.
                SKDoorOpenResPackage response = request.SyncSend<SKDoorOpenResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
                // A null response from SyncSend gives 2; the log line attributes it to the server
                // not answering.
                if (response == null)
                {
                    result = 2;
                    // Nothing is retried: one missed response ends the call with 2.
                    Logger.Error(string.Format("服务器无应答，[{0}]设备远程开门失败。", sn));
                }
                else if (response.Status == 0)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备远程开门成功。", sn));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备远程开门失败。", sn));
                }

            }

            return result;
        }

        /// <summary>
        /// 校正时间
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="datetime">时间</param>
        /// <returns></returns>
        public virtual int SetDateTime(string sn, DateTime datetime)
        {
            return SetDateTime(sn, CommunicateFactory.ServerIP, CommunicateFactory.MqttPort, CommunicateFactory.MqttUserName, CommunicateFactory.MqttPassword, CommunicateFactory.MqttClientID, datetime);
        }

        /// <summary>
        /// 校正时间
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">mqtt服务器主机名或IP</param>
        /// <param name="mqttPort">mqtt服务器端口</param>
        /// <param name="mqttUserName">mqtt登录用户名</param>
        /// <param name="mqttPassword">mqtt登录密码</param>
        /// <param name="mqttClientId">mqtt登录客户端ID</param>
        /// <param name="datetime">时间</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int SetDateTime(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId, DateTime datetime)
        {
            Logger.Info(string.Format("[{0}]设备正在校正时间......", sn));

            int result = 0;
            SKSetTimeReqPackage request = new SKSetTimeReqPackage();
            request.DeviceSN = sn;
            // Same text format as SetDateTimeByUdp, so both channels send 24-hour time with
            // seconds.
            request.Datetime = datetime.ToString("yyyy-MM-dd HH:mm:ss");
            
            // A null response gives 2, Status 0 gives 0 and any other Status gives 1, the same
            // mapping as the other MQTT methods.
            SKSetTimeResPackage response = request.SyncSend<SKSetTimeResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (response == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备校正时间失败。", sn));
            }
            else if (response.Status == 0)
            {
                result = 0;

                Logger.Info(string.Format("[{0}]设备校正时间成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备校正时间失败。", sn));
            }

            return result;

        }

        /// <summary>
        /// 清空设备所有卡
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ClearCard(string sn)
        {
            return ClearCard(sn, CommunicateFactory.ServerIP, CommunicateFactory.MqttPort, CommunicateFactory.MqttUserName, CommunicateFactory.MqttPassword, CommunicateFactory.MqttClientID);
        }

        /// <summary>
        /// 清空设备所有卡
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">mqtt服务器主机名或IP</param>
        /// <param name="mqttPort">mqtt服务器端口</param>
        /// <param name="mqttUserName">mqtt登录用户名</param>
        /// <param name="mqttPassword">mqtt登录密码</param>
        /// <param name="mqttClientId">mqtt登录客户端ID</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int ClearCard(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            Logger.Info(string.Format("[{0}]设备清空白名单......", sn));

            int result = 0;
            SKCardClearReqPackage request = new SKCardClearReqPackage();
            // Only DeviceSN is set. A single request clears every card on the device, with nothing
            // sent per card.
            request.DeviceSN = sn;

            // The response type is specific to clearing, but only its Status is read.
            SKCardClearResPackage response = request.SyncSend<SKCardClearResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (response == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备清空白名单失败。", sn));
            }
            else if (response.Status == 0)
            {
                result = 0;

                Logger.Info(string.Format("[{0}]设备清空白名单成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备清空白名单失败。", sn));
            }

            return result;

        }

        /// <summary>
        /// 下发卡片
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="cardInfo">白名单信息</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int DownloadCardInfo(string sn, SKCardInfo cardInfo)
        {
            return DownloadCardInfo(sn, CommunicateFactory.ServerIP, CommunicateFactory.MqttPort, CommunicateFactory.MqttUserName, CommunicateFactory.MqttPassword, CommunicateFactory.MqttClientID, cardInfo);
        }

        /// <summary>
        /// 下发卡片
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">mqtt服务器主机名或IP</param>
        /// <param name="mqttPort">mqtt服务器端口</param>
        /// <param name="mqttUserName">mqtt登录用户名</param>
        /// <param name="mqttPassword">mqtt登录密码</param>
        /// <param name="mqttClientId">mqtt登录客户端ID</param>
        /// <param name="cardInfo">白名单信息</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int DownloadCardInfo(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId, SKCardInfo cardInfo)
        {
            // A null cardInfo returns 0 without sending anything. That is the same code as a
            // confirmed download, so 0 alone does not prove a card reached the device.
            if (cardInfo == null)
            {
                return 0;
            }

            // Progress and success are logged at Debug, not Info, while failures stay at Error and
            // include the card's Value.
            Logger.Debug(string.Format("[{0}]设备正在下发白名单......", sn));

            int result = 0;

            SKCardInfoDownloadReqPackage request = new SKCardInfoDownloadReqPackage();
            request.DeviceSN = sn;
            // Only these five fields are copied from cardInfo into the request, which means the
            // request is built fresh each time.
            request.Value = cardInfo.Value;
            request.Flag = cardInfo.Flag;
            request.Type = cardInfo.Type;
            request.Start = cardInfo.Start;
            request.End = cardInfo.End;

            SKCardInfoDownloadResPackage response = request.SyncSend<SKCardInfoDownloadResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (response == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备下发白名单失败：{1}", sn, cardInfo.Value));
            }
            else if (response.Status == 0)
            {
                result = 0;

                Logger.Debug(string.Format("[{0}]设备下发白名单成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备下发白名单失败：{1}", sn, cardInfo.Value));
            }

            return result;
        }

        /// <summary>
        /// 批量下发卡片
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="cardInfos">白名单信息列表</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int DownloadCardInfos(string sn, List<SKCardInfo> cardInfos)
        {
            return DownloadCardInfos(sn, CommunicateFactory.ServerIP, CommunicateFactory.MqttPort, CommunicateFactory.MqttUserName, CommunicateFactory.MqttPassword, CommunicateFactory.MqttClientID, cardInfos);
        }

        /// <summary>
        /// 批量下发卡片
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">mqtt服务器主机名或IP</param>
        /// <param name="mqttPort">mqtt服务器端口</param>
        /// <param name="mqttUserName">mqtt登录用户名</param>
        /// <param name="mqttPassword">mqtt登录密码</param>
        /// <param name="mqttClientId">mqtt登录客户端ID</param>
        /// <param name="cardInfos">白名单信息列表</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int DownloadCardInfos(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId, List<SKCardInfo> cardInfos)
        {
            // A null or empty list returns 0 without sending, the same code as a confirmed batch.
            if (cardInfos == null || cardInfos.Count == 0)
            {
                return 0;
            }

            Logger.Debug(string.Format("[{0}]设备正在批量下发白名单......", sn));

            int result = 0;

            SKCardListDownloadReqPackage request = new SKCardListDownloadReqPackage();
            request.DeviceSN = sn;
            // The list is assigned whole, so every card travels in one package and one response
            // covers all of them. There is no per-card result and no splitting into smaller
            // batches.
            request.List = cardInfos;

            SKCardListDownloadResPackage response = request.SyncSend<SKCardListDownloadResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (response == null)
            {
                result = 2;
                // On failure the entire list is serialized to JSON for the log, so the log line
                // grows with the number of cards.
                Logger.Error(string.Format("服务器无应答，[{0}]设备批量下发白名单失败：{1}", sn, JsonUtil.JsonSerializeWithFormat<List<SKCardInfo>>(cardInfos)));
            }
            else if (response.Status == 0)
            {
                result = 0;

                Logger.Debug(string.Format("[{0}]设备批量下发白名单成功。", sn));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备批量下发白名单失败：{1}", sn, JsonUtil.JsonSerializeWithFormat<List<SKCardInfo>>(cardInfos)));
            }

            return result;
        }

        /// <summary>
        /// 设置门状态
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="state">门状态，0-关闭，2-常开（通行），1-常闭（禁止通行）</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int SetDoorState(string sn, int state)
        {
            return SetDoorState(sn, CommunicateFactory.ServerIP, CommunicateFactory.MqttPort, CommunicateFactory.MqttUserName, CommunicateFactory.MqttPassword, CommunicateFactory.MqttClientID, state);
        }

        /// <summary>
        /// 设置门状态
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">mqtt服务器主机名或IP</param>
        /// <param name="mqttPort">mqtt服务器端口</param>
        /// <param name="mqttUserName">mqtt登录用户名</param>
        /// <param name="mqttPassword">mqtt登录密码</param>
        /// <param name="mqttClientId">mqtt登录客户端ID</param>
        /// <param name="state">门状态，0-关闭，2-常开（通行），1-常闭（禁止通行）</param>
        /// <returns>0-成功，1-失败，2-超时未返回</returns>
        public virtual int SetDoorState(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId, int state)
        {
            Logger.Info(string.Format("[{0}]设备正在设置门状态......", sn));

            int result = 0;
            SKDoorStateSetReqPackage request = new SKDoorStateSetReqPackage();
            request.DeviceSN = sn;
            // state goes into LockMode unchanged, as in SetDoorStateByUdp; only the log label
            // depends on the range 0 to 2.
            request.LockMode = state;

            // The response is read as the generic SKSingleResPackage, and only its Status is used.
            SKSingleResPackage response = request.SyncSend<SKSingleResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (response == null)
            {
                result = 2;
                Logger.Error(string.Format("服务器无应答，[{0}]设备设置门状态失败：{1}", sn, GetDoorStateDesc(state)));
            }
            else if (response.Status == 0)
            {
                result = 0;

                Logger.Info(string.Format("[{0}]设备设置门状态成功：{1}", sn, GetDoorStateDesc(state)));
            }
            else
            {
                result = 1;
                Logger.Error(string.Format("[{0}]设备设置门状态失败：{1}", sn, GetDoorStateDesc(state)));
            }

            return result;

        }

        /// <summary>
        /// 查询门状态
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <returns>门状态，0-关闭，2-常开（通行），1-常闭（禁止通行），结果为null表示超时未返回</returns>
        public virtual SKDoorStatusQueryResPackage SearchDoorStatus(string sn)
        {
            return SearchDoorStatus(sn, CommunicateFactory.ServerIP, CommunicateFactory.MqttPort, CommunicateFactory.MqttUserName, CommunicateFactory.MqttPassword, CommunicateFactory.MqttClientID);
        }

        /// <summary>
        /// 查询门状态
        /// </summary>
        /// <param name="sn">设备序列号</param>
        /// <param name="mqttHostName">mqtt服务器主机名或IP</param>
        /// <param name="mqttPort">mqtt服务器端口</param>
        /// <param name="mqttUserName">mqtt登录用户名</param>
        /// <param name="mqttPassword">mqtt登录密码</param>
        /// <param name="mqttClientId">mqtt登录客户端ID</param>
        /// <returns>门状态，0-关闭，2-常开（通行），1-常闭（禁止通行）</returns>
        public virtual SKDoorStatusQueryResPackage SearchDoorStatus(string sn, string mqttHostName, int mqttPort, string mqttUserName, string mqttPassword, string mqttClientId)
        {
            Logger.Debug(string.Format("[{0}]设备正在查询门状态......", sn));

            SKDoorStatusQueryReqPackage request = new SKDoorStatusQueryReqPackage();
            request.DeviceSN = sn;

            // Unlike the setters, the result is the response package itself, not a numeric code.
            SKDoorStatusQueryResPackage response = request.SyncSend<SKDoorStatusQueryResPackage>(mqttHostName, mqttPort.ToString(), mqttUserName, mqttPassword, mqttClientId);
            if (response == null)
            {
                Logger.Error(string.Format("服务器无应答，[{0}]设备查询门状态失败", sn));
            }
            else if (response.Status == 0)
            {
                Logger.Debug(string.Format("[{0}]设备查询门状态成功", sn));
            }
            else
            {
                Logger.Error(string.Format("[{0}]设备查询门状态失败", sn));
            }

            // The package is returned in all three cases. Callers must check for null (no
            // response) and for a non-zero Status before reading the door state; the method itself
            // only logs the difference.
            return response;
        }

        /// <summary>
        /// 获取门状态描述
        /// </summary>
        /// <param name="state">门状态，0-关闭，2-常开（通行），1-常闭（禁止通行）</param>
        /// <returns></returns>
        public static string GetDoorStateDesc(int state)
        {
            // Any state other than 0, 1 or 2, such as -1 or 3, keeps this label. Both door-state
            // setters and their failure logs use it.
            string desc = "未知";

            switch (state)
            {
                case 0:
                    desc = "关闭";
                    break;
                // 1 is labelled 常闭 and 2 常开, following the order in the parameter comment, not
                // numeric closeness to 0.
                case 1:
                    desc = "常闭";
                    break;
                case 2:
                    desc = "常开";
                    break;
            }

            return desc;
        }

        /// <summary>
        /// 获取正反序描述
        /// </summary>
        /// <param name="order">0-小端，1-大端</param>
        /// <returns></returns>
        private static string GetCardOrderDesc(int order)
        {
            // Only 0 gives 正序. 1 and any other value, such as 2 or -1, give 反序, so an unexpected
            // order is labelled as reversed rather than unknown.
            return order == 0 ? "正序" : "反序";
        }
    }
}
