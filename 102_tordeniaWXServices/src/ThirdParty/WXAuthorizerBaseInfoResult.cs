/*
 * Data contract for a list response: total_count and list map to TotalCount and List, alongside
 * the fields inherited from WXResponseBase.
 */
using tordenia.CATone.WSModel;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.WXServices.ThirdParty
{
    [Serializable, DataContract]
    public class WXAuthorizerBaseInfoResult : WXResponseBase
    {
        [DataMember(Name = "total_count")]
        public int TotalCount { get; set; }
        [DataMember(Name = "list")]
        public List<WXAuthorizerBaseInfo> List { get; set; }
    }
}
