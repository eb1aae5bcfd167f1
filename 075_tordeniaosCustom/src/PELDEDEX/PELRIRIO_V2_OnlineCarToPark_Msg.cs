/*
 * Describes a topic subscription as data-contract types: a DataSubscribeDetail holds a group, an
 * online flag and a message model plus a list of SubscribeParameter entries, each pairing a topic
 * with a subString; the DataMember names give the camelCase wire keys.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELDEDEX
{
    #region 添加订阅topic新方式
    [Serializable]
    [DataContract()]
    public class DataSubscribeDetail
    {
        [DataMember(Name = "groupId")]
        public string GroupId { get; set; }

        [DataMember(Name = "online")]
        public bool Online { get; set; }

        [DataMember(Name = "messageModel")]
        public string MessageModel { get; set; }

        [DataMember(Name = "subscriptionDataList")]
        public List<SubscribeParameter> SubscriptionDataList { get; set; }

    }

    [Serializable]
    [DataContract()]
    public class SubscribeParameter
    {
        [DataMember(Name = "topic")]
        public string Topic { get; set; }

        [DataMember(Name = "subString")]
        public string SubString { get; set; }
    }
    #endregion
}
