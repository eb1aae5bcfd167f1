using System;

namespace  tordenia.UmsService.ICBC
{
    /// <summary>
    /// 工行C2B支付响应数据
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ICBCC2BPayResponseData
    {
        /// <summary>
        /// 返回码
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "return_code")]
        public string ReturnCode { get; set; }

        /// <summary>
        /// 返回信息
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "return_msg")]
        public string ReturnMsg { get; set; }

        /// <summary>
        /// 消息标识
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "msg_id")]
        public string MsgId { get; set; }

        /// <summary>
        /// 交易二维码
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "qrcode")]
        public string Qrcode { get; set; }

        /// <summary>
        /// 商户附加数据
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "attach")]
        public string Attach { get; set; }

    }
}
