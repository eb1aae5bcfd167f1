#region using

//---------------------------
using System;
using System.Runtime.Serialization;
//---------------------------

#endregion

namespace tordenia.UmsService.PosB2C
{
    /// <summary>
    /// Base reply carrying an error pair; ErrMsg goes out under the key "errInfo" and is dropped
    /// when null, while errCode is always emitted.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PosB2CResponse
    {
        [DataMember(Name = "errCode")]
        public string ErrCode { get; set; }

        [DataMember(Name = "errInfo", EmitDefaultValue = false)]
        public string ErrMsg { get; set; }

        public PosB2CResponse()
        {
        }

        /// <summary>
        /// Sets both fields at once; the parameterless constructor leaves both null.
        /// </summary>
        public PosB2CResponse(string errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }
    }

    /// <summary>
    /// Adds void-payment details that serialize alongside the inherited errCode and errInfo; it has
    /// no constructor taking the error pair, so callers set ErrCode and ErrMsg through the
    /// properties, and ActualTransactionAmount, being an int, is always written, as 0 when unset.
    /// </summary>
    [DataContract]
    public class PosB2CVoidPaymentResponse : PosB2CResponse
    {
        //交易时间，HHMMSS
        [DataMember(Name = "transactionTime")]
        public string TransactionTime { get; set; }

        //交易日期，YYYYMMDD
        [DataMember(Name = "transactionDate")]
        public string TransactionDate { get; set; }

        //清分日期,YYYYMMDD
        [DataMember(Name = "settlementDate")]
        public string SettlementDate { get; set; }

        //系统跟踪号，供应商交易检索号
        [DataMember(Name = "retrievalRefNum")]
        public string RetrievalRefNum { get; set; }

        //实际交易金额，（分为单位，无小数位）
        [DataMember(Name = "actualTransactionAmount")]
        public int ActualTransactionAmount { get; set; }

        //第三方名字（如商户，景区名等)
        [DataMember(Name = "thirdPartyName")]
        public string ThirdPartyName { get; set; }
    }
}
