/*
 * Starts and stops one process-wide WebSocket server for intercom traffic, driven by system
 * settings. StartService loads the settings through SysInfoSetService and returns 0 if they can't
 * be read or WebSocketEnabled isn't "1". Otherwise it resolves the port and certificate options,
 * attaches an intercom processor to the shared CaWebSocketServer and opens it, returning 1 on
 * success or 2 on failure. _server is filled only after a successful open, so CloseService does
 * nothing when start never succeeded.
 */
using tordenia.os.Communicator.WebSockets;
using tordenia.os.CATone.IntercomRecord;
using tordenia.os.CATone.SysInfoSet;
using tordenia.os.Util;
using System;

namespace tordenia.os.CATone.Server
{
	/// <summary>
	/// WebSocket工具类
	/// 车安通websocket服务工具类
	/// </summary>
    public class CatWebSocketUtil
    {
		private static ICaWebSocketServer _server = null;

		/// <summary>
		/// 启动服务
		/// </summary>
		/// <returns>0-没有配置;1-启动成功;2-启动失败</returns>
		public static int StartService()
		{
			CatSysInfoSetModel sysInfoSet = null;
			// Any exception while loading settings is swallowed. sysInfoSet then stays null, and
			// the check below returns 0.
			try
			{
				SysInfoSetService sysInfoSetService = ObjectFactory.GetService<SysInfoSetService>();
				ResResult qryRes = sysInfoSetService.GetSysInfoSet();
				if (qryRes != null && qryRes.Data2 != null)
				{
					sysInfoSet = qryRes.Data2 as CatSysInfoSetModel;
				}
			}
			catch { }

			if (!(sysInfoSet != null && "1".Equals(sysInfoSet.GetItemValue("WebSocketEnabled"))))
			{
				return 0;
			}

			int port = 1234;
			// TryParse writes 0 to port when the value is missing or not numeric, which overwrites
			// the 1234 set above. The check below restores 1234 for 0 and for negative values:
			// "abc" gives 0, then 1234, while "8080" stays 8080.
			int.TryParse(sysInfoSet.GetItemValue("WebSocketPort"), out port);
			if (port <= 0)
			{
				port = 1234;
			}

			int res = 1;
			// Only the exact string "1" turns certificate use on. Any other value, including null,
			// leaves it off.
			bool useCert = "1".Equals(sysInfoSet.GetItemValue("WebSocketUseCert"));
			string certFilePath = sysInfoSet.GetItemValue("WebSocketCertFilePath");
			string certPassword = sysInfoSet.GetItemValue("WebSocketCertPassword");
			string webSocketSecurity = sysInfoSet.GetItemValue("WebSocketSecurity");
			//实例化可视对讲数据广播网络处理程序
			var processor = new CaWebSocketIntercomProcessor(CaWebSocketServer.GetServer());

			// The service name joins the prefix with the port, so port 1234 gives
			// "IntercomService1234".
			if (CaWebSocketServer.GetServer().Open(port, string.Format("IntercomService{0}", port), useCert, certFilePath, certPassword, webSocketSecurity))
			{
				_server = CaWebSocketServer.GetServer();
				Logger.GetRoot().Info("车安通WebSocket服务启动成功");
			}
			else
			{
				Logger.GetRoot().Error("车安通WebSocket服务启动失败");
				res = 2;
			}
			return res;
		}

		/// <summary>
		/// 关闭服务
		/// </summary>
		public static void CloseService()
		{
			if (_server != null)
			{
				_server.Close();
				Logger.GetRoot().Info("车安通WebSocket服务已关闭");
			}
		}
	}
}
