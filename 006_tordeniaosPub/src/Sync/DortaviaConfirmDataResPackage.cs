/*
 * Describes the downlink answer of package type 23. It carries a status code and an optional
 * header response under the serialized names seqno, code and commResponse. SetBody ignores the
 * incoming bytes and PackBody returns null, so nothing is read from or written to the binary body
 * here. ToXml renders a readable text dump of head, body and footer fields rather than XML, and
 * ToString renders the raw Data bytes as hex.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Sync
{
    /// <summary>
    /// 货物运输头尾GPS确认数据应答(报文下行,类型23)
    /// </summary>
    [Serializable]
    [DataContract]
    public class DortaviaConfirmDataResPackage : ServerResPackage
    {
        public const int PACKAGE_TYPE = 23;

        [DataMember(Name = "seqno")]
        public int SeqNo { get; set; }

        [DataMember(Name = "code")]
        public virtual string Code { get; set; }

        [DataMember(Name = "commResponse")]
        public virtual PackageHeadCommResponse CommResponse { get; set; }

        public override string GetPackageName()
        {
            return "确认数据应答";
        }

        public override void SetBody(byte[] body)
        {
        }

        protected override byte[] PackBody()
        {
            return null;
        }

        public override string ToXml()
        {
            // Builds "Name = value" lines under Head, Body and Footer labels. SeqNo is not
            // included, and a null CommResponse adds no lines.
            string The_Xml = string.Empty;

            #region 报文头
            The_Xml += string.Format("{0}: \r\n", "Head");
            The_Xml += string.Format("{0} = {1}\r\n", "Start", Start);
            The_Xml += string.Format("{0} = {1}\r\n", "FromAddr", FromAddr);
            The_Xml += string.Format("{0} = {1}\r\n", "ToAddr", ToAddr);
            The_Xml += string.Format("{0} = {1}\r\n", "Version", Version);
            The_Xml += string.Format("{0} = {1}\r\n", "Length", Length);
            The_Xml += string.Format("{0} = {1}\r\n", "Status", Status);
            The_Xml += string.Format("{0} = {1}\r\n", "CommandID", CommandID);
            #endregion

            #region 报文体
            The_Xml += string.Format("{0}: \r\n", "Body");
            The_Xml += string.Format("{0} = {1}\r\n", "Code", Code);
            The_Xml += string.Format("{0}", CommResponse == null ? string.Empty : CommResponse.ToXml());
            #endregion

            #region 报文尾
            The_Xml += string.Format("{0}: \r\n", "Footer");
            The_Xml += string.Format("{0} = {1}\r\n", "Validation", Validation);
            The_Xml += string.Format("{0} = {1}\r\n", "End", End);
            #endregion

            return The_Xml;
        }

        public override string ToString()
        {
            // Hex pairs separated by spaces, so bytes 0x7E, 0x01 give "7E 01"; null or empty Data
            // gives an empty string.
            return Data == null || Data.Length == 0 ? "" : BitConverter.ToString(Data).Replace("-", " ");
        }
    }

    /// <summary>
    /// 包头应答(用于报文下行应答时返回)
    /// </summary>
    [Serializable]
    [DataContract]
    public class PackageHeadCommResponse
    {
        [DataMember(Name = "result")]
        public string Result { get; set; }

        [DataMember(Name = "systime")]
        public string SysTime { get; set; }

        [DataMember(Name = "msg")]
        public string Msg { get; set; }

        /// <summary>
        /// Emits three labelled lines; a null property leaves nothing after the "=".
        /// </summary>
        public virtual string ToXml()
        {
            string The_Xml = string.Empty;

            #region 包头
            The_Xml += string.Format("{0} = {1}\r\n", "返回码", Result);
            The_Xml += string.Format("{0} = {1}\r\n", "主机时间", SysTime);
            The_Xml += string.Format("{0} = {1}\r\n", "消息", Msg);
            #endregion

            return The_Xml;
        }
    }
}
