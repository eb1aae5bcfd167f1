using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// Numeric values are stored and sent, so do not renumber them. DeleteDataSyncAbnormalRecord
    /// takes this enum, while GetDataSyncAbnormal takes a plain int.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum DataSyncType
    {
        /// <summary>
        /// 进场影像
        /// </summary>
        [EnumMember]
        InImage=1,
        /// <summary>
        /// 出场影像
        /// </summary>
        [EnumMember]
        OutImage=2,
        /// <summary>
        /// 超时续费
        /// </summary>
        [EnumMember]
        ChargeExtra=3
    }
}
