/*
 * Payload carrying a method name, a JSON-RPC id, a credential type and number, an accept time and
 * a topic name. Every member has EmitDefaultValue false. Unset strings, a certifiedType of 0 and
 * an unset acceptTime are therefore left out of the output entirely.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Person
{
    [System.Serializable]
    [DataContract()]
    public class PersonMQPayload
    {
        private string method;
        [DataMember(Name = "method", IsRequired = false, EmitDefaultValue = false)]
        public string Method
        {
            get { return method; }
            set { method = value; }
        }

        private string jsonRpcId;
        /// <summary>
        /// The wire key is jsonrpc_id, not JsonRpcId.
        /// </summary>
        [DataMember(Name = "jsonrpc_id", IsRequired = false, EmitDefaultValue = false)]
        public string JsonRpcId
        {
            get { return jsonRpcId; }
            set { jsonRpcId = value; }
        }

        private int certifiedType;
        [DataMember(Name = "certifiedType", IsRequired = false, EmitDefaultValue = false)]
        public int CertifiedType
        {
            get { return certifiedType; }
            set { certifiedType = value; }
        }

        private string certifiedNo;
        [DataMember(Name = "certifiedNo", IsRequired = false, EmitDefaultValue = false)]
        public string CertifiedNo
        {
            get { return certifiedNo; }
            set { certifiedNo = value; }
        }

        /// <summary>
        /// DateTime is a value type whose default is DateTime.MinValue. Left unset it is omitted,
        /// while any value actually set is written.
        /// </summary>
        private DateTime acceptTime;
        [DataMember(Name = "acceptTime", IsRequired = false, EmitDefaultValue = false)]
        public DateTime AcceptTime
        {
            get { return acceptTime; }
            set { acceptTime = value; }
        }


        private string topicName;
        [DataMember(Name = "topicName", IsRequired = false, EmitDefaultValue = false)]
        public string TopicName
        {
            get { return topicName; }
            set { topicName = value; }
        }
    }
}
