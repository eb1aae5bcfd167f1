/*
 * Data contract for the answer to a parking refund notification. It carries only the inherited
 * error code and message, which the second constructor sets.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 停车退款结果通知应答类
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingRefundNotifyResponse : UmsParkingResponse2
    {
        public UmsParkingRefundNotifyResponse() { }

        public UmsParkingRefundNotifyResponse(string errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }
    }
}
