/*
 * Parking order response: extends UmsParkingResponse2 with a list of UmsParkingOrderResponseData
 * records under the contract member data.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    [DataContract]
    public class UmsParkingOrderResponse : UmsParkingResponse2
    {               
        /// <summary>
        /// 数据
        /// </summary>
		[DataMember(Name = "data")]
		public List<UmsParkingOrderResponseData> Data { get; set; }
    }
}
