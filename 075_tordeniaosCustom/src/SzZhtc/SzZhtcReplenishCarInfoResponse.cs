/*
 * Reply that lists, for each park code, its plate numbers. Code and message come from
 * SzZhtcResponse.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc {
    
    [DataContract]
    public class SzZhtcReplenishCarInfoResponse: SzZhtcResponse {
        [DataMember(Name = "data")]
        public List<SzZhtcReplenishCarInfoDara> Data { get; set; }
        /// <summary>
        /// Sets only code and message. Data stays null until deserialization or the caller fills
        /// it.
        /// </summary>
        public SzZhtcReplenishCarInfoResponse(int code, string msg) {
            Code = code;
            Message = msg;
        }
    }
    
    [DataContract]
    public class SzZhtcReplenishCarInfoDara {
        [DataMember(Name = "parkCode")]
        public string ParkCode { get; set; }
        /// <summary>
        /// 车牌集合
        /// </summary>
        [DataMember(Name = "plateNoList")]
        public List<string> PlateNoList { get; set; }
    }
}
