using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.DetectionDev
{
    [DataContract]
    public class OutdoorDetectionDevModel : ResultData
    {
        /// <summary>
        /// 0.非同步数据1.新增或修改2.删除
        /// </summary>
        [DataMember(IsRequired = false)]
        public int SyncType { get; set; }
        /// <summary>
        /// 主键
        /// </summary>
        [DataMember]
        public long AutoID { get; set; }
        /// <summary>
        /// 所属区域
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }
        /// <summary>
        /// 所属区域名称
        /// </summary>
        [DataMember]
        public string AreaName { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        [DataMember]
        public string DevNo { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        [DataMember]
        public string FullName { get; set; }
        /// <summary>
        /// 在地图中的编号
        /// </summary>
        [DataMember]
        public string MapNo { get; set; }
        /// <summary>
        /// 设备区域
        /// </summary>
        [DataMember]
        public string AreaNo { get; set; }
        /// <summary>
        /// MAC
        /// </summary>
        [DataMember]
        public string Mac { get; set; }
        /// <summary>
        /// 1.临时场2.地磁3.视频4.云台
        /// </summary>
        [DataMember]
        public int DevType { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }
       
        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime UpdateDate { get; set; }

    }
}
