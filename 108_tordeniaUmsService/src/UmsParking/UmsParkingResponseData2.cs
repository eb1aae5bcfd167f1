/*
 * Empty data contract with only a parameterless constructor; it adds no members.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    [Serializable]
    [DataContract]
    public class UmsParkingResponseData2
    {
        public UmsParkingResponseData2() 
        { }
    }
}
