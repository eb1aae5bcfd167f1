/*
 * One binding of a person's UUID to a list of strategy IDs, serialized as "PersonUUID" and
 * "strategyID". FaceBusiness fills each instance with exactly one ID, so a person with several
 * allow entries gets several instances.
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
    public class PersonsInfoData
    {
        private string personUuid;
        [DataMember(Name = "PersonUUID")]
        public string PersonUUID
        {
            get { return personUuid; }
            set { personUuid = value; }
        }

        private List<int> strategyId;
        [DataMember(Name = "strategyID")]
        public List<int> StrategyID
        {
            get { return strategyId; }
            set { strategyId = value; }
        }
    }
}
