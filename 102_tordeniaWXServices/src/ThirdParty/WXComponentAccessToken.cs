/*
 * Holds a component access token and its expires_in value; the constructor stamps CTime with the
 * local time at which the instance is created.
 */
namespace tordenia.WXServices.ThirdParty
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class WXComponentAccessToken : WXResponseBase
    {
        public WXComponentAccessToken()
        {
            this.CTime = DateTime.Now;
        }

        [DataMember(Name = "component_access_token", IsRequired = false)]
        public string ComponentAccessToken { get; set; }

        [DataMember(Name = "expires_in", IsRequired = false)]
        public int ExpiresIn { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public DateTime CTime { get; set; }
    }
}
