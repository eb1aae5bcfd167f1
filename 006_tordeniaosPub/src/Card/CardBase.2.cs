using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Pub.Card
{
    /// <summary>
    /// The sync fields follow the codes in their own comments. SyncVersion starts at 1 on first
    /// insert and grows with each edit.
    /// </summary>
    [DataContract]
    public class CardBase : ResultData 
    {
        /// <summary>
        /// 卡片自增ID
        /// </summary>
        [DataMember]
        public long AutoID { get; set; }

        /// <summary>
        /// 同步类型（0-不同步，1-新增，2-编辑，3-删除）
        /// </summary>
        [DataMember]
        public int SyncType { get; set; }

        /// <summary>
        /// 同步函数(主键值累加，用于修改同步，若是第一次新增，则默认为1)
        /// </summary>
        [DataMember]
        public int SyncVersion { get; set; }

        /// <summary>
        /// 卡号(26或32位卡号)
        /// </summary>
        [DataMember]
        public string CardNo { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        [DataMember]
        public string UserNo { get; set; }

        /// <summary>
        /// 卡片ID
        /// </summary>
        [DataMember]
        public string CardID { get; set; }

        /// <summary>
        /// 卡识别代码
        /// </summary>
        [DataMember]
        public string CardCode { get; set; }

        /// <summary>
        /// 群组ID
        /// </summary>
        [DataMember]
        public int GroupID { get; set; }

        /// <summary>
        /// 母卡标志
        /// </summary>
        [DataMember]
        public bool? IsMasterCard { get; set; }

        /// <summary>
        /// 密码标志
        /// </summary>
        [DataMember]
        public bool? HasPassword { get; set; }

        /// <summary>
        /// 假日等级(目前没有用到假日等级)
        /// </summary>
        [DataMember]
        public int HolidayLevel { get; set; }

        /// <summary>
        /// 全授权标志
        /// </summary>
        [DataMember]
        public bool? AllGrant { get; set; }

        /// <summary>
        /// 权限组ID
        /// </summary>
        [DataMember]
        public int GrantID { get; set; }

        /// <summary>
        /// 发卡人ID
        /// </summary>
        [DataMember]
        public int IssueOperID { get; set; }

        /// <summary>
        /// 关联卡片ID
        /// </summary>
        [DataMember]
        public string RelateCardID { get; set; }

        /// <summary>
        /// 关联卡片编号
        /// </summary>
        [DataMember]
        public string RelateCardNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// 最后修改操作员ID
        /// </summary>
        [DataMember]
        public int UpdateOperID { get; set; }
    }
}
