/*
 * Defines the message carrying a face record. It holds an action, a message id and a FaceData
 * payload with staff number, staff name and face image URL. All members are marked required and
 * emitted even at default values.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Prilafen {
    /// <summary>
    /// [Serializable] also lets serializers that work on fields use the private backing fields.
    /// </summary>
    [DataContract]
    [System.Serializable]
    public class PrilafenFaceMQRequest {
        private string _action;
        private string _msgId;
        private FaceData _data;
        /// <summary>
        /// IsRequired makes DataContractSerializer reject input that lacks this element.
        /// EmitDefaultValue writes the element even when the value is null.
        /// </summary>
        [DataMember(IsRequired=true,EmitDefaultValue=true)]
        public string Action { get => _action; set => _action = value; }
        [DataMember(IsRequired=true,EmitDefaultValue=true)]
        public string MsgId { get => _msgId; set => _msgId = value; }
        [DataMember(IsRequired=true,EmitDefaultValue=true)]
        public FaceData Data { get => _data; set => _data = value; }
    }

    public class FaceData {
        private string _staffNo;
        private string _faceUrl;
        private string _staffName;
        [DataMember(IsRequired=true,EmitDefaultValue=true)]
        public string StaffNo { get => _staffNo; set => _staffNo = value; }
        [DataMember(IsRequired=true,EmitDefaultValue=true)]
        public string StaffName { get => _staffName; set => _staffName = value; }
        [DataMember(IsRequired=true,EmitDefaultValue=true)]
        public string FaceUrl { get => _faceUrl; set => _faceUrl = value; }
    }
}
