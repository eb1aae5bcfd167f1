using System;
using System.Web.UI;
using tordenia.Util;
using tordenia.WXServices.WXPay;
using System.Security.Cryptography;
using System.Collections.Concurrent;
using System.Runtime.Serialization;

namespace tordenia.WXServices.WXPayV3
{
    /// <summary>
    /// Only code is checked by ParkInNotify, and only against "FAIL", so any other value, including
    /// null, is treated as success. Data is the raw JSON that is deserialized into BaseNotifyModel.
    /// </summary>
    public class BaseResponse
    {
        /// <summary>
        /// 返回状态
        /// SUCCESS：成功
        /// FAIL：失败
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// code不为SUCCESS的时候才有使用
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 通知内容
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// 请求单号，用户发起请求时会返回。
        /// </summary>
        public string RequestID { get; set; }

        /// <summary>
        /// 随机串
        /// </summary>
        public string Nonce { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public string Timestamp { get; set; }
        /// <summary>
        /// 证书序列号
        /// </summary>
        public string Serial { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        public string Signature { get; set; }

    }

    /// <summary>
    /// Outer envelope of a notice. The payload itself stays encrypted in resource. IsRequired has
    /// effect only where a DataContract serializer reads the type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BaseNotifyModel
    {
        /// <summary>
        /// 事件ID
        /// </summary>
        [DataMember(IsRequired = true)]
        public string id { get; set; }
        /// <summary>
        /// 事件创建时间
        /// </summary>
        [DataMember(IsRequired = true)]
        public string create_time { get; set; }
        /// <summary>
        /// Required	true
        /// 
        /// string[1,32]
        /// 
        /// 通知的类型。注明:支付成功的事件类型为TRANSACTION.SUCCESS
        /// </summary>
        [DataMember(IsRequired = true)]
        public string event_type { get; set; }
        /// <summary>
        /// Required	true	
        /// 
        /// string[4,32]	
        /// 
        /// 通知的资源数据类型，固定为encrypt-resource。
        /// </summary>
        [DataMember(IsRequired = true)]
        public string resource_type { get; set; }
        /// <summary>
        /// Required	true	string[1,64]	摘要
        /// 
        /// 回调摘要	
        /// </summary>
        [DataMember(IsRequired = true)]
        public string summary { get; set; }
        /// <summary>
        /// Required	true	object（Resource）	
        /// </summary>
        [DataMember(IsRequired = true)]
        public Resource resource { get; set; }
    }

    /// <summary>
    /// ciphertext, nonce and associated_data are passed unchanged to WxSignature.AesGcmDecrypt
    /// together with the APIv3 key. Altering any of them makes decryption fail.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Resource
    {
        #region ------ 属性 ------

        /// <summary>
        /// 加密算法类型
        /// </summary>
        [DataMember(IsRequired = true)]
        public string algorithm { get; set; }


        /// <summary>
        /// Required	true	string[8,32760]	
        /// 
        /// 经APIv3密钥解密后可得到通知内容JSON.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ciphertext { get; set; }

        /// <summary>
        /// Required	false	
        /// 
        /// string[1,128]	附加数据	
        /// </summary>
        [DataMember(IsRequired = false)]
        public string associated_data { get; set; }

        /// <summary>
        /// Required	true	随机串
        /// </summary>
        [DataMember(IsRequired = true)]
        public string nonce { get; set; }

        /// <summary>
        /// Required false 原始回调类型
        /// </summary>
        [DataMember(IsRequired = false)]
        public string original_type { get; set; }
        #endregion

    }
}
