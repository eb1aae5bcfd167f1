/*
 * Carries the parking-payment notify answer: a serializable data contract that adds only
 * constructors to UmsParkingResponse2, one of which fills ErrCode and ErrMsg directly.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    #region 停车缴费请求应答
    /// <summary>
    /// 停车缴费请求应答类
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingPayNotifyResponse : UmsParkingResponse2
    {

        public UmsParkingPayNotifyResponse() { }

        public UmsParkingPayNotifyResponse(string errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }
    }
    #endregion
}
