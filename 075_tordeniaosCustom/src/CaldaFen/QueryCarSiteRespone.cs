using System;
using System.Linq;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using tordenia.os.Util;

namespace tordenia.os.Custom.CaldaFen
{
    /// <summary>
    /// 获取该车位是否有预约信息对象
    /// </summary>
    public class QueryCarSiteRespone : CaldafenRespone
    {
        /// <summary>
        /// 预约编号
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string plate { get; set; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        public string color { get; set; }

        /// <summary>
        /// 预约时间
        /// </summary>
        public ulong timestamp { get; set; }

        public string entrance { get; set; }

        public string doorman { get; set; }

        public uint carType { get; set; }
		
		public QueryCarSiteRespone()
		{
		}
		
		/// <summary>
		/// Sets only the result code and leaves the reservation fields at their defaults.
		/// </summary>
		public QueryCarSiteRespone(string result)
		{
			resultCode = result;
		}
    }
	
	public static class ExtensionService
    {
        /// <summary>
        /// 获取客户端与服务器通信状态
        /// </summary>
        /// <param name="tcpClient">连接对象</param>
        /// <returns>通信状态</returns>
        public static TcpState GetState(this TcpClient tcpClient)
        {
            // SingleOrDefault throws InvalidOperationException if two active connections share
            // this local and remote endpoint pair. When none matches, the result is Unknown.
            var foo = IPGlobalProperties.GetIPGlobalProperties()
              .GetActiveTcpConnections()
              .SingleOrDefault(x => x.LocalEndPoint.Equals(tcpClient.Client.LocalEndPoint)
                  && x.RemoteEndPoint.Equals(tcpClient.Client.RemoteEndPoint));

            return foo != null ? foo.State : TcpState.Unknown;
        }

        /// <summary>
        /// 测试检查设备连接状态
        /// </summary>
        /// <param name="tcpClient">连接对象</param>
        /// <returns>连接状态</returns>
        public static bool IsOnline(this TcpClient tcpClient)
        {
            // Offline when a 1000-microsecond poll reports readable with zero bytes available,
            // which is how a closed peer shows, or when the socket is not connected.
            return !((tcpClient.Client.Poll(1000, SelectMode.SelectRead) && (tcpClient.Client.Available == 0)) || !tcpClient.Client.Connected);
        }
    }
}
