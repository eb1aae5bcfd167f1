/*
 * Request envelope with snake_case wire names, whose business payload travels as a string in
 * biz_content. The constructor fills the fixed and per-request fields, and callers set the rest.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.SandPay
{
    [Serializable]
    [DataContract]
    public class SandPayRequest
    {
        [DataMember(Name = "app_id")]
        public string AppId { get; set; }

        [DataMember(Name = "sub_app_id")]
        public string SubAppId { get; set; }

        [DataMember(Name = "method")]
        public string Method { get; set; }

        [DataMember(Name = "charset")]
        public string Charset { get; set; }

        [DataMember(Name = "sign_type")]
        public string SignType { get; set; }

        /// <summary>
        /// The constructor never sets Sign, Method, Charset, SignType, Format, SubAppId or
        /// BizContent, so they stay null until the caller assigns them.
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign { get; set; }

        [DataMember(Name = "timestamp")]
        public string TimeStamp { get; set; }

        [DataMember(Name = "nonce")]
        public string Nonce { get; set; }

        [DataMember(Name = "version")]
        public string Version { get; set; }

        [DataMember(Name = "format")]
        public string Format { get; set; }

        [DataMember(Name = "biz_content")]
        public string BizContent { get; set; }

        public SandPayRequest()
        {
            AppId = "111";
            // Uses local machine time formatted to whole seconds, so two requests built in the
            // same second share a timestamp.
            TimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Version = "1.0";
            // A new GUID per instance gives a unique nonce, in its default hyphenated 36-character
            // text form.
            Nonce = Convert.ToString(Guid.NewGuid());
        }
    }
}
