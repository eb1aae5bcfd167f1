/*
 * Request for a vehicle's real-time in-park status. Its only added member is the park identifier,
 * serialized as parkId but exposed as ParkCode.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 银联园区自营车场内状态查询请求
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingRealtimeStatusQueryRequest : UmsParkingGetRequest2
    {
        private String _parkId;

        /// <summary>
        /// 园区编号
        /// </summary>
        [DataMember(Name = "parkId")]
        public String ParkCode
        {
            get { return _parkId; }
            set { _parkId = value; }
        }
    }
}
