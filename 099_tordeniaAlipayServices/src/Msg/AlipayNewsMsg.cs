/*
 * Represents an Alipay image-text (news) message. It can be built empty or from an incoming
 * gateway request, where the constructor reads ArticleCount from the request's XML body. ToString
 * hand-builds the JSON reply from the Articles list and rewrites each article link to go through
 * Alipay's OAuth authorize page. GetResponseMsg only logs that JSON.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.Util;

/********************************************************
 * 
 * 1. 文件：AlipayNewsMsg.cs
 * 2. 作用：接受/回复图文消息
 * 
 * ******************************************************/

namespace tordenia.AlipayServices.Msg
{
    /// <summary>
    /// 图文消息
    /// </summary>
    public class AlipayNewsMsg : AlipayMsgBase
    {
        /// <summary>
        /// This name appears in the debug line that GetResponseMsg writes.
        /// </summary>
        public const string MsgName = "图文消息";

        #region 属性

        /// <summary>
        /// 图文消息个数，限制为10条以内
        /// </summary>
        private int _ArticleCount;
        /// <summary>
        /// 图文消息个数，限制为10条以内
        /// </summary>
        public int ArticleCount
        {
            // ToString never reads ArticleCount. The JSON array always takes its length from the
            // Articles list.
            get { return _ArticleCount; }
            set { _ArticleCount = value; }
        }

        /// <summary>
        /// 多条图文消息信息，默认第一个item为大图
        /// </summary>
        private List<ReplyMsgArticle> _Articles;
        /// <summary>
        /// 多条图文消息信息，默认第一个item为大图
        /// </summary>
        public List<ReplyMsgArticle> Articles
        {
            get { return _Articles; }

            set { _Articles = value; }
        }

        #endregion


       

        public AlipayNewsMsg()
        {
            MsgType = AlipayMsgType.News;
        }

        public AlipayNewsMsg(FuwuGateway responseHandler)
            : base(responseHandler)
        {
            MsgType = AlipayMsgType.News;

            // ArticleCount is set only when the ArticleCount node is non-empty. Non-numeric text
            // in that node makes int.Parse throw a FormatException out of the constructor.
            if (!String.IsNullOrEmpty(responseHandler.GetXmlNode(responseHandler.BizContent, "ArticleCount")))
                ArticleCount = int.Parse(responseHandler.GetXmlNode(responseHandler.BizContent, "ArticleCount"));

            if (!String.IsNullOrEmpty(responseHandler.GetXmlNode(responseHandler.BizContent, "Articles")))
            {

            }

        }

        /// <summary>
        /// Builds the reply JSON by hand from toUserId, msgType "image-text", createTime and an
        /// articles array. Article objects are collected in a second builder and appended once at
        /// the end. A null Articles list gives "articles": [].
        /// </summary>
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            StringBuilder strBuilder2 = new StringBuilder();

            strBuilder.Append("{");
            strBuilder.Append("\"toUserId\": ").Append("\"").Append(JsonEscape(ToUserName)).Append("\",");
            strBuilder.Append("\"msgType\": \"image-text\",");
            strBuilder.Append("\"createTime\": ").Append("\"").Append(CreateTime).Append("\",");
            strBuilder.Append("\"articles\": [");

            if (Articles != null)
            {
                foreach (var article in Articles)
                {
                    // A comma goes before every article except the first, so two articles give
                    // "{...},{...}" with no trailing comma.
                    if (strBuilder2.Length > 0)
                    {
                        strBuilder2.Append(",");
                    }

                    var picUrl = article.PicUrl;
                    picUrl = HttpHelper.FixUrl(picUrl);

                    var url = article.Url;
                    // Tags the link with from= and the numeric ClientSystem.Ali value, written
                    // as plain decimal digits.
                    url = HttpHelper.FixUrl(url, "from=" + ((int)ClientSystem.Ali).ToString("D"));
                    // A non-empty link is URL-encoded and wrapped as redirect_uri in the OAuth
                    // authorize URL, along with the configured app id, scope auth_userinfo and
                    // state STATE. An empty link skips the wrapping and is written as-is.
                    if (!String.IsNullOrEmpty(url))
                    {
                        url =
                            String.Format(
                                "https://openauth.alipay.com/oauth2/publicAppAuthorize.htm?app_id={0}&scope=auth_userinfo&redirect_uri={1}&state=STATE",
                                AlipayConfig.AppID, HttpHelper.UrlEncode(url));
                    }
                    strBuilder2.Append("{");
                    strBuilder2.Append("\"actionName\": ").Append("\"").Append(JsonEscape(article.ActionName)).Append("\",");

                    strBuilder2.Append("\"desc\": ").Append("\"").Append(JsonEscape(article.Description)).Append("\",");
                    strBuilder2.Append("\"imageUrl\": ").Append("\"").Append(JsonEscape(picUrl)).Append("\",");

                    strBuilder2.Append("\"title\": ").Append("\"").Append(JsonEscape(article.Title)).Append("\",");
                    strBuilder2.Append("\"url\": ").Append("\"").Append(JsonEscape(url)).Append("\"");
                    strBuilder2.Append("}");
                }
                strBuilder.Append(strBuilder2);
            }
            strBuilder.Append("]");
            strBuilder.Append("}");
            return strBuilder.ToString();
        }

        /// <summary>
        /// Writes the message name and its JSON to the root logger at debug level, then returns
        /// null. The caller gets no reply object.
        /// </summary>
        public override AlipayMsgBase GetResponseMsg()
        {
            Logger.GetRoot().Debug(string.Format("准备应答{0}：\r\n{1}", MsgName, ToString()));

            return null;
        }
    }
}
