/*
 * Supplies the ELRORIA upload settings. It completes the WSDL address, turns a missing license key
 * or entrance code into empty text instead of null, and gives the upload interval a default.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.ELRORIA
{
    public class ELRORIAConfig
    {
        /// <summary>
        /// 数据上传服务器的WSDL地址
        /// </summary>
        public static string WSDLAddress
        {
            get {
                string address = Config.Get("ELRORIA.wsdl.address");
                // A null or blank setting falls back to the relative path "./ns.wsdl".
                if (string.IsNullOrWhiteSpace(address)) { return "./ns.wsdl"; }
                address = address.Trim();
                if (address.StartsWith("http") && !address.EndsWith("wsdl", StringComparison.CurrentCultureIgnoreCase))
                {
                    address = address.Trim();
                    address += "/ns?wsdl";
                    return address;
                }
                else { return address; }
            }
        }

        /// <summary>
        /// 授权码
        /// </summary>
        public static string LicenseKey
        {
            get {
                string value = Config.Get("ELRORIA.LicenseKey");
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 出入口编码
        /// </summary>
        public static string KKBH
        {
            get {
                string value = Config.Get("ELRORIA.KKBH");
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 轨迹数据上传时间间隔
        /// </summary>
        public static int Interval
        {
            get {
                // There is no catch here, so a non-numeric setting throws FormatException from the
                // getter; an unset one returns 2000.
                if (!string.IsNullOrEmpty(Config.Get("ELRORIA.upload.interval")))
                {
                    return Convert.ToInt32(Config.Get("ELRORIA.upload.interval"));
                }
                return 2000;
            }
        }
    }
}
