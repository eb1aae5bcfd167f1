using tordenia.os.Custom.CyveLia.Operator;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.Upload
{
    /// <summary>
    /// 开关闸事件上报
    /// </summary>
    [DataContract]
    public class BoxEvent
    {
        /// <summary>
        /// 停车场ID(P开头10位字符，同注册的时返回)
        /// </summary>
        [DataMember(Name = "merchantId")]
        public string MerchantId { get; set; }

        /// <summary>
        /// 上报事件
        /// </summary>
        [DataMember(Name = "uploadTime")]
        public string UploadTime { get; set; }

        /// <summary>
        /// 操作员信息
        /// </summary>
        [DataMember(Name = "operateInfo")]
        public OperateInfo OperateInfo { get; set; }

        /// <summary>
        /// 事件编码
        /// </summary>
        [DataMember(Name = "eventNo")]
        public string EventNo { get; set; }

        /// <summary>
        /// 事件名称：
        /// 0001柜机投币成功
        /// </summary>
        [DataMember(Name = "eventName")]
        public string EventName { get; set; }

        /// <summary>
        /// 动作编号：
        /// 9000开闸成功
        /// 9001指纹注册成功
        /// </summary>
        [DataMember(Name = "actionNo")]
        public string ActionNo { get; set; }

        /// <summary>
        /// 动作名称：请与动作编码同时传递
        /// </summary>
        [DataMember(Name = "actionName")]
        public string ActionName { get; set; }

        /// <summary>
        /// 操作开始时间
        /// yyyyMMddHHmmss
        /// </summary>
        [DataMember(Name = "startTime")]
        public string StartTime { get; set; }

        /// <summary>
        /// 操作结束时间
        /// </summary>
        [DataMember(Name = "endTime")]
        public string EndTime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 云盒IP
        /// </summary>
        [DataMember(Name = "ip")]
        public string Ip { get; set; }
    }
}
