using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.TollInfo
{
    /// <summary>
    /// Only members marked [DataMember] go over the wire, together with whatever ResultData
    /// contributes.
    /// </summary>
    [DataContract]
    public class TollInfoModel : tordenia.os.Util.ResultData
    {
        /// <summary>
        /// 自动编号
        /// </summary>
        [DataMember]
        public long AutoID { get; set; }
        /// <summary>
        /// The attribute sits above the doc comment but still applies to the property below, so
        /// InfoType, Title, Content and CreateUser are serialized.
        /// </summary>
        [DataMember]
        /// <summary>
        /// 收费类型
        /// </summary>
        public int InfoType { get; set; }

        [DataMember]
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        [DataMember]
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// CreateUser holds the creator's numeric ID. The display name travels separately in
        /// CreateUserName.
        /// </summary>
        [DataMember]
        /// <summary>
        /// //创建者
        /// </summary>
        public int CreateUser { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        [DataMember]
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }
       /// <summary>
        /// 结束时间
       /// </summary>
        [DataMember]
        public DateTime EndTime { get; set; }
       /// <summary>
       /// 启用
       /// </summary>
        [DataMember]
        public bool IsValid { get; set; }


        /// <summary>
        /// //图片路径
        /// </summary>
        [DataMember]
        public string PicPath { get; set; }
        /// <summary>
        /// //所有人都可以接收
        /// </summary>
        [DataMember]
        public bool AllReceive { get; set; }
        /// <summary>
        /// //创建人姓名
        /// </summary>
        [DataMember]
        public string CreateUserName { get; set; }
       /// <summary>
        /// //接收人姓名
       /// </summary>
        [DataMember]
        public string ReceiveNames { get; set; }
        /// <summary>
        /// //接收人ID
        /// </summary>
        [DataMember]
        public string ReceiveIds { get; set; }
    }
}
