/*
 * Parking car-registration response that adds no fields to UmsParkingResponse2. Its error
 * constructor implicitly runs the parameterless base constructor first, then overwrites ErrCode
 * and ErrMsg.
 */
using System;
using tordenia.UmsService;
using tordenia.Util;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 联动优势停车插入车辆（入场）
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingCarRegisterResponse:UmsParkingResponse2
    {
        public UmsParkingCarRegisterResponse()
            : base()
        {

        }
        public UmsParkingCarRegisterResponse(string errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }
    }
}
