/*
 * Extends WSResult with a data list and a message that is serialized as "message" and omitted when
 * null. The setter writes both its own field and the base property, so the two copies of the
 * message stay equal.
 */
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Custom.CyveLia
{
    [global::System.Runtime.Serialization.DataContractAttribute()]
    public class WSHardResult : WSResult
    {

        private string _msg = null;

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "message", EmitDefaultValue = false)]
        public new string Msg
        {
            get
            {
                return this._msg;
            }
            set
            {
                this._msg = value;
                // Without this line, code reading the object as a WSResult would see a stale
                // message.
                base.Msg = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "data", EmitDefaultValue = false)]
        public ResultList Data { get; set; }

        public WSHardResult()
        {
        }

        public WSHardResult(int status, string msg)
            : base(status, msg)
        {
            Msg = msg;
        }
    }
}
