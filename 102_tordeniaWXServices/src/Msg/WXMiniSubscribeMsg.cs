/*
 * Data contracts for a mini-program subscribe message. WXMiniSubscribeMsg carries the recipient,
 * template, page and state, and its Data holds up to seven named items: first, keyword1 to
 * keyword5 and remark. Each item is a value with an optional color. Every member omits its
 * default, so unset fields and items are absent from the serialized output rather than written as
 * null.
 */
using System.Runtime.Serialization;

namespace tordenia.WXServices.Msg
{
	//微信小程序订阅消息
    [DataContract]
    public class WXMiniSubscribeMsg
    {
        //接收者openid
        [DataMember(Name = "touser", EmitDefaultValue = false)]
        public string ToUser { set; get; }
        // 所需下发的订阅模板消息id
        [DataMember(Name = "template_id", EmitDefaultValue = false)]
        public string TemplatID { set; get; }

        // 点击模板卡片后的跳转页面，仅限本小程序内的页面。支持带参数,（示例index?foo = bar）；该字段不填则模板无跳转。
        [DataMember(Name = "page", EmitDefaultValue = false)]
        public string Url { set; get; }

        /// <summary>
        /// developer - 小程序开发版，trial - 小程序体验版，formal - 小程序正式版，
        /// 默认为正式版
        /// </summary>
        [DataMember(Name = "miniprogram_state", EmitDefaultValue = false)]
        public string MiniprogramState { set; get; }

        /// <summary>
        /// 模板内容，不填则下发空模板
        /// </summary>
        [DataMember(Name = "data", EmitDefaultValue = false)]
        public WXMiniSubscribeMsgData Data{ set; get; }

    }

    /// <summary>
    /// Each property maps to a fixed slot name, with KeyNote1 serialized as keyword1 and so on, so
    /// only these seven slot names can be sent through this class.
    /// </summary>
    [DataContract]
    public class WXMiniSubscribeMsgData
    {
        [DataMember(Name = "first", EmitDefaultValue = false)]
        public WXMiniSubscribeMsgDataItem First { set; get; }

        [DataMember(Name = "keyword1", EmitDefaultValue = false)]
        public WXMiniSubscribeMsgDataItem KeyNote1 { set; get; }

        [DataMember(Name = "keyword2", EmitDefaultValue = false)]
        public WXMiniSubscribeMsgDataItem KeyNote2 { set; get; }

        [DataMember(Name = "keyword3", EmitDefaultValue = false)]
        public WXMiniSubscribeMsgDataItem KeyNote3 { set; get; }

        [DataMember(Name = "keyword4", EmitDefaultValue = false)]
        public WXMiniSubscribeMsgDataItem KeyNote4 { set; get; }

        [DataMember(Name = "keyword5", EmitDefaultValue = false)]
        public WXMiniSubscribeMsgDataItem KeyNote5 { set; get; }

        [DataMember(Name = "remark", EmitDefaultValue = false)]
        public WXMiniSubscribeMsgDataItem Remark { set; get; }

    }

    [DataContract]
    public class WXMiniSubscribeMsgDataItem
    {
        public WXMiniSubscribeMsgDataItem()
        {
        }
        /// <summary>
        /// Fills both fields at once; passing null for color leaves the color member out of the
        /// serialized item.
        /// </summary>
        public WXMiniSubscribeMsgDataItem(string value,string color)
        {
            Value = value;
            Color = color;
        }
        [DataMember(Name = "value", EmitDefaultValue = false)]
        public string Value { set; get; }

        [DataMember(Name = "color", EmitDefaultValue = false)]
        public string Color { set; get; }
    }
}
