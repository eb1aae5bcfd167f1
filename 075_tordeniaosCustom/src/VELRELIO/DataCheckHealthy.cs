/*
 * The body for the device health check message. It holds a park id and a server time string, and
 * both are required members.
 */
using System;
using System.Runtime.Serialization;

#region ECPark链接通用库所需的名空间

using tordenia.os.Custom.VELRELIO;

#endregion

namespace tordenia.os.Custom.VELRELIO
{
    /// <summary>
    /// 1.2.5 接口设备监测
    /// </summary>
    [DataContract]
    [Serializable]
    public class DataCheckHealthy : DataBody
    {
        #region 构造函数
        /// <summary>
        /// Both members start as empty strings rather than null, so an unfilled instance still
        /// writes both required keys.
        /// </summary>
        public DataCheckHealthy()
        {
            this.parkId = "";
            this.serverTime = "";
        }
        #endregion

        #region Implements DataInterface
        private string _parkId;

        /// <summary>
        /// 车场编号
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string parkId
        {
            get { return _parkId; }
            set { _parkId = value; }
        }

        /// <summary>
        /// The server time is kept as text. Nothing here enforces the documented YYYYMMDDHHmmssSSS
        /// layout.
        /// </summary>
        private string _serverTime;

        /// <summary>
        /// 服务时间
        /// 格式：YYYYMMDDHHmmssSSS
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string serverTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }

        #endregion
    }
}
