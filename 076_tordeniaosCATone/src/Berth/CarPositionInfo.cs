using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Berth
{
    /// <summary>
    /// 车辆位置信息
    /// </summary>
    [DataContract]
    public class CarPositionInfo : ResultData
    {
        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember()]
        public String LicensePlate { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        [DataMember()]
        public String AreaNo { get; set; }

        /// <summary>
        /// 楼层
        /// </summary>
        [DataMember()]
        public String FloorNo { get; set; }

        /// <summary>
        /// 位置
        /// </summary>
        [DataMember()]
        public String CarDot { get; set; }
    }
}
