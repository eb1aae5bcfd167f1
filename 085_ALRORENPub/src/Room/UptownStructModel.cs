using System;
using tordenia.os.Util;

namespace ALROREN.Pub.Room
{
    /// <summary>
    /// 小区结构体Model
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class UptownStructModel : ResultData, ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// 同步类型 1：新建    2：更新    3：删除
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int SyncType { get; set; }
        /// <summary>
        /// 唯一标识
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual int AutoID { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual string FullName { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual string Code { get; set; }
        /// <summary>
        /// 对象类型代码 -- 1.社区集团， 2.小区， 3.楼宇， 4.楼层，5：住户
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual int CID { get; set; }
        /// <summary>
        /// 父对象唯一标识
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual int PID { get; set; }
        /// <summary>
        /// 父对象关系    1.完全匹配（小区Code）、2.集团Code？==》用链条方式关联? ==》使用逗号区分
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual string PIDS { get; set; }
        /// <summary>
        /// 功能模块代码    1.设备管理模块ID(车行道)  、 2.停车会员管理模块ID（单元） 、 3.发卡参数设置模块ID（楼层）、 4.车位管理模块ID（楼层）
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual int ModuleID { get; set; }
        /// <summary>
        /// 引用对象唯一标识
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual int ObjectID { get; set; }
        /// <summary>
        /// 地图坐标x位置
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual decimal Longitude { get; set; }
        /// <summary>
        /// 地图坐标y位置
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual decimal Latitude { get; set; }
        /// <summary>
        /// 对象类型代码   100.社区为系统自定义   101-1000分配给社区，其中101保留，103业主自定义，104和最高位停车场保留  1001-2000.小区   2001-3000.楼宇   3001-4000.楼层  4001-5000单元 5001-6000户室 65535.未定义
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual int StructType { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual string Remark { get; set; }
    }
}
