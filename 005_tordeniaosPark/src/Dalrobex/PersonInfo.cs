/*
 * Defines two data-contract records, one for a person and one for a shift. Every field is a
 * DataMember named exactly as its property, so serialized names stay fixed even if a property is
 * renamed. Times are kept as plain strings and flags as ints, so no parsing or format checking
 * happens here, and whatever text the reader or caller supplies passes through unchanged.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Park.Dalrobex
{
    /// <summary>
    /// 人员信息 (the columns of Dalrobex_PersonInfo DalrobexDaoSqlServer reads and writes, plus the HR UserNo it joins)
    /// </summary>
    [DataContract]
    public class PersonInfo
    {
        [DataMember(Name = "Id")]
        public int Id { get; set; }
        [DataMember(Name = "JobNo")]
        public string JobNo { get; set; }
        [DataMember(Name = "Name")]
        public string Name { get; set; }
        [DataMember(Name = "BelongOrg")]
        public string BelongOrg { get; set; }
        [DataMember(Name = "Sex")]
        public int Sex { get; set; }
        [DataMember(Name = "IdCard")]
        public string IdCard { get; set; }
        [DataMember(Name = "PostCode")]
        public string PostCode { get; set; }
        [DataMember(Name = "IsDirector")]
        public int IsDirector { get; set; }
        /// <summary>
        /// QuitTime and UpdateTime are strings, not DateTime, so an empty or malformed value is
        /// carried as is and any date comparison must parse it first.
        /// </summary>
        [DataMember(Name = "QuitTime")]
        public string QuitTime { get; set; }
        [DataMember(Name = "UpdateTime")]
        public string UpdateTime { get; set; }
        [DataMember(Name = "UserNo")]
        public string UserNo { get; set; }
    }

    /// <summary>
    /// 班次信息 (the columns of Dalrobex_ClassInfo DalrobexDaoSqlServer reads and writes)
    /// </summary>
    [DataContract]
    public class ClassInfo
    {
        [DataMember(Name = "Id")]
        public int Id { get; set; }
        [DataMember(Name = "JobNo")]
        public string JobNo { get; set; }
        [DataMember(Name = "Name")]
        public string Name { get; set; }
        [DataMember(Name = "ClassType")]
        public string ClassType { get; set; }
        [DataMember(Name = "StartTime")]
        public string StartTime { get; set; }
        [DataMember(Name = "EndTime")]
        public string EndTime { get; set; }
        [DataMember(Name = "UpdateTime")]
        public string UpdateTime { get; set; }
        /// <summary>
        /// StartTime1 and EndTime1 form a second start/end pair beside StartTime and EndTime, and
        /// they are free text as well.
        /// </summary>
        [DataMember(Name = "StartTime1")]
        public string StartTime1 { get; set; }
        [DataMember(Name = "EndTime1")]
        public string EndTime1 { get; set; }
    }
}
