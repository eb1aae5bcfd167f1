/*
 * Request payload whose properties serialize under the DataMember names. TrafficId goes out as
 * "serviceCode", so the wire name differs from the property name.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzIndustrialPark
{
    [DataContract]
    public class SzIndustrialParkRequest
    {
        [DataMember(Name = "appId")]
        public string AppId { get; set; }

        [DataMember(Name = "key")]
        public string Key { get; set; }

        [DataMember(Name = "parkId")]
        public int ParkId { get; set; }

        [DataMember(Name = "ts")]
        public string  Ts { get; set; }

        [DataMember(Name = "reqId")]
        public string ReqId { get; set; }

        [DataMember(Name = "serviceCode")]
        public string TrafficId { get; set; }

        [DataMember(Name = "plateNo")]
        public string PlateNo { get; set; }

        //值固定为0

        [DataMember(Name = "signed")]
        public int  Signed { get; set; }

        //值固定为0

        [DataMember(Name = "payMethod")]
        public int PayMethod { get; set; }

        //入场时间，yyyy-MM-dd HH:mm:ss 格式

        [DataMember(Name = "inTime")]
        public string InTime { get; set; }

    }
}
