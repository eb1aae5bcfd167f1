/*
 * Extends the base response with five strings that data-contract serialization maps to the JSON
 * names transactionTime, transactionDate, settlementDate, retrievalRefNum and thirdPartyName. Each
 * value is kept as raw text: nothing here parses or checks the formats given in the member
 * comments, so a caller that needs a date must parse it, and the MMDD dates carry no year. The
 * error code and message come from the base response type.
 */
using tordenia.Util;
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosB2C
{
    /// <summary>
    /// 企业付款退款响应参数
    /// </summary>
    [DataContract]
    public class PosB2CRefundResponse : PosB2CResponse
    {
        #region 属性定义

        /// <summary>
        /// 交易时间，格式为HHmmss
        /// </summary>
        [DataMember(Name = "transactionTime")]
        public string TransactionTime
        {
            get;
            set;
        }

        /// <summary>
        /// 交易日期，格式为MMDD
        /// </summary>
        [DataMember(Name = "transactionDate")]
        public string TransactionDate
        {
            get;
            set;
        }

        /// <summary>
        /// 清算日期：MMDD
        /// </summary>
        [DataMember(Name = "settlementDate")]
        public string SettlementDate
        {
            get;
            set;
        }

        /// <summary>
        /// 参考号，字母和数字组成
        /// </summary>
        [DataMember(Name = "retrievalRefNum")]
        public string RetrievalRefNum
        {
            get;
            set;
        }

        /// <summary>
        /// 收单机构代码
        /// </summary>
        [DataMember(Name = "thirdPartyName")]
        public string ThirdPartyName
        {
            get;
            set;
        }
        #endregion 属性定义

        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PosB2CRefundResponse()
        {
        }
        #endregion 构造函数
    }
}
