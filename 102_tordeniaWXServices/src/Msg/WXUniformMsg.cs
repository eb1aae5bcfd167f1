/*
 * Defines the data contracts for a uniform template message. WXUniformMsg names the recipient and
 * carries either a mini-program template (WXMiniTemplatesMsg) or an official-account template
 * (WXMpTemplatesMsg). Both use WXMiniTemplatesMsgData, whose slots first, keyword1 to keyword5 and
 * remark each hold a WXMiniTemplatesMsgDataItem of text and color. Every member sets
 * EmitDefaultValue = false, so a data-contract serializer leaves out any member that is still
 * null. That is how unused template slots and the unused message branch drop out of the output.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.WXServices.Msg
{
    /// <summary>
    /// 统一模板消息结构类
    /// </summary>
    [DataContract]
    public class WXUniformMsg
    {
        /// <summary>
        /// 接收人opendid
        /// </summary>
        [DataMember(Name = "touser", EmitDefaultValue = false)]
        public string ToUser { get; set; }

        /// <summary>
        /// 微信小程序模板消息相关的信息
        /// </summary>
        [DataMember(Name = "weapp_template_msg", EmitDefaultValue = false)]
        public WXMiniTemplatesMsg WXMiniTemplatesMsg { get; set; }

        /// <summary>
        /// 微信公众号模板消息相关的信息
        /// 以下两者必须填其中一个
        /// </summary>
        [DataMember(Name = "mp_template_msg", EmitDefaultValue = false)]
        public WXMpTemplatesMsg WXMpTemplatesMsg { get; set; }


    }

    /// <summary>
    /// Mini-program branch of the message; either this or WXMpTemplatesMsg must be set, and leaving
    /// the other null keeps it out of the serialized output.
    /// </summary>
    [DataContract]
    public class WXMiniTemplatesMsg
    {
        /// <summary>
        /// 模板ID
        /// </summary>
        [DataMember(Name = "template_id", EmitDefaultValue = false)]
        public string TemplatID { get; set; }

        /// <summary>
        /// 点击后的落地页，支持传入小程序的路径
        /// </summary>
        [DataMember(Name = "page", EmitDefaultValue = false)]
        public string Page { get; set; }

        /// <summary>
        /// 小程序表单提交后的 form_id
        /// </summary>
        [DataMember(Name = "form_id", EmitDefaultValue = false)]
        public string FormID { get; set; }

        /// <summary>
        /// 模板内容
        /// </summary>
        [DataMember(Name = "data", EmitDefaultValue = false)]
        public WXMiniTemplatesMsgData Data { get; set; }

        /// <summary>
        /// 模板需要放大的关键词
        /// </summary>
        [DataMember(Name = "emphasis_keyword", EmitDefaultValue = false)]
        public string EmphasisKeyword { get; set; }
    }

    /// <summary>
    /// Official-account branch; its Data reuses the mini-program data type, so both branches share
    /// the same first, keyword and remark layout.
    /// </summary>
    [DataContract]
    public class WXMpTemplatesMsg
    {
        /// <summary>
        /// 公众号appid，要求与小程序有绑定且同主体
        /// </summary>
        [DataMember(Name = "appid", EmitDefaultValue = false)]
        public string AppID { get; set; }
        /// <summary>
        /// 模板ID
        /// </summary>
        [DataMember(Name = "template_id", EmitDefaultValue = false)]
        public string TemplatID { get; set; }

        /// <summary>
        /// 公众号点击后的落地页，支持传入小程序的路径
        /// 如果定义了跳转小程序，则使用小程序的路径，如下：
        ///miniprogram   如果指定了Url的话，用户既可以跳到公众号页面，也可以跳到小程序页面，看用户的客户端，优先用小程序打开
        /// </summary>
        [DataMember(Name = "url", EmitDefaultValue = false)]
        public string Url { get; set; }
        /// <summary>
        /// Serialized under the name miniprogram as a plain string; like Url, it is omitted when
        /// null.
        /// </summary>
        [DataMember(Name = "miniprogram", EmitDefaultValue = false)]
        public string MiniProgram { get; set; }
        /// <summary>
        /// 模板内容
        /// </summary>
        [DataMember(Name = "data", EmitDefaultValue = false)]
        public WXMiniTemplatesMsgData Data { get; set; }

    }

    /// <summary>
    /// Fixed layout with a head, at most five keywords and a remark; a template needing a sixth
    /// keyword has no slot here, and unset slots vanish from the output.
    /// </summary>
    [DataContract]
    public class WXMiniTemplatesMsgData
    {
        /// <summary>
        /// 头部信息
        /// </summary>
        [DataMember(Name = "first", EmitDefaultValue = false)]
        public WXMiniTemplatesMsgDataItem First { get; set; }

        /// <summary>
        /// 关键字1
        /// </summary>
        [DataMember(Name = "keyword1", EmitDefaultValue = false)]
        public WXMiniTemplatesMsgDataItem KeyNote1 { get; set; }

        /// <summary>
        /// 关键字2
        /// </summary>
        [DataMember(Name = "keyword2", EmitDefaultValue = false)]
        public WXMiniTemplatesMsgDataItem KeyNote2 { get; set; }

        /// <summary>
        /// 关键字3
        /// </summary>
        [DataMember(Name = "keyword3", EmitDefaultValue = false)]
        public WXMiniTemplatesMsgDataItem KeyNote3 { get; set; }

        /// <summary>
        /// 关键字4
        /// </summary>
        [DataMember(Name = "keyword4", EmitDefaultValue = false)]
        public WXMiniTemplatesMsgDataItem KeyNote4 { get; set; }

        /// <summary>
        /// 关键字5
        /// </summary>
        [DataMember(Name = "keyword5", EmitDefaultValue = false)]
        public WXMiniTemplatesMsgDataItem KeyNote5 { get; set; }

        /// <summary>
        /// 末尾评注
        /// </summary>
        [DataMember(Name = "remark", EmitDefaultValue = false)]
        public WXMiniTemplatesMsgDataItem Remark { get; set; }

    }

    [DataContract]
    public class WXMiniTemplatesMsgDataItem
    {
        /// <summary>
        /// The parameterless constructor lets callers use object initializers and fill Value and
        /// Color separately.
        /// </summary>
        public WXMiniTemplatesMsgDataItem() { }
        /// <summary>
        /// Builds a slot in one call, e.g. new WXMiniTemplatesMsgDataItem("Paid", "#000000") gives
        /// value "Paid" and color "#000000"; passing null for color drops the color member from the
        /// output.
        /// </summary>
        public WXMiniTemplatesMsgDataItem(string value, string color)
        {
            this.Value = value;
            this.Color = color;
        }
        /// <summary>
        /// 具体内容
        /// </summary>
        [DataMember(Name = "value", EmitDefaultValue = false)]
        public string Value { get; set; }

        /// <summary>
        /// 内容颜色
        /// </summary>
        [DataMember(Name = "color", EmitDefaultValue = false)]
        public string Color { get; set; }
    }

}
