/*
 * One template field, serialized as value and color; the two-argument constructor sets both, and a
 * null value or color is left out of the output.
 */
namespace tordenia.WXServices.Msg
{
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [DataContract]
    public class WXTemplatesMsgDataItem
    {
        public WXTemplatesMsgDataItem()
        {
        }

        public WXTemplatesMsgDataItem(string value, string color)
        {
            this.Value = value;
            this.Color = color;
        }

        [DataMember(Name="value", EmitDefaultValue=false)]
        public string Value { get; set; }

        [DataMember(Name="color", EmitDefaultValue=false)]
        public string Color { get; set; }
    }
}
