/*
 * Base for text-framed request packages: the constructor stamps Time and a sequence number into
 * Version, and Pack joins a fixed-width header, the Content text and the end markers into UTF-8
 * bytes. ObjectID is recomputed from Time and Version on every read, and CommandID is fixed at 0,
 * so both setters discard their values. ToXml recomputes Length and lists the same fields as
 * readable text.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.Custom.ZenvoVan
{
	/// <summary>
	/// 车场车位客户端请求相应报文的结构类
	/// </summary>
	[DataContract(Name = "ZenvoVanClientReqPackage")]
	[Serializable]
	public abstract class ZenvoVanClientReqPackage : ClientReqPackage
	{
		public override int CommandID
		{
			get { return 0; }
			set { }
		}

        public override string ObjectID
		{
			// E.g. Version 7 pads to "0007", giving the long time text followed by "W0007"; a
			// Version longer than four digits is not cut.
			get { return DateUtil.ToLongText(Time) + "W" + Version.ToString().PadLeft(4, '0'); }
			set { }
		}

		#region 原本

		public const string PACKAGE_START = "<BOF>";
		public const string PACKAGE_END = "<EOF>";

		public ZenvoVanClientReqPackage()
		{
			//初始化报文体
            Time = DateTime.Now;
            Version = PackageUtil.NewSeqNo();
		}

		/// <summary>
		/// （变长）序列化请求报文内容
		/// </summary>
		[DataMember(Name = "Content")]
		public virtual string Content { get; set; }

		#endregion


		#region ClientReqPackage 成员

		/// <summary>
		/// 打包
		/// </summary>
		/// <returns></returns>
		public override byte[] Pack()
		{
            // 53 is the fixed header size added to the UTF-8 byte count of Content, so the length
            // matches the bytes of the frame.
            Length = 53 + (String.IsNullOrEmpty(Content) ? 0 : Encoding.UTF8.GetByteCount(Content));
			var m_packageStr = PACKAGE_START;
			m_packageStr += Length.ToString().PadLeft(4, '0');
			// Header fields are left-padded with '0': the length to 4 digits and the command code
			// to 15 characters, e.g. "GETUSERINFO" becomes "0000GETUSERINFO"; longer values are
			// not cut.
			m_packageStr += CommandCode.PadLeft(15, '0');
			// CommandID adds a single "0" character here.
			m_packageStr += CommandID.ToString();
			m_packageStr += ObjectID;
			m_packageStr += DateUtil.ToLongText(Time);
			m_packageStr += Content;
            m_packageStr += PACKAGE_END;
            Logger.GetRoot().Debug("拼接报文:\r\n"+m_packageStr);
			return Encoding.UTF8.GetBytes(m_packageStr);
		}

		public override void SetBody(byte[] body)
		{
		}

		protected override byte[] PackBody()
		{
			return null;
		}

		/// <summary>
		/// 返回请求报文内容的XML表示
		/// </summary>
		/// <returns></returns>
		public override string ToXml()
		{
            Length = 53 + (String.IsNullOrEmpty(Content) ? 0 : Encoding.UTF8.GetByteCount(Content));
			var m_packageStr = string.Empty;
			m_packageStr += string.Format("{0}: \r\n", "Head");
			m_packageStr += string.Format("{0} = {1}\r\n", "Start", PACKAGE_START);
			m_packageStr += string.Format("{0} = {1}\r\n", "Status", Status);
			m_packageStr += string.Format("{0} = {1}\r\n", "消息长度", Length);
			m_packageStr += string.Format("{0} = {1}\r\n", "消息代码", CommandCode);
			m_packageStr += string.Format("{0} = {1}\r\n", "消息类型", CommandID);
			m_packageStr += string.Format("{0} = {1}\r\n", "消息流水号", ObjectID);
			m_packageStr += string.Format("{0} = {1}\r\n", "消息产生时间", DateUtil.ToLongText(Time));

			m_packageStr += string.Format("{0}: \r\n", "Body");
			m_packageStr += string.Format("Content = {0}", Content);

			m_packageStr += string.Format("{0}: \r\n", "Footer");
			m_packageStr += string.Format("{0} = {1}\r\n", "End", PACKAGE_END);
			return m_packageStr;
		}

		public override string ToString()
		{
            // Calls Pack when Data is empty, then renders Data as space-separated hex pairs such
            // as "3C 42"; a null or empty Data yields an empty string.
            if (Data == null || Data.Length == 0)
				Pack();

            return Data != null && Data.Length != 0 ? BitConverter.ToString(Data).Replace("-", " ") : "";
		}

		#endregion
	}
}
