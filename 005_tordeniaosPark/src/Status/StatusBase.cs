using System.Runtime.Serialization;
using System.ServiceModel;
using Newtonsoft.Json;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.Park.Status
{
    /// <summary>
    /// Base data contract for device status carried over WCF; only members marked DataMember are
    /// serialized.
    /// </summary>
    [DataContract]
    public class StatusBase
    {
        ///<summary>
        ///序列号
        ///</summary>
        [DataMember]
        public long SeqNo { get; set; }

        ///<summary>
        ///对象ID
        ///</summary>
        [DataMember]
        public string ObjectID { get; set; }

        ///<summary>
        ///对象类型
        ///</summary>
        [DataMember]
        public int ObjectType { get; set; }

        ///<summary>
        ///名称
        ///</summary>
        [DataMember]
        public string Name { get; set; }

        ///<summary>
        ///描述
        ///</summary>
        [DataMember]
        public string Description { get; set; }

        ///<summary>
        ///事由
        ///</summary>
        [DataMember]
        public string Reason { get; set; }

        ///<summary>
        ///操作人
        ///</summary>
        [DataMember]
        public int OperID { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }
    }
}
