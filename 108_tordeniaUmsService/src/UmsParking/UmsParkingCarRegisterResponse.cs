/*
 * Response type whose fields all come from UmsParkingResponse2. It can be built empty or with an
 * error preset.
 */
using System;
using System.Runtime.Serialization;
using tordenia.UmsService.Ums;
using tordenia.Util;

namespace tordenia.UmsService.UmsParking
{
     [Serializable]
    [DataContract]
    public class UmsParkingCarRegisterResponse : UmsParkingResponse2
    {
        public UmsParkingCarRegisterResponse()
        { 
        }
        /// <summary>
        /// Presets the inherited ErrCode and ErrMsg for an error reply.
        /// </summary>
        public UmsParkingCarRegisterResponse(string errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }
    }
}
