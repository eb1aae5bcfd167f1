/*
 * Close-auto-pay reply with no fields of its own beyond UmsParkingResponse2.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    [Serializable]
    [DataContract]
    public class UmsParkingCloseAutoPayResponse : UmsParkingResponse2
    {
    }
}
