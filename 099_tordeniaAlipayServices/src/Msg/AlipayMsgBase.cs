/*
 * Base types for life-account messages and events. AlipayMsgBase holds the fields every message
 * shares; they can be read from the gateway's biz_content XML or set directly. Its Response method
 * writes the reply produced by a subclass's GetResponseMsg to the current HTTP response and then
 * ends it. AlipayEventBase narrows this to events: every constructor sets MsgType to EVENT, and it
 * adds event-specific text fields. JsonEscape is a standalone helper for escaping JSON string
 * content.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

using tordenia.Util;

namespace tordenia.AlipayServices.Msg
{
    /// <summary>
    /// 支付宝生活号请求消息
    /// </summary>
    [DataContract]
    public abstract class AlipayMsgBase
    {
        /// <summary>
        /// 消息名称
        /// </summary>
        public const string MsgName = "";

        /// <summary>
        /// 生活号ID
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AppId")]
        public virtual string AppID
        {
            // With EmitDefaultValue false, a null AppID is left out when serialized under the wire
            // name AppId.
            get;
            set;
        }

        /// <summary>
        /// 生活号的ID
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "toUserId")]
        public virtual string ToUserName
        {
            get;
            set;
        }

        /// <summary>
        /// 消息来自的支付宝用户ID
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "FromUserId")]
        public virtual string FromUserName
        {
            get;
            set;
        }

        /// <summary>
        /// 发送用户的支付宝账号ID
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "FromAlipayUserId")]
        public virtual string FromAlipayUserId
        {
            get;
            set;
        }

        /// <summary>
        /// 消息创建时间
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public virtual long CreateTime
        {
            // A CreateTime of 0, which the gateway constructor leaves when the tag is absent, is
            // omitted from serialization.
            get;
            set;
        }

        /// <summary>
        /// 消息类型
        /// </summary>
        [DataMember(Name = "msgType")]
        public virtual AlipayMsgType MsgType
        {
            // Without EmitDefaultValue false, MsgType is always serialized, under the name
            // msgType.
            get;
            set;
        }



        /// <summary>
        /// Message ID
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public virtual long MsgID
        {
            get;
            set;
        }

        /// <summary>
        /// Leaves every field at its default, for subclasses that set fields themselves.
        /// </summary>
        public AlipayMsgBase()
        {
        }

        public AlipayMsgBase(FuwuGateway responseHandler)
        {
            // Each GetXmlNode call parses BizContent again, and a missing tag leaves the string
            // field null.
            this.AppID = responseHandler.GetXmlNode(responseHandler.BizContent, "AppId");
            this.ToUserName = responseHandler.GetXmlNode(responseHandler.BizContent, "toUserId");
            this.FromUserName = responseHandler.GetXmlNode(responseHandler.BizContent, "FromUserId");
            this.FromAlipayUserId = responseHandler.GetXmlNode(responseHandler.BizContent, "FromAlipayUserId");
            // CreateTime and MsgID stay 0 when absent or empty. Non-numeric text makes long.Parse
            // throw out of the constructor.
            if (!string.IsNullOrEmpty(responseHandler.GetXmlNode(responseHandler.BizContent, "CreateTime")))
            {
                this.CreateTime = long.Parse(responseHandler.GetXmlNode(responseHandler.BizContent, "CreateTime"));
            }
            if (!string.IsNullOrEmpty(responseHandler.GetXmlNode(responseHandler.BizContent, "MsgID")))
            {
                this.MsgID = long.Parse(responseHandler.GetXmlNode(responseHandler.BizContent, "MsgID"));
            }
        }

        

        /// <summary>
        /// 返回生活号应答消息
        /// </summary>
        /// <returns>应答消息体</returns>
        public abstract AlipayMsgBase GetResponseMsg();

        /// <summary>
        /// 应答
        /// </summary>
        public virtual void Response()
        {
            // A null reply still counts as handled and sends the text success. An exception from
            // GetResponseMsg or its ToString sends fail instead.
            string result = "success";
            try
            {
                AlipayMsgBase response = GetResponseMsg();
                if (response != null)
                    result = response.ToString();

                //输出到日志
                Logger.GetRoot().Debug(string.Format("应答{0}的消息为：\r\n{1}", MsgName, result));
            }
            catch (Exception ex)
            {
                result = "fail";
                Logger.GetRoot().Error(string.Format("应答{0}的消息时出现错误", MsgName), ex);
            }

            // This needs a live HttpContext. Response.End stops the request after the write, so
            // code after a call to Response does not run in the classic pipeline.
            HttpContext.Current.Response.Write(result);
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// Escapes a value for use inside a quoted JSON string in the hand-built reply and request
        /// bodies (also ISVConfig's order payment); a null value gives an empty string.
        /// </summary>
        internal static string JsonEscape(string value)
        {
            if (value == null) return string.Empty;
            // Capacity starts at the input length and grows as escapes lengthen the text.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// 支付宝生活号事件
    /// </summary>
    public abstract class AlipayEventBase : AlipayMsgBase
    {
        /// <summary>
        /// 时间类型
        /// </summary>
        [DataMember(Name = "event")]
        public virtual AlipayEventType EventType
        {
            get;
            set;
        }

        /// <summary>
        /// 启动小程序，页面进行传参的字段 只有按键菜单才下发
        /// </summary>
        public virtual string ActionParam
        {
            get;
            set;
        }

        /// <summary>
        /// 支付宝代扣协议相关返回信息
        /// 开通协议
        /// </summary>
        public virtual string AgreementId
        {
            get;
            set;
        }

        /// <summary>
        /// 支付宝代扣协议相关返回信息
        /// 解约协议
        /// </summary>
        public virtual string AccountNo
        {
            get;
            set;
        }

        /// <summary>
        /// 用户基础信息
        /// </summary>
        public virtual string UserInfo
        {
            get;
            set;
        }

        public AlipayEventBase()
        {
            // Every AlipayEventBase constructor sets MsgType to EVENT, so derived events only set
            // EventType.
            MsgType = AlipayMsgType.EVENT;
        }

        public AlipayEventBase(FuwuGateway responseHandler)
            : base(responseHandler)
        {
            MsgType = AlipayMsgType.EVENT;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so MsgType is set before the fields are copied.
        /// ToUserName and MsgID are not passed in and keep their defaults.
        /// </summary>
        public AlipayEventBase(string appId, string fromUserId, string fromAlipayUserId, string userInfo, string actionParam, string agreementId, string accountNo, long createTime)
            : this()
        {
            this.FromUserName = fromUserId;
            this.FromAlipayUserId = fromAlipayUserId;
            this.UserInfo = userInfo;
            this.ActionParam = actionParam;
            this.AgreementId = agreementId;
            this.AccountNo = accountNo;
            this.AppID = appId;
            this.CreateTime = createTime;
        }

       

    }
}
