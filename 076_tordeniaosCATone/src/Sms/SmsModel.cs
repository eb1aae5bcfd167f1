/*
 * Property bag for one SMS send: its GUID, the proxy endpoint, the identifying codes, the message
 * text, timestamps, send state and two counters. It derives from ResultData, so instances can be
 * returned in result lists typed on that base.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.CATone.Sms
{
    public class SmsModel : ResultData
    {
        #region 属性

        /// <summary>
        /// 取得或设置短信发送的GUID
        /// </summary>
        public String Guid
        {
            get;
            set;
        }

        /// <summary>
        /// 取得或设置投送代理服务ip字符串
        /// </summary>
        public String ProxyServerIP
        {
            get;
            set;
        }

        /// <summary>
        /// 取得或设置投送代理服务端口int
        /// </summary>
        public int ProxyServerPort
        {
            get;
            set;
        }

        public String CompanyCode
        {
            get;
            set;
        }

        public String BusinessCode
        {
            get;
            set;
        }

        public String ApiUrl
        {
            get;
            set;
        }

        public String Message
        {
            get;
            set;
        }

        /// <summary>
        /// 取得或设置创建时间DateTime
        /// </summary>
        public DateTime CreateDate
        {
            get;
            set;
        }

        /// <summary>
        /// 取得或设置短信发送状态，0未发，1已发，-1失败
        /// </summary>
        public int State
        {
            get;
            set;
        }

        /// <summary>
        /// 取得或设置完成时间DateTime
        /// </summary>
        public DateTime CompleteDate
        {
            get;
            set;
        }

        public String CreateFrom
        {
            get;
            set;
        }

        public int RetryTimes
        {
            get;
            set;
        }

        public int PostTimes
        {
            get;
            set;
        }

        #endregion
    }
}
