using System;
using System.Xml.Serialization;

namespace tordenia.os.Custom.LORRADOR
{
    /// <summary>
    /// 登录报文请求
    /// </summary>
    public class LoginDataReq
    {
        /// <summary>
        /// 上次服务器有效信息时间(yyyy-MM-dd hh:mm:ss)
        /// </summary>
        [XmlElement("PLTIME")]
        public DateTime PLTime { get; set; }
        /// <summary>
        /// 车场编号
        /// </summary>
        [XmlElement("PARKID")]
        public string ParkId { get; set; }
    }
}
