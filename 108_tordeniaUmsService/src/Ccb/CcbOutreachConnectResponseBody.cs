/*
 * Adds the two remark fields of a CCB outreach connect response to the shared response body,
 * binding each to the same REM1 or REM2 name for both XML and DataContract serialization.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 构建设备连接串响应对象
    /// </summary>
    [Serializable]
    [DataContract]
    public class CcbOutreachConnectResponseBody : CcbOutreachResponseBody
    {
        private string _rem1;
        private string _rem2;

        /// <summary>
        /// 档口URL前半部
        /// </summary>
        [XmlElement("REM1")]
        [DataMember(Name = "REM1")]
        public string Rem1 { get => _rem1; set => _rem1 = value; }

        /// <summary>
        /// 档口URL后半部
        /// </summary>
        [XmlElement("REM2")]
        [DataMember(Name = "REM2")]
        public string Rem2 { get => _rem2; set => _rem2 = value; }       
    }
}
