/*
 * Reply that adds a list of access-token entries and a booking code to the code, message and
 * timestamp fields of SzZhtcResponse.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc {
    
    [DataContract]
    public class SzZhtcReservationResponse: SzZhtcResponse {
        [DataMember(Name = "data")]
        public List<TokenDara> Data { get; set; }
        
        [DataMember(Name = "bookCode")]
        public string BookCode { get; set; }
    }

    [DataContract]
    public class TokenDara {
        /// <summary>
        /// 注意！接口超过2小时会过期
        /// </summary>
        [DataMember(Name = "accessToken")]
        public string AccessToken { get; set; }
    }
}
