using System;
using tordenia.os.Communicator;
using tordenia.os.Communicator.WebSockets;
using tordenia.os.CATone.IntercomRecord;
using tordenia.os.Util;
using tordenia.os.CATone.SysInfoSet;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// 车安通websocket服务工具类
    /// </summary>
    public class CatWebSocketUtil
    {
        /// <summary>
        /// 启动websocket服务
        /// 0未启用，1启动成功，2启动失败
        /// </summary>
        /// <returns></returns>
        public static int StartService()
        {
            #region 读取并判断是否启动服务

            // Stays null if the settings lookup throws, which then reads as "websocket disabled"
            // and returns 0.
            CatSysInfoSetModel sysInfoSet = null;
            try
            {
                var sysInfoSetSvr = ObjectFactory.GetService<SysInfoSetService>();
                ResResult res = sysInfoSetSvr.GetSysInfoSet();
                if (res != null && res.Data2 != null)
                {
                    sysInfoSet = res.Data2 as CatSysInfoSetModel;
                }
            }
            catch
            {
            }

            // Only the exact string "1" enables the service; a missing setting, an empty value or
            // any other value leaves it off.
            if (sysInfoSet == null || "1".Equals(sysInfoSet.GetItemValue("WebSocketEnabled")) == false)
            {
                // 判断是否启用websocket功能
                return 0;
            }

            // TryParse sets port to 0 on failure, so the check below is what restores the default,
            // e.g. "abc" becomes 0 and then 1234.
            int port = 1234;
            int.TryParse(sysInfoSet.GetItemValue("WebSocketPort"), out port);
            if (port <= 0)
            {
                port = 1234;
            }
            int startStatus = 1;
            bool useCert = "1".Equals(sysInfoSet.GetItemValue("WebSocketUseCert"));
            string certFile = sysInfoSet.GetItemValue("WebSocketCertFilePath");
            string certPassword = sysInfoSet.GetItemValue("WebSocketCertPassword");
            string security = sysInfoSet.GetItemValue("WebSocketSecurity");

            // 关联对讲记录数据处理器
            // 一个websocket服务器可以关联多个数据处理器
            var intercomProcessor = new CaWebSocketIntercomProcessor(CaWebSocketServer.GetServer());

            // 打开服务
            if (CaWebSocketServer.GetServer().Open(port, string.Format("IntercomService{0}", port), useCert, certFile, certPassword, security))
            {
                // Only recorded on a successful open, so CloseService does nothing after a failed
                // start.
                _server = CaWebSocketServer.GetServer();
                Logger.GetRoot().Info("车安通WebSocket服务启动成功");
            }
            else
            {
                Logger.GetRoot().Error("车安通WebSocket服务启动失败");
                startStatus = 2;
            }

            return startStatus;

            #endregion
        }

        /// <summary>
        /// 关闭websocket服务
        /// </summary>
        public static void CloseService()
        {
            // Close is skipped when the service was never started or failed to open.
            if (_server != null)
            {
                _server.Close();
                Logger.GetRoot().Info("车安通WebSocket服务已关闭");
            }
        }

        private static ICaWebSocketServer _server = null;
    }
}
