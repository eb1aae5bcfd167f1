/*
 * Holds the fields of a template message body: a first line, up to five keywords and a remark,
 * each a value with its colour. KeyNote1 to KeyNote5 serialize as keyword1 to keyword5, and any
 * left null is omitted. So a template that uses two keywords only needs First, KeyNote1, KeyNote2
 * and Remark set.
 */
namespace tordenia.WXServices.Msg
{
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [DataContract]
    public class WXTemplatesMsgData
    {
        [DataMember(Name="first", EmitDefaultValue=false)]
        public WXTemplatesMsgDataItem First { get; set; }

        [DataMember(Name="keyword1", EmitDefaultValue=false)]
        public WXTemplatesMsgDataItem KeyNote1 { get; set; }

        [DataMember(Name="keyword2", EmitDefaultValue=false)]
        public WXTemplatesMsgDataItem KeyNote2 { get; set; }

        [DataMember(Name="keyword3", EmitDefaultValue=false)]
        public WXTemplatesMsgDataItem KeyNote3 { get; set; }

        [DataMember(Name="keyword4", EmitDefaultValue=false)]
        public WXTemplatesMsgDataItem KeyNote4 { get; set; }

        [DataMember(Name="keyword5", EmitDefaultValue=false)]
        public WXTemplatesMsgDataItem KeyNote5 { get; set; }

        [DataMember(Name="remark", EmitDefaultValue=false)]
        public WXTemplatesMsgDataItem Remark { get; set; }
    }
}
