using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    /// 查询民族结果
    /// </summary>
    [Serializable]
    [DataContract]
    public class PersonNationCodeResult
    {
        /// <summary>
        /// 民族
        /// </summary>
        [DataMember(Name = "nation")]
        public List<BasicCodeModel> Nation { get; set; }
    }
}
