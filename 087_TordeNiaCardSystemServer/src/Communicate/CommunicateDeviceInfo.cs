/*
 * Holds a host's IP and port, optionally filled from a DataRow whose IP and Port columns are read
 * by name.
 */
using System;
using System.Data;

namespace TordeNia.CardSystem.Server.Communicate
{
    public class CommunicateDeviceInfo
    {
        /// <summary>
        /// 主机IP地址
        /// </summary>
        public String IP { get; set; }
        /// <summary>
        /// 主机端口
        /// </summary>
        public Int32 Port { get; set; }

        public CommunicateDeviceInfo()
        {

        }

        public CommunicateDeviceInfo(DataRow row)
        {
            IP = Convert.ToString(row["IP"]);
            // A null Port cell leaves Port at 0, since converting DBNull would throw.
            if (row["Port"] != DBNull.Value)
            {
                Port = Convert.ToInt32(row["Port"]);
            }
        }
    }
}
