using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Pub.SysType
{
    [DataContract]
    public class SysTypeBase : ResultData 
    {
        /// <summary>
        /// -2 is the default ItemID; code that builds queries can test for it to know the ItemID
        /// filter was not set.
        /// </summary>
        public SysTypeBase()
        {
            ItemID = -2;
        }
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
        /// 顺序号(主键)
        /// </summary>
        [DataMember] 
        public long SeqNo { get; set; }

        /// <summary>
        /// 语言编码
        /// </summary>
        [DataMember] 
        public int LangID { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        [DataMember] 
        public string SysType { get; set; }

        /// <summary>
        /// 项目ID
        /// </summary>
        [DataMember] 
        public int ItemID { get; set; }

        /// <summary>
        /// 显示名
        /// </summary>
        [DataMember] 
        public string ItemName { get; set; }

        /// <summary>
        /// 关联信息County:Region:City
        /// </summary>
        [DataMember] 
        public string ItemValue { get; set; }

        /// <summary>
        /// 其他项目分类(不是所有的系统类别都针对)
        /// </summary>
        public string OtherItemID { get; set; }

        /// <summary>
        /// 系统类别ID
        /// </summary>
        [DataMember] 
        public int CategoryID { get; set; }

        /// <summary>
        /// 拼音码
        /// </summary>
        [DataMember] 
        public string PingYing { get; set; }

        /// <summary>
        /// 五笔码
        /// </summary>
        [DataMember] 
        public string WuBi { get; set; }

        /// <summary>
        /// 录入代码
        /// </summary>
        [DataMember] 
        public string InputCode { get; set; }

        /// <summary>
        /// Total7上传状态
        /// </summary>
        [DataMember] 
        public int UploadStatus { get; set; }

        /// <summary>
        /// 启用标志
        /// </summary>
        [DataMember] 
        public bool? IsEnable { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        [DataMember] 
        public int OperID { get; set; }

    }
}
