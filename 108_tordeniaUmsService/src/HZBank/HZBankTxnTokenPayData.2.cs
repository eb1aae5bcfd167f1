using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.HZBank
{
    #region POS交易_B扫C-获取交易Token预下单响应data json数据
    /// <summary>
    /// POS交易_B扫C-获取交易Token预下单响应data json数据
    /// </summary>
    [DataContract]
    public class HZBankTxnTokenPayData
    {
        /// <summary>
        /// Token类型
        /// </summary>
        [DataMember(Name = "tokenType")]
        public string TokenType { get; set; }

        /// <summary>
        /// 开始的Token
        /// </summary>
        [DataMember(Name = "tokenBegin")]
        public string TokenBegin { get; set; }

        /// <summary>
        /// 结束的Token
        /// </summary>
        [DataMember(Name = "tokenEnd")]
        public string TokenEnd { get; set; }

        /// <summary>
        /// Token二维码URL地址
        /// </summary>
        [DataMember(Name = "tokenCodeURL")]
        public string TokenCodeURL { get; set; }

    }
    #endregion
}
