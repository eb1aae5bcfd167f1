/*
 * Asks for a parking pre-payment query by plate number. The app id goes to UmsParkingGetRequest,
 * and the plate is sent as plateNumber.
 */
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Web;
using tordenia.Util;

namespace tordenia.UmsService.UmsParking
{
    [DataContract]
    public class UmsParkingPayPreQueryRequest : UmsParkingGetRequest
    {
        private string plateNumber;

        public UmsParkingPayPreQueryRequest() { }
        public UmsParkingPayPreQueryRequest(string appId, string plateNumber) : base(appId)
        {
            this.PlateNumber = plateNumber;
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNumber")]
        public string PlateNumber { get => plateNumber; set => plateNumber = value; }
    }
}
