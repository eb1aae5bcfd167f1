/*
 * Carries an app id, code and state for page authorization, flagged as third party.
 */
namespace tordenia.WXServices.ThirdParty
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [Serializable, DataContract]
    public class WXThirdPartyPageAuthInfo
    {
        public WXThirdPartyPageAuthInfo()
        {
            // IsThirdParty starts true; because EmitDefaultValue=false, a false value is omitted
            // when serialized, so a reader sees it absent rather than false.
            this.IsThirdParty = true;
        }

        [DataMember(EmitDefaultValue=false, IsRequired=false)]
        public string AppId { get; set; }

        [DataMember(EmitDefaultValue=false, IsRequired=false)]
        public string Code { get; set; }

        [DataMember(EmitDefaultValue=false, IsRequired=false)]
        public bool IsThirdParty { get; set; }

        [DataMember(EmitDefaultValue=false, IsRequired=false)]
        public string State { get; set; }
    }
}
