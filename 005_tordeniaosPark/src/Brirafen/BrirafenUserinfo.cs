using System.Runtime.Serialization;

namespace tordenia.os.Park.Brirafen
{
    /// <summary>
    /// 卡信息
    /// </summary>
    [DataContract]
    public class BrirafenUserinfo
    {
        /// <summary>
        /// 唯一标识符
        /// </summary>
        [DataMember(Name = "Accnum")]
        public string Accnum { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember(Name = "AccName")]
        public string AccName { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        [DataMember(Name = "Sex")]
        public int Sex { get; set; }
        /// <summary>
        /// 身份证号
        /// </summary>
        [DataMember(Name = "IDNo")]
        public string IdNo { get; set; }
        /// <summary>
        /// 部门ID
        /// </summary>
        [DataMember(Name = "AccDepID")]
        public int AccDepID { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        [DataMember(Name = "AccDepName")]
        public string AccDepName { get; set; }
        /// <summary>
        /// 父级ID
        /// </summary>
        [DataMember(Name = "ParentID")]
        public int ParentID { get; set; }
        /// <summary>
        /// 全路径
        /// </summary>
        [DataMember(Name = "NamePath")]
        public string NamePath { get; set; }
        /// <summary>
        /// 电话号码
        /// </summary>
        [DataMember(Name = "PhoneNo")]
        public string PhoneNo { get; set; }

    }

}
