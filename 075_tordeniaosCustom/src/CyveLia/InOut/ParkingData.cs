/*
 * Plate and entry time of one parked vehicle; the entry time is a long number under inTime, not a
 * formatted string.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.InOut
{
    [DataContract]
    public class ParkingData
    {
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "carLicense")]
        public string CarLicense { get; set; }
        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(Name = "inTime")]
        public long InTime { get; set; }
    }
}
