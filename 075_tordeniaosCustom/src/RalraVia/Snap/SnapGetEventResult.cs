/*
 * Result contract wrapping one snapshot event read from the "eventInfo" member.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Newtonsoft.Json;

namespace tordenia.os.Custom.RalraVia.Snap
{
    [Serializable, DataContract]
    public class SnapGetEventResult
    {
        [DataMember(Name = "eventInfo")]
        public SnapGetEventData eventInfo { get; set; }
    }
}
