using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    /// 人员类型结果
    /// </summary>
    [System.Serializable, DataContract]
    public class PeopleTypeCodeResult
    {
        /// <summary>
        /// 人员类型信息
        /// </summary>
        [DataMember(Name = "peopleType")]
        public List<BasicCodeModel> List { get; set; }
    }
}
