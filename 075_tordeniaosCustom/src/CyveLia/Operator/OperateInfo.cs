/*
 * Operator and device identity for an operation; BoxEvent nests it under operateInfo, and each
 * field is a string serialized under the camelCase key given in its DataMember attribute.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.Operator
{
    [DataContract]
    public class OperateInfo
    {
        /// <summary>
        /// 操作员编号
        /// </summary>
        [DataMember(Name = "opNo")]
        public string OpNo { get; set; }

        /// <summary>
        /// 操作员名称
        /// </summary>
        [DataMember(Name = "opName")]
        public string OpName { get; set; }

        /// <summary>
        /// 操作设备编号
        /// </summary>
        [DataMember(Name = "boxNo")]
        public string BoxNo { get; set; }

        /// <summary>
        /// 操作设备名称
        /// </summary>
        [DataMember(Name = "boxName")]
        public string BoxName { get; set; }
    }
}
