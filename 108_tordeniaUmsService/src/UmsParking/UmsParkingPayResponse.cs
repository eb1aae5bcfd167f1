/*
 * Parking pay response whose second constructor sets the inherited ErrCode and ErrMsg directly, so
 * a result can be built without deserializing.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    [Serializable]
    [DataContract]
    public class UmsParkingPayResponse : UmsParkingResponse
    {
        public UmsParkingPayResponse()
          :base()
        {
        }

        public UmsParkingPayResponse(int errCode, String errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }
    }
}
