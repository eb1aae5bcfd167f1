/*
 * Envelope sent to the PiaoTong invoice endpoints, serialized as JSON under the DataMember names.
 * Data holds the plain business object. PiaoTongUtil.CreatePostHttpResponse encrypts it into
 * Content, computes Sign over the other fields and then clears Data, which EmitDefaultValue false
 * drops from the output.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.PiaoTong
{
    /// <summary>
    /// 请求对象
    /// </summary>
    [Serializable]
    [DataContract]
    public class PiaoTongRequest
    {
        /// <summary>
        /// 平台编码
        /// </summary>
        [DataMember(Name = "platformCode")]
        public string PlatformCode { get; set; }

        /// <summary>
        /// 签名类型
        /// </summary>
        [DataMember(Name = "signType")]
        public string SignType { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign { get; set; }

        /// <summary>
        /// 数据格式
        /// </summary>
        [DataMember(Name = "format")]
        public string Format { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        [DataMember(Name = "timestamp")]
        public string Timestamp { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        [DataMember(Name = "version")]
        public string Version { get; set; }

        /// <summary>
        /// 请求流水号
        /// </summary>
        [DataMember(Name = "serialNo")]
        public string SerialNo { get; set; }

        /// <summary>
        /// 加密后的业务数据
        /// </summary>
        [DataMember(Name = "content")]
        public string Content { get; set; }

        /// <summary>
        /// 业务数据
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public PiaoTongRequestData Data { get; set; }

        public PiaoTongRequest()
        {
            // Defaults are applied on every construction. The timestamp is taken in local time as
            // yyyy-MM-dd HH:mm:ss, so it records when the object was built rather than when it is
            // sent, and it is part of the signed string.
            this.SignType = "RSA";
            this.Format = "JSON";
            this.Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.Version = "1.0";
        }

        public PiaoTongRequest(string platformCode, string serialNo) : this()
        {
            // The chained default constructor has already set the defaults before the platform
            // code and serial number are assigned.
            this.PlatformCode = platformCode;
            this.SerialNo = serialNo;
        }
    }
}
