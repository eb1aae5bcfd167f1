/*
 * Holds a single string that data-contract serialization reads and writes under the name pmt_type;
 * the class has no logic of its own.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Cmb
{
    /// <summary>
    /// 下咄批量支付请求参数
    /// </summary>
    [Serializable]
    [DataContract]
    public class CmbPaylistRequestData
    {
        /// <summary>
        /// 代理支付交易类型
        /// </summary>
        [DataMember(Name = "pmt_type")]
        public string PmtType
        {
            get;
            set;
        }
    }
}
