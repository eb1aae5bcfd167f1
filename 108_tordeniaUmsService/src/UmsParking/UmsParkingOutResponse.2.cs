/*
 * A separate DataContract type that adds no members to UmsParkingResponse.
 */
using tordenia.UmsService;
using tordenia.Util;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    [DataContract]
    public class UmsParkingOutResponse : UmsParkingResponse
    {
    }
}
