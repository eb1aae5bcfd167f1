/*
 * Turns a refund result into a failed pay response, choosing its code and message from ErrCode.
 */
using System;
using tordenia.UmsService;
using tordenia.Util;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsSz
{
    [Serializable]
    [DataContract]
    public class UmsSzNoPswPayRefundResponse : UmsSzNoPswPayResponseBase
    {
        public UmsSzNoPswPayResponse ToPayResponse()
        {
            UmsSzNoPswPayResponse payResponse = new UmsSzNoPswPayResponse();
            // Only "00" replaces the code, setting "999" with a refunded message. "09" and every
            // other code keep ErrCode and append ErrMsg, so "09" with "busy" yields a
            // refund-in-progress message ending in busy.
            switch (this.ErrCode)
            {
                case "00":
                    payResponse = new UmsSzNoPswPayResponse("999", "无感支付失败，已退款");
                    break;

                case "09":
                    payResponse = new UmsSzNoPswPayResponse(this.ErrCode, string.Format("无感支付失败，退款处理中: {0}", this.ErrMsg));
                    break;

                default:
                    payResponse = new UmsSzNoPswPayResponse(this.ErrCode, string.Format("无感支付失败，退款失败: {0}", this.ErrMsg));
                    break;
            }
            return payResponse;
        }
    }
}
