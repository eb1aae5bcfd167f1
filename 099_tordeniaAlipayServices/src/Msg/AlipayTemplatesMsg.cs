/*
 * Defines the data-contract types for an Alipay template message, nested as recipient and
 * template, then template ID and data, then data items made of a value and a colour. Each
 * DataMember Name sets the serialized key, so keys differ from the C# property names: TopColor is
 * written as headColor and KeyNote1 as keyword1. EmitDefaultValue = false leaves null members out
 * of the output.
 */
using System.Runtime.Serialization;

namespace tordenia.AlipayServices.Msg
{
    /// <summary>
    /// This is the root object; toUserId and template are both omitted when null.
    /// </summary>
    [DataContract]
    public class AlipayTemplatesMsg
    {
        /// <summary>
        /// 接收消息的支付宝Uid
        /// </summary>
        [DataMember(Name = "toUserId", EmitDefaultValue = false)]
        public string ToUser { get; set; }
        /// <summary>
        /// 模板消息数据
        /// </summary>
        [DataMember(Name = "template", EmitDefaultValue = false)]
        public AlipayTemplatesMsgTemplate Template { get; set; }
    }

    /// <summary>
    /// Links a template ID to its data block, which is written under the key context rather than
    /// data.
    /// </summary>
    [DataContract]
    public class AlipayTemplatesMsgTemplate
    {
        /// <summary>
        /// 模板ID
        /// </summary>
        [DataMember(Name = "templateId", EmitDefaultValue = false)]
        public string TemplatID { get; set; }
        /// <summary>
        /// 模板数据
        /// </summary>
        [DataMember(Name = "context", EmitDefaultValue = false)]
        public AlipayTemplatesMsgData Data { get; set; }
    }

    /// <summary>
    /// Holds the link and title colour, then fixed slots for the first line, keyword1 to keyword5
    /// and remark; any slot left null is not emitted, so templates with fewer keywords simply leave
    /// the later slots empty.
    /// </summary>
    [DataContract]
    public class AlipayTemplatesMsgData
    {
        /// <summary>
        /// 点击模板打开的支付宝服务窗链接上的label值
        /// </summary>
        [DataMember(Name = "actionName", EmitDefaultValue = false)]
        public string ActionName { get; set; }
        /// <summary>
        /// 点击模板打开的链接
        /// </summary>
        [DataMember(Name = "url", EmitDefaultValue = false)]
        public string Url { get; set; }
        /// <summary>
        /// 模板数据的标题颜色
        /// </summary>
        [DataMember(Name = "headColor", EmitDefaultValue = false)]
        public string TopColor { get; set; }
        /// <summary>
        /// 模板数据的第一行
        /// </summary>
        [DataMember(Name = "first", EmitDefaultValue = false)]
        public AlipayTemplatesMsgDataItem First { get; set; }
        /// <summary>
        /// 模板数据关键词1
        /// </summary>
        [DataMember(Name = "keyword1", EmitDefaultValue = false)]
        public AlipayTemplatesMsgDataItem KeyNote1 { get; set; }
        /// <summary>
        /// 模板数据关键词2
        /// </summary>
        [DataMember(Name = "keyword2", EmitDefaultValue = false)]
        public AlipayTemplatesMsgDataItem KeyNote2 { get; set; }
        /// <summary>
        /// 模板数据关键词3
        /// </summary>
        [DataMember(Name = "keyword3", EmitDefaultValue = false)]
        public AlipayTemplatesMsgDataItem KeyNote3 { get; set; }
        /// <summary>
        /// 模板数据关键词4
        /// </summary>
        [DataMember(Name = "keyword4", EmitDefaultValue = false)]
        public AlipayTemplatesMsgDataItem KeyNote4 { get; set; }
        /// <summary>
        /// 模板数据关键词5
        /// </summary>
        [DataMember(Name = "keyword5", EmitDefaultValue = false)]
        public AlipayTemplatesMsgDataItem KeyNote5 { get; set; }
        /// <summary>
        /// 模板数据备注
        /// </summary>
        [DataMember(Name = "remark", EmitDefaultValue = false)]
        public AlipayTemplatesMsgDataItem Remark { get; set; }
    }

    /// <summary>
    /// A single text value with its display colour, used for every slot in the data block.
    /// </summary>
    [DataContract]
    public class AlipayTemplatesMsgDataItem
    {
        /// <summary>
        /// Leaves value and colour null, so an item built this way and left unchanged serializes as
        /// an empty object.
        /// </summary>
        public AlipayTemplatesMsgDataItem()
        {

        }
        /// <summary>
        /// Sets the value and colour in one step when a slot is filled.
        /// </summary>
        public AlipayTemplatesMsgDataItem(string value, string color)
        {
            Value = value;
            Color = color;
        }
        [DataMember(Name = "value", EmitDefaultValue = false)]
        public string Value { get; set; }
        [DataMember(Name = "color", EmitDefaultValue = false)]
        public string Color { get; set; }
    }
}
