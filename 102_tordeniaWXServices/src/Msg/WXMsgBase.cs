/*
 * Base class for WeChat messages that carries the shared envelope fields as data-contract members.
 * The handler constructor fills these fields from the incoming request's XML. Response asks the
 * subclass for a reply through GetResponseMsg, encrypts it when CryptType requires, and writes the
 * result to the current HTTP response. A null reply is answered with "success" and any exception
 * with "fail".
 */
using System;
using System.Runtime.Serialization;
using System.Web;
using System.Xml.Serialization;

namespace tordenia.WXServices.Msg
{
    /// <summary>
    /// 微信消息基类
    /// 参见：https://developers.weixin.qq.com/doc/offiaccount/Message_Management/Service_Center_messages.html#UL
    /// https://developers.weixin.qq.com/doc/offiaccount/Message_Management/Service_Center_messages.html#UL
    /// https://developers.weixin.qq.com/doc/oplatform/Third-party_Platforms/2.0/api/Before_Develop/Third_party_platform_appid.html
    /// </summary>
    [DataContract]
    public abstract class WXMsgBase
    {
        public const string MsgName = "";
        /// <summary>
        /// EmitDefaultValue=false leaves null strings and zero numbers out of the serialized
        /// output. MsgType has no such flag and is always written.
        /// </summary>
        [DataMember(EmitDefaultValue=false)]
        public virtual string ToUserName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public virtual string FromUserName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public virtual long CreateTime { get; set; }

        [DataMember]
        public virtual WXMsgType MsgType { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public virtual long MsgID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public virtual string Encrypt { get; set; }

        /// <summary>
        /// Not a data member, so it is never serialized; it only decides whether Response encrypts.
        /// </summary>
        public virtual WXMsgCryptType CryptType { get; set; }

        public WXMsgBase()
        {
        }

        /// <summary>
        /// 从请求中获取一些消息的通用信息
        /// </summary>
        public WXMsgBase(WXResponseHandler responseHandler)
        {
            ToUserName = responseHandler.GetXmlParameter("ToUserName");
            FromUserName = responseHandler.GetXmlParameter("FromUserName");
            // Absent or empty values leave CreateTime and MsgID at 0. CreateTime goes through
            // int.Parse, so a non-numeric value or one beyond the Int32 range throws out of the
            // constructor.
            if (!string.IsNullOrEmpty(responseHandler.GetXmlParameter("CreateTime")))
            {
                CreateTime = int.Parse(responseHandler.GetXmlParameter("CreateTime"));
            }
            if (!string.IsNullOrEmpty(responseHandler.GetXmlParameter("MsgID")))
            {
                MsgID = long.Parse(responseHandler.GetXmlParameter("MsgID"));
            }
        }
        #region ------ 方法 ------
        /// <summary>
        /// 应答
        /// </summary>
        public virtual void Response()
        {
            string msg = "success";
            try
            {
                var responseMsg = GetResponseMsg();
                if (responseMsg != null)
                {
                    msg = responseMsg.ToString();
                    // Any mode other than None encrypts through WXMsgCrypt.EncryptMsg. On failure
                    // the reply text holds the error code as a decimal number instead of the
                    // message.
                    if (CryptType != WXMsgCryptType.None)
                    {
                        var outxml = string.Empty;
                        var errCode = WXMsgCrypt.EncryptMsg(msg, out outxml);
                        msg = errCode == WXMsgCryptErrorCode.OK
                            ? outxml
                            : string.Format("加密失败：【{0}】",errCode.ToString("D"));
                    }
                }
                Util.Logger.GetRoot().Debug(string.Format("应答{0}的消息为：\r\n{1}", MsgName, msg));
            }
            catch (Exception ex)
            {
                msg = "fail";
                Util.Logger.GetRoot().Error(string.Format("应答{0}的消息时出现错误", MsgName), ex);
            }
            // Written outside the try, so the reply reaches the response even when it is "fail";
            // this requires a current HttpContext.
            HttpContext.Current.Response.Write(msg);
        }

        /// <summary>
        /// 获取应答的消息实体
        /// </summary>
        /// <returns></returns>
        protected abstract WXMsgBase GetResponseMsg();
        #endregion
    }
}
