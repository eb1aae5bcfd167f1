using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using tordenia.WXServices.User;
using tordenia.WXServices.WXPayV3;
using LitJson;
using Newtonsoft.Json;
using System;

namespace tordenia.WXServices
{
    /// <summary>
    /// 商户功能开通状态信息
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public class WXBusinessInfo
    {
        /// <summary>
        /// 门店是否已经开通(1：已经开通，0：未开通）
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "open_store")]
        public int OpenStore { get; set; }
        /// <summary>
        /// 扫一扫是否已经开通(1：已经开通，0：未开通）
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "open_scan")]
        public int OpenScan { get; set; }
        /// <summary>
        /// 微信支付是否已经开通(1：已经开通，0：未开通）
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "open_pay")]
        public int OpenPay { get; set; }
        /// <summary>
        /// 微信卡券是否已经开通(1：已经开通，0：未开通）
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "open_card")]
        public int OpenCard { get; set; }
        /// <summary>
        /// 微信摇一摇是否已经开通(1：已经开通，0：未开通）
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "open_shake")]
        public int OpenShake { get; set; }
    }
}
