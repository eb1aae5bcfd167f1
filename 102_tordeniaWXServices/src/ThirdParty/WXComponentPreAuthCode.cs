/*
 * Response carrying a pre-auth code together with its expires_in lifetime.
 */
namespace tordenia.WXServices.ThirdParty
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [Serializable, DataContract]
    public class WXComponentPreAuthCode : WXResponseBase
    {
        /// <summary>
        /// CTime records the local time at which the object was built.
        /// </summary>
        public WXComponentPreAuthCode()
        {
            this.CTime = DateTime.Now;
        }

        [DataMember(Name="expires_in", IsRequired=false)]
        public int ExpiresIn { get; set; }

        /// <summary>
        /// Has no Name, so it serializes under the property name CTime; with
        /// EmitDefaultValue=false, DateTime.MinValue is left out.
        /// </summary>
        [DataMember(EmitDefaultValue=false, IsRequired=false)]
        public DateTime CTime { get; set; }

        [DataMember(Name="pre_auth_code", IsRequired=false)]
        public string PreAuthCode { get; set; }
    }
}
