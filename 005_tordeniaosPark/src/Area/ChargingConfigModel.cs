// Written for the build: the charging-platform setting the cloud (076 ChargingConfigDao, WSProxyFactory) keeps per park in
// Cat_ChargingConfig; the members its DAO reads and writes, as the client's copy (074) holds them.
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Area
{
    /// <summary>
    /// 充电平台配置: one row per park and PlatformType
    /// </summary>
    [DataContract]
    public class ChargingConfigModel : ResultData
    {
        [DataMember]
        public int AreaID { get; set; }

        [DataMember]
        public int PlatformType { get; set; }

        [DataMember]
        public string ParkCode { get; set; }

        [DataMember]
        public string Secret { get; set; }

        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public int CreateOperID { get; set; }

        [DataMember]
        public DateTime CreateDate { get; set; }

        [DataMember]
        public int UpdateOperID { get; set; }

        [DataMember]
        public DateTime UpdateDate { get; set; }
    }
}
