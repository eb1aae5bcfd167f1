using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Area
{
    /// <summary>
    /// 取区域数据
    /// </summary>
    [DataContract]
    public class AreaModel : ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// 通讯同步类型
        /// </summary>
        [DataMember]
        public int SyncType { get; set; }

        /// <summary>
        /// 数据版本
        /// </summary>
        [DataMember]
        public int SyncVersion { get; set; }

        /// <summary>
        /// 区域id
        /// </summary>
        [DataMember]
        public int SiteID { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        [DataMember]
        public string SiteName { get; set; }

        /// <summary>
        /// 区域类型id枚举列表：
        /// 1影院；2园区（写字楼）；3商场；4酒店；5医院；6小区；7餐馆；8咖啡厅；9KTV
        ///</summary>
        [DataMember]
        public int SiteTypeID { get; set; }

        /// <summary>
        /// 父区域ID
        /// </summary>
        [DataMember]
        public int PSiteID { get; set; }

        /// <summary>
        /// 位置信息
        /// </summary>
        [DataMember]
        public string Address { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        [DataMember]
        public int CreateOperID { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        [DataMember]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 更新操作员
        /// </summary>
        [DataMember]
        public int UpdateOperID { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        [DataMember]
        public DateTime UpdateDate { get; set; }
    }
}
