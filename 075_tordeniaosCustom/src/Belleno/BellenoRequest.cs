/*
 * Carries a product code and a device code as a data contract, serialized under the names
 * productCode and deviceCode, on top of the members ResultData supplies; both properties read and
 * write their backing fields directly.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Belleno
{
    /// <summary>
    /// 数据接口
    /// </summary>
    [Serializable] [DataContractAttribute] public class BellenoRequest : ResultData
    {

        // 编号
        private string productCode;

        // 验证
        private string deviceCode;

        /// <summary>
        /// productCode
        /// </summary>
        [DataMember(Name = "productCode")]
        public string ProductCode
        {
            get { return productCode; }

            set { productCode = value; }
        }

        /// <summary>
        /// deviceCode
        /// </summary>
        [DataMember(Name = "deviceCode")]
        public string DeviceCode
        {
            get { return deviceCode; }

            set { deviceCode = value; }
        }
    }
}
