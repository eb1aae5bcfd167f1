/*
 * Loads public-platform reply messages from ReplyMsgs.config in the application base directory by
 * XML deserialization, caches them in a static field, and finds one by its reply point. ReplyMsg
 * holds a reply type, text content and an optional article list, where each article carries an
 * action name, title, description, picture URL and link URL.
 */
using System;
using System.Collections.Generic;
using System.IO;

using tordenia.Util;
using System.Xml.Serialization;

namespace tordenia.Util
{
	/// <summary>
	/// 公众平台响应信息集合
	/// </summary>
    [XmlRoot("MsgConfig")]
	public class ReplyMsgs
	{
		private List<ReplyMsg> _msgs;

		/// <summary>
		/// 公众平台响应信息列表
		/// </summary>
        [XmlArray(ElementName = "Msgs"), XmlArrayItem("Msg")]
		public List<ReplyMsg> Msgs
		{
			get { return _msgs; }
			set { _msgs = value; }
		}

		private static ReplyMsgs ReadReplyMsgs()
		{            
            return ObjectFactory.XmlDeserialize<ReplyMsgs>(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReplyMsgs.config"));        
		}

		/// <summary>
		/// Null means not loaded; if ReadReplyMsgs yields null, the next GetMsg tries the file
		/// again.
		/// </summary>
		private static ReplyMsgs _replyMsgs = null;
		/// <summary>
		/// 按事件类型获取公众平台响应信息内容
		/// </summary>
		/// <param name="replyOn">信息响应点</param>
		/// <returns></returns>
		public static ReplyMsg GetMsg(string replyOn)
		{
			if ( _replyMsgs == null )
			{
				_replyMsgs = ReadReplyMsgs();
			}

			if ( _replyMsgs != null )
			{
				// Returns the first message whose ReplyOn equals replyOn by exact, case-sensitive
				// comparison, so later duplicates are never reached and no match gives null.
				foreach ( ReplyMsg item in _replyMsgs.Msgs )
					if ( item.ReplyOn == replyOn )
						return item;
			}

			return null;
		}
		
		/// <summary>
		/// 重新更新响应信息缓存
		/// </summary>
		public static void UpdateCache()
		{
			// Rereads the file so edits to ReplyMsgs.config take effect; until this runs, GetMsg
			// keeps serving the copy it loaded first.
			_replyMsgs = ReadReplyMsgs();
		}
	}

	/// <summary>
	/// 公众平台响应信息
	/// </summary>
	public class ReplyMsg
	{
		/// <summary>
		/// ReplyOn and Type come from the XML attributes replyOn and type, Content from a child
		/// element, and Articles from item elements under an Articles element.
		/// </summary>
		private string _replyOn;
		private string _type;
		private string _content;
		private List<ReplyMsgArticle> _articles;

		/// <summary>
		/// 获取或设置响应事件
		/// </summary>
        [XmlAttribute(AttributeName="replyOn")]
		public string ReplyOn
		{
			get { return _replyOn; }
			set { _replyOn = value; }
		}

		/// <summary>
		/// 获取或设置响应类型
		/// </summary>
        [XmlAttribute(AttributeName = "type")]
		public string Type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// 获取或设置响应文本内容
		/// </summary>
		public string Content
		{
			get { return _content; }
			set { _content = value; }
		}
		
		/// <summary>
		/// 获取或设置响应图文列表
		/// </summary>
		[XmlArray("Articles"), XmlArrayItem("item")]
		public List<ReplyMsgArticle> Articles
		{
			get { return _articles; }
			set { _articles = value; }
		}
	}

	/// <summary>
	/// 响应回复文章内容
	/// </summary>
	public class ReplyMsgArticle
	{
		private string _act;
		private string _title;
		private string _description;
		private string _picUrl;
		private string _url;

		/// <summary>
		/// 获取或设置动作名称
		/// </summary>
		public string ActionName
		{
			get { return _act; }
			set { _act = value; }
		}

		/// <summary>
		/// 获取或设置文章标题
		/// </summary>
		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		/// <summary>
		/// 获取或设置文章描述
		/// </summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// 获取或设置文章图片的URL
		/// </summary>
		public string PicUrl
		{
			get { return _picUrl; }
			set { _picUrl = value; }
		}

		/// <summary>
		/// 获取或设置文章跳转URL
		/// </summary>
		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}
	}
}
