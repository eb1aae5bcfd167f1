/*
 * Response carrying one option setting of an authorized account: the account's app id, the option
 * name and its value, all as strings under authorizer_appid, option_name and option_value.
 */
namespace tordenia.WXServices.ThirdParty
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [Serializable, DataContract]
    public class WXAuthorizerOptionInfo : WXResponseBase
    {
        [DataMember(Name="authorizer_appid")]
        public string AuthorizerAppId { get; set; }

        [DataMember(Name="option_name")]
        public string OptionName { get; set; }

        [DataMember(Name="option_value")]
        public string OptionValue { get; set; }
    }
}
