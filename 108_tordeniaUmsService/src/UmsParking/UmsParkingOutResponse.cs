/*
 * Exit-report reply that adds nothing to UmsParkingResponse; the constructor only chains to the
 * base.
 */
using System.Runtime.Serialization;
namespace tordenia.UmsService.UmsParking
{
    [DataContract]
    public class UmsParkingOutResponse : UmsParkingResponse
    {
        public UmsParkingOutResponse() : base()
        { }
    }
}
