/*
 * Carries one area's map and partner settings as a data contract, keyed by AreaID and stamped with
 * the IDs and times of the operators who created and last updated it. It derives from ResultData.
 * Every member is marked IsRequired = false, so a message that omits one still deserializes, and
 * the member keeps its type's default: 0, false, null or DateTime.MinValue.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace tordenia.os.Park.Area
{
    [System.Runtime.Serialization.DataContract]
    public class BaiduConfigModel : ResultData
    {
        /// <summary>
        /// Because AreaID is a plain int, a message without it yields area 0 rather than an error.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public int AreaID{set;get;}

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public Boolean EnableBaiduMapPark4Guest { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public Boolean ShowBaiduMapBtn4Guest { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public String BaiduMapAddress4Guest { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public String BaiduAppKey { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public String BaiduAppSecret { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public String BaiduPartnerID { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public String BaiduPartnerSecret { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public int CreateOperID { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public DateTime CreateDate { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public int UpdateOperID { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public DateTime UpdateDate { get; set; }
    }
}
