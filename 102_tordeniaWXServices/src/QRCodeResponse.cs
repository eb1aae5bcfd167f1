/*
 * Data contract for a QR code creation response: the ticket that is later exchanged for the image,
 * expiry, url, action info, and an error code and message.
 */
using System.Runtime.Serialization;

namespace tordenia.WXServices
{
    [DataContract]
    public class QRCodeResponse
    {
        public QRCodeResponse()
        {

        }

        /// <summary>
        /// Builds an error-only response with no ticket or url.
        /// </summary>
        public QRCodeResponse(int errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }

        /// <summary>
        /// Has no DataMember, so DataContractSerializer ignores it; it holds a local value only.
        /// </summary>
        public string CodeNumber { get; set; }

        /// <summary>
        /// 获取的二维码ticket，后续可以使用ticket兑换二维码图片
        /// </summary>
        [DataMember(Name = "ticket")]
        public string Ticket
        {
            get;
            set;
        }

        /// <summary>
        /// 二维码过期时间
        /// </summary>
        [DataMember(Name = "expire_seconds", EmitDefaultValue = false)]
        public int ExpireSeconds
        {
            get;
            set;
        }

        [DataMember(Name = "url")]
        public string Url
        {
            get;
            set;
        }

        /// <summary>
        /// 二维码详细信息
        /// </summary>
        [DataMember(Name = "action_info", EmitDefaultValue = false)]
        public QRActionInfo ActionInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 错误代码
        /// </summary>
        [DataMember(Name = "errcode")]
        public int ErrCode
        {
            get;
            set;
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        [DataMember(Name = "errmsg", EmitDefaultValue = false)]
        public string ErrMsg
        {
            get;
            set;
        }
    }
}
