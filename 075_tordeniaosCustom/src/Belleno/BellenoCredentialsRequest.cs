/*
 * Holds a credentials request for one product and command as a data contract, adding product code,
 * command id and device list to the members inherited from ResultData.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Belleno
{
    /// <summary>
    /// 证书请求
    /// </summary>
    [ Serializable, DataContract]
    public class BellenoCredentialsRequest : ResultData
    {
        private string m_productCode;
        private string m_commandId;
        private string m_deviceCodes;
        /// <summary>
        /// 产品标识
        /// </summary>
        [DataMember(Name = "productCode")]
        public string ProductCode {
            get { return m_productCode; }
            set { m_productCode = value; }
        }
        /// <summary>
        /// 指令唯一标识
        /// </summary>
        [DataMember(Name = "commandId")]
        public string CommandId {
            get { return m_commandId; }
            set { m_commandId = value; }
        }
        /// <summary>
        /// 设备列表
        /// </summary>
        [DataMember(Name = "deviceCode")]
        public string DeviceCodes {
            get { return m_deviceCodes; }
            set { m_deviceCodes = value; }
        }
    }
}
