/*
 * Declares the parking entry response, which takes all its members from UmsParkingResponse
 * unchanged.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    [DataContract]
    public class UmsParkingInResponse : UmsParkingResponse
    {
        public UmsParkingInResponse()
        {
        }
    }
}
