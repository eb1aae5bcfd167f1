/*
 * Request that adds a plate number, sent as plateNumber, to the fields of UmsParkingGetRequest.
 */
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.UmsParking
{
    [DataContract]
    public class UmsParkingPayPreQueryRequest : UmsParkingGetRequest
    {
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNumber")]
        public string PlateNumber { get; set; }

        public UmsParkingPayPreQueryRequest()
        {
        }
        /// <summary>
        /// The base constructor receives appId and runs first. The plate is then stored as given,
        /// with no check.
        /// </summary>
        public UmsParkingPayPreQueryRequest(string appId, string plateNumber)
            : base(appId)
        {
            PlateNumber = plateNumber;
        }
    }
}
