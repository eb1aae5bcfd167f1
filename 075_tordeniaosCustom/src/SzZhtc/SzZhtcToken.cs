/*
 * Token reply returned by SzZhtcAccessTokenManager. SzZhtcUtil.CreatePostHttpResponse needs Data
 * to hold at least one entry, and it sends only the first entry's AccessToken.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc {

    [DataContract]
    public class SzZhtcToken: SzZhtcResponse {
        [DataMember(Name = "data")]
        public List<SzzhtcTokenDara> Data { get; set; }
        public SzZhtcToken() {
        }

        public SzZhtcToken(int code, string msg) {
            Code = code;
            Message = msg;
        }
    }
    
    [DataContract]
    public class SzzhtcTokenDara {
        /// <summary>
        /// 注意！接口超过2小时会过期
        /// </summary>
        [DataMember(Name = "accessToken")]
        public string AccessToken { get; set; }
    }
}
