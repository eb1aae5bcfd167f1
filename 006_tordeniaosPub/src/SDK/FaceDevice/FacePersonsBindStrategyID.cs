/*
 * Wrapper carrying a list of person-to-strategy bindings, serialized under the member name
 * "personsInfo"; the class is both [Serializable] and a data contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.SDK.FaceDevice
{
    /// <summary>
    /// 绑定下发的从属关系数据模型
    /// </summary>
    [Serializable]
    [DataContract]
    public class FacePersonsBindStrategyID
    {
        private List<PersonsInfoData> personsInfo;
        [DataMember(Name = "personsInfo")]
        public List<PersonsInfoData> PersonsInfo
        {
            get { return personsInfo; }
            set { personsInfo = value; }
        }
    }
}
