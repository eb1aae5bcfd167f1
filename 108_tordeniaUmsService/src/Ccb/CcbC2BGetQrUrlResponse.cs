/*
 * Holds the QR image URL from the bank's C2B QR request, serialized as QRURL, on top of the base
 * C2B response.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 建行生成二维码的回应报文
    /// </summary>
    [DataContract]
    public class CcbC2BGetQrUrlResponse : CcbC2BResponse
    {
        private String qrUrl;

        /// <summary>
        /// The success value goes unchanged to the CcbC2BResponse constructor; this class adds no
        /// checks.
        /// </summary>
        public CcbC2BGetQrUrlResponse(string success) : base(success)
        {
        }

        /// <summary>
        /// 二维码图片url地址
        /// </summary>
        [DataMember(Name = ("QRURL"))]
        public String QrUrl
        {
            set
            {
                qrUrl = value;
            }
            get
            {
                return qrUrl;
            }
        }
    }
}
