/*
 * Request body for a template message; the DataMember names set the serialized keys touser,
 * template_id, url, topcolor and data, and with EmitDefaultValue=false any member left null is
 * omitted.
 */
namespace tordenia.WXServices.Msg
{
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [DataContract]
    public class WXTemplatesMsg
    {
        [DataMember(Name="touser", EmitDefaultValue=false)]
        public string ToUser { get; set; }

        [DataMember(Name="template_id", EmitDefaultValue=false)]
        public string TemplatID { get; set; }

        [DataMember(Name="url", EmitDefaultValue=false)]
        public string Url { get; set; }

        [DataMember(Name="topcolor", EmitDefaultValue=false)]
        public string TopColor { get; set; }

        [DataMember(Name="data", EmitDefaultValue=false)]
        public WXTemplatesMsgData Data { get; set; }
    }
}
