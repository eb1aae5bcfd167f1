using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Operator
{
    /// <summary>
    /// 操作员信息
    /// </summary>
    [DataContract]
    public class OperateInfo
    {
        /// <summary>
        /// 操作员编号
        /// </summary>
        [DataMember(Name = "opNo")]
        public string OpNo { get; set; }
        /// <summary>
        ///  操作员名称
        /// </summary>
        [DataMember(Name = "opName")]
        public string OpName { get; set; }
        /// <summary>
        /// 票箱编号
        /// </summary>
        [DataMember(Name = "boxNo")]
        public string BoxNo { get; set; }
        /// <summary>
        /// 票箱名称
        /// </summary>
        [DataMember(Name = "boxName")]
        public string BoxName { get; set; }
    }
}
