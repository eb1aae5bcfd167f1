/*
 * Turns the result of a refund into the pay response reported after a failed no-password payment,
 * so the caller sees a payment failure along with the refund outcome.
 */
using System;
using System.Runtime.Serialization;
using tordenia.Util;
using Newtonsoft.Json;
namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 银商无感支付退款响应
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsSzNoPswPayRefundResponse : UmsSzNoPswPayResponseBase
    {
        /// <summary>
        /// 根据退款应答获取订单支付应答
        /// </summary>
        /// <returns></returns>
        public UmsSzNoPswPayResponse ToPayResponse()
        {
            // Every case below replaces this instance.
            UmsSzNoPswPayResponse response = new UmsSzNoPswPayResponse();
            switch (base.ErrCode)
            {
                // Code 00 means the refund went through. The payment is still reported as failed,
                // with 999 and a message saying the money was refunded.
                case "00":
                    response = new UmsSzNoPswPayResponse("999", "无感支付失败，已退款");
                    break;
                // Code 09 is passed on unchanged, and the message says the refund is still in
                // progress and appends the refund message.
                case "09":
                    response = new UmsSzNoPswPayResponse(base.ErrCode, string.Format("无感支付失败，退款处理中: {0}", base.ErrMsg));
                    break;
                // Any other code, null included, is passed on as is, with the refund message
                // appended to a refund-failed note.
                default:
                    response = new UmsSzNoPswPayResponse(base.ErrCode, string.Format("无感支付失败，退款失败: {0}", base.ErrMsg));
                    break;
            }
            return response;
        }
    }
}
