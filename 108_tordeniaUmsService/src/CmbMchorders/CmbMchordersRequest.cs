/*
 * Holds the fields that every CmbMchorders request shares: version, encoding, signature, signing
 * method, merchant number, merchant order number and user ID. The B2C pay and refund-query
 * requests inherit it, so a property added here is serialized with each of them under its
 * DataMember name. The constructor fills only version, encoding and signing method. Sign stays
 * null until a caller stores a value, because nothing in these classes computes it.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.CmbMchorders
{
    [Serializable]
    [DataContract]
    public class CmbMchordersRequest
    {
        /// <summary>
        /// 版本信息
        /// </summary>
        private String version;

        /// <summary>
        /// 编码方式
        /// </summary>
        private String encoding;
        /// <summary>
        /// 签名
        /// </summary>
        private String sign;
        /// <summary>
        /// 签名方法
        /// </summary>
        private String signMethod;
        /// <summary>
        /// 商户号
        /// </summary>
        private String merId;
        /// <summary>
        /// 商户订单号
        /// </summary>
        private String orderId;

        /// <summary>
        /// 用户ID
        /// </summary>
        private String userId;


        [DataMember(Name = "version")]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        [DataMember(Name = "encoding")]
        public string Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }

        [DataMember(Name = "signMethod")]
        public string SignMethod
        {
            get { return signMethod; }
            set { signMethod = value; }
        }

        [DataMember(Name = "merId")]
        public string MerId
        {
            get { return merId; }
            set { merId = value; }
        }

        [DataMember(Name = "orderId")]
        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }

        [DataMember(Name = "userId")]
        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// Runs before any derived constructor, so the B2C pay request sets its currency after
        /// these three defaults are in place. MerId, OrderId and UserId start null.
        /// </summary>
        public CmbMchordersRequest()
        {
            this.Version = "0.0.1";  // 版本号
            this.Encoding = "UTF-8"; // 编码方式
            this.SignMethod = "02";
        }
    }
}
