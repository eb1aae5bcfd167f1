using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    /// 婚姻状况
    /// </summary>
    [Serializable]
    [DataContract]
    public class PersonMaritalStatusResult
    {
        /// <summary>
        /// 婚姻状况结果
        /// </summary>
        [DataMember(Name = "maritaiStatus")]
        public List<BasicCodeModel> MaritaiStatus { get; set; }
    }
}
