/*
 * Data-contract request body that adds one required parkId to DataBody; the constructor sets it to
 * "", so it starts empty rather than null.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.VELRELIO
{
    [DataContract]
    [Serializable]
    /// <summary>
    /// 平台检测请求参数体
    /// </summary>
    public class DataCheckHealthyRequest : DataBody
    {
        public DataCheckHealthyRequest()
        {
            parkId = "";
        }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public string parkId {
            get;
            set;
        }
    }
}
