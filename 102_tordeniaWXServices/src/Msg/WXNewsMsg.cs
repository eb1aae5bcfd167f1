/*
 * Models a news reply message that carries a list of articles and renders itself as the XML reply
 * body. The parameterless constructor is for building a reply in code. The other constructor fills
 * the base fields from a parsed response and reads ArticleCount when present. ToString turns each
 * article into an item element and wraps the items with the base addressing fields.
 */
namespace tordenia.WXServices.Msg
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class WXNewsMsg : WXMsgBase
    {
        /// <summary>
        /// Label used only in the debug log written by GetResponseMsg.
        /// </summary>
        public const string MsgName = "图文消息";

        /// <summary>
        /// Written into the XML exactly as set; nothing here keeps it equal to the number of
        /// entries in Articles.
        /// </summary>
        public int ArticleCount { get; set; }

        public List<tordenia.Util.ReplyMsgArticle> Articles { get; set; }

        public WXNewsMsg()
        {
            base.MsgType = WXMsgType.News;
        }

        /// <summary>
        /// int.Parse throws if ArticleCount is present but is not an integer.
        /// </summary>
        public WXNewsMsg(WXResponseHandler responseHandler) : base(responseHandler)
        {
            base.MsgType = WXMsgType.News;
            if (!string.IsNullOrEmpty(responseHandler.GetXmlParameter("ArticleCount")))
            {
                this.ArticleCount = int.Parse(responseHandler.GetXmlParameter("ArticleCount"));
            }
            if (!string.IsNullOrEmpty(responseHandler.GetXmlParameter("Articles")))
            {
            }
        }

        /// <summary>
        /// Logs the rendered XML under the MsgName label and returns null.
        /// </summary>
        protected override WXMsgBase GetResponseMsg()
        {
            tordenia.Util.Logger.GetRoot().Debug(string.Format("准备应答{0}：\r\n{1}", MsgName, this.ToString()));
            return null;
        }

        public override string ToString()
        {
            string items = string.Empty;
            if (this.Articles != null)
            {
                foreach (tordenia.Util.ReplyMsgArticle article in this.Articles)
                {
                    string picUrl = tordenia.Util.HttpHelper.FixUrl(article.PicUrl, null);
                    // Format "D" writes the enum's underlying integer, so the link gets a from
                    // parameter carrying that number.
                    string url = tordenia.Util.HttpHelper.FixUrl(article.Url, "from=" + tordenia.Util.ClientSystem.WX.ToString("D"));
                    // An empty result skips CreateWXUrl and leaves the Url element empty.
                    if (!string.IsNullOrEmpty(url))
                    {
                        url = tordenia.WXServices.Menu.WXMenu.CreateWXUrl(url);
                    }
                    items = items + string.Format("<item>\r\n                        <Title><![CDATA[{0}]]></Title>\r\n                        <Description><![CDATA[{1}]]></Description>\r\n                        <PicUrl><![CDATA[{2}]]></PicUrl>\r\n                        <Url><![CDATA[{3}]]></Url>\r\n                        </item>", new object[] { article.Title, article.Description, picUrl, url });
                }
            }
            // MsgType.ToString().ToLower() turns WXMsgType.News into "news". A null Articles list
            // gives an empty Articles element.
            return string.Format("<xml>\\r\\n\r\n                <ToUserName><![CDATA[{0}]]></ToUserName>\\r\\n\r\n                <FromUserName><![CDATA[{1}]]></FromUserName>\\r\\n\r\n                <CreateTime>{2}</CreateTime>\\r\\n\r\n                <MsgType><![CDATA[{3}]]></MsgType>\\r\\n\r\n                <ArticleCount>{4}</ArticleCount>\r\n                <Articles>{5}</Articles>\r\n                </xml>", new object[] { base.ToUserName, base.FromUserName, base.CreateTime, base.MsgType.ToString().ToLower(), this.ArticleCount, items });
        }
    }
}
