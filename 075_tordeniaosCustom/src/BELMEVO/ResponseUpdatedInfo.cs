/*
 * Response body that adds a required timeStamp string to the members inherited from ResponseBase.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.BELMEVO
{
    [DataContract]
    public class ResponseUpdatedInfo : ResponseBase
    {
        private string _timeStamp;

        [DataMember(Name = "timeStamp", IsRequired = true, EmitDefaultValue = true)]
        public string timeStamp { get => _timeStamp; set => _timeStamp = value; }
    }
}
