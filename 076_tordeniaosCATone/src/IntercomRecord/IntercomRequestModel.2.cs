using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Park;

namespace tordenia.os.CATone.IntercomRecord
{
    /// <summary>
    /// 对讲请求信息
    /// </summary>
    [DataContract]
    public class IntercomRequestModel : ResultData
    {
        public IntercomRequestModel()
        {
            this.AreaID = -1;
        }

        ///<summary>
        ///对讲请求ID
        ///</summary>
        [DataMember]
        public long RequestID { get; set; }

        ///<summary>
        ///区域ID
        ///</summary>
        [DataMember]
        public int AreaID { get; set; }

        ///<summary>
        ///设备号
        ///</summary>
        [DataMember]
        public String DeviceNo { get; set; }

        ///<summary>
        ///请求源
        ///</summary>
        [DataMember]
        public int RequestSource { get; set; }

        ///<summary>
        ///请求时间
        ///</summary>
        [DataMember]
        public DateTime RequestDateTime { get; set; }

        ///<summary>
        ///状态
        ///</summary>
        [DataMember]
        public int Status { get; set; }

        ///<summary>
        ///响应用户ID
        ///</summary>
        [DataMember]
        public int ResponseUserID { get; set; }

        ///<summary>
        ///响应时间
        ///</summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public DateTime ResponseDateTime { get; set; }

        ///<summary>
        ///结束时间
        ///</summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public DateTime FinishDateTime { get; set; }

        ///<summary>
        ///对方房间ID
        ///</summary>
        [DataMember]
        public String RoomID { get; set; }

        ///<summary>
        ///备注
        ///</summary>
        [DataMember]
        public String Remark { get; set; }

        ///<summary>
        ///区域名称
        ///</summary>
        [DataMember]
        public String AreaName { get; set; }

        ///<summary>
        ///设备名称
        ///</summary>
        [DataMember]
        public String DeviceName { get; set; }

        ///<summary>
        ///用户名
        ///</summary>
        [DataMember]
        public String ResponseUserName { get; set; }

        /// <summary>
        /// 申请时间起
        /// </summary>
        [DataMember]
        public Nullable<DateTime> RequestDateTimeStart { get; set; }

        /// <summary>
        /// 申请时间止
        /// </summary>
        [DataMember]
        public Nullable<DateTime> RequestDateTimeEnd { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [DataMember]
        public String Statuses { get; set; }

        /// <summary>
        /// 排除用户ID
        /// </summary>
        [DataMember]
        public int ExcludeUserID { get; set; }

        /// <summary>
        /// 排除状态
        /// </summary>
        [DataMember]
        public int ExcludeStaus { get; set; }
    }
}
