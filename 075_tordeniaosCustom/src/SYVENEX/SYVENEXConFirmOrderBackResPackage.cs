using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;
using System.Text;

namespace tordenia.os.Custom.SYVENEX
{
    /// <summary>
    /// 回退订单报文 (function 8008 as received; written for this build from PackageParserSYVENEX, which creates it, on the pattern of SYVENEXHealthCheckResPackage: it keeps the JSON it got)
    /// </summary>
    public class SYVENEXConFirmOrderBackResPackage : ServerResPackage
    {
        /// <summary>
        /// 原始接收到的JSON字符串
        /// </summary>
        public string RevStr { get; set; }

        public override string GetPackageName()
        {
            return "回退订单报文";
        }

        public override void SetBody(byte[] body)
        {
            RevStr = Encoding.UTF8.GetString(body);
        }

        protected override byte[] PackBody()
        {
            return null;
        }

        public override string ToXml()
        {
            var xml = string.Empty;
            xml += string.Format("{0}: \r\n", GetPackageName());
            xml += string.Format("{0} = {1}\r\n", "接收内容:", RevStr);
            return xml;
        }
    }
}
