/*
 * Data contract that carries a command id and a state as two strings, serialized under the JSON
 * keys "commandId" and "state"; it has no logic of its own.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Belleno
{
    [DataContract]
    public class BellenoInsStateAsync
    {
        #region Parameter

        private string _commandId;
        private string _state;

        #endregion

        #region 属性

        [DataMember(Name = "commandId")]
        public string CommandId { get { return _commandId; } set { _commandId = value; } }

        [DataMember(Name = "state")]
        public string State { get { return _state; } set { _state = value; } }

        #endregion
    }
}
