/*
 * Reply to a parking fee query: status and msg come from WSResult, and the fee details sit under
 * the JSON key data.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.Deal
{
    [DataContract]
    public class GetParkingFeeInfoResult : WSResult
    {
        /// <summary>
        /// 停车费用信息
        /// </summary>
        [DataMember(Name = "data")]
        public ParkingFeeInfo Data { get; set; }

        public GetParkingFeeInfoResult()
        {

        }

        public GetParkingFeeInfoResult(int status, string msg) : base(status, msg)
        {

        }
    }
}
