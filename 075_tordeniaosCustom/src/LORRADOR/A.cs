/*
 * Describes the XML shapes for a heartbeat request and a login reply. The request root is OSCP,
 * the token is written as the TOKEN attribute and the heartbeat time as the HB element.
 */
using System;
using System.Xml.Serialization;

namespace tordenia.os.Custom.LORRADOR
{
    /// <summary>
    /// 可转Xml的Http请求主体基类（无压缩包版本
    /// </summary>
    [Serializable]
    [XmlRoot("OSCP")]
    public class HBReqWithoutPackage : LORRADORBaseWithoutPackage
    {
        /// <summary>
        /// XmlSerializer needs this empty constructor. It leaves RequestTime at default(DateTime).
        /// </summary>
        public HBReqWithoutPackage()
        {
            
        }

        /// <summary>
        /// Passes version and osn to the base class and stamps the local time as the heartbeat.
        /// </summary>
        public HBReqWithoutPackage(string ver, string osn) : base(ver, osn)
        {
            RequestTime = DateTime.Now;
        }
        /// <summary>
        /// 系统级的标识，由用户登录服務器后服務器返回
        /// </summary>
        [XmlAttribute("TOKEN")]
        public string Token { get; set; }
        /// <summary>
        /// 指定设备或系统的请求时间（心跳时间
        /// </summary>
        [XmlElement("HB")]
        public DateTime RequestTime { get; set; }
    }

    /// <summary>
    /// Xml可转登录响应数据
    /// </summary>
    public class LoginDataRes
    {
        /// <summary>
        /// 服务器时间
        /// </summary>
        [XmlElement("PLTIME")]
        public DateTime PLTime { get; set; }

        /// <summary>
        /// Token
        /// </summary>
        [XmlElement("TOKEN")]
        public string Token { get; set; }
        /// <summary>
        /// 登录结果，字符“返回ok则表示登录成功；返回其他表示登录有误。
        /// </summary>
        [XmlElement("RESULT")]
        public string Result { get; set; }
    }
}
