/*
 * Refund response that can be turned into the pay response reported for a payment that failed.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Ums
{
    [Serializable]
    [DataContract]
    public class UmsNoPswPayRefundResponse : UmsNoPswPayResponseBase
    {
        /// <summary>
        /// ErrCode "00" (refund done) yields code "999" with a message that the payment failed and
        /// was refunded. Any other code is passed through, with a message that the refund also
        /// failed followed by ErrMsg.
        /// </summary>
        public UmsNoPswPayResponse ToPayResponse()
        {
            UmsNoPswPayResponse response = new UmsNoPswPayResponse();
            switch (ErrCode)
            {
                case "00":
                    response = new UmsNoPswPayResponse("999", "无感支付失败，已退款");
                    break;
                default:
                    response = new UmsNoPswPayResponse(ErrCode, string.Format("无感支付失败，退款失败: {0}", ErrMsg));
                    break;
            }
            return response;
        }
    }    
}
