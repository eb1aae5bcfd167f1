/*
 * Exposes Velleren integration settings from Config as static properties. These cover recognition
 * service addresses, FTP address and credentials, community, jurisdiction and device codes, and
 * four integer interval and timeout values. Each getter looks its key up again on every access, so
 * nothing is cached here. String settings fall back to an empty string when the key is missing or
 * empty. Integer settings fall back to 10 when the value is missing or not a valid integer.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.Velleren
{
    public class VellerenConfig
    {
        /// <summary>
        /// Both codes are strings, so a reply code must be compared as text, for example "200" and
        /// not the number 200.
        /// </summary>
        public const string SUCCESS = "200";
        public const string FAIL = "0";
        /// <summary> 
        /// zldz在线识别接口服务地址
        /// </summary>
        public static string CldzUrl
        {
            get
            {
                // CldzUrl reads the key "Velleren.zldz.url". Config.Get is called once for the
                // check and again for the value, and a missing or empty value gives "" instead of
                // null.
                if (!string.IsNullOrEmpty(Config.Get("Velleren.zldz.url")))
                {
                    return Config.Get("Velleren.zldz.url");
                }
                else
                    return "";
            }
        }
        /// <summary> 
        /// sycl在线识别接口服务地址
        /// </summary>
        public static string SyclUrl
        {
            get
            {
                // Same pattern with the key "Velleren.sycl.url".
                if (!string.IsNullOrEmpty(Config.Get("Velleren.sycl.url")))
                {
                    return Config.Get("Velleren.sycl.url");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// FTPAddr
        /// </summary>
        public static string FTPAddr
        {
            get
            {
                // The three FTP settings use the keys Velleren.FTPAddr, Velleren.FTPUser and
                // Velleren.FTPPwd. An unset user or password comes back as an empty string, not
                // null.
                if (!string.IsNullOrEmpty(Config.Get("Velleren.FTPAddr")))
                {
                    return Config.Get("Velleren.FTPAddr");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// FTPUser
        /// </summary>
        public static string FTPUser
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Velleren.FTPUser")))
                {
                    return Config.Get("Velleren.FTPUser");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// FTPPwd
        /// </summary>
        public static string FTPPwd
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Velleren.FTPPwd")))
                {
                    return Config.Get("Velleren.FTPPwd");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// 社区地址编码
        /// </summary>
        public static string SQ_DZBM
        {
            get
            {
                // Every string setting from here on reads the key "Velleren." followed by the
                // property name exactly, for example Velleren.SQ_DZBM.
                if (!string.IsNullOrEmpty(Config.Get("Velleren.SQ_DZBM")))
                {
                    return Config.Get("Velleren.SQ_DZBM");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// 社区地址名称
        /// </summary>
        public static string SQ_DZMC
        {
            get
            {
                // Same pattern with Velleren.SQ_DZMC.
                if (!string.IsNullOrEmpty(Config.Get("Velleren.SQ_DZMC")))
                {
                    return Config.Get("Velleren.SQ_DZMC");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// 所属市局
        /// </summary>
        public static string SSSJ
        {
            get
            {
                // The SSSJ, SSFXJ, SSPCS and SSZRQ settings follow the same lookup with their own
                // keys.
                if (!string.IsNullOrEmpty(Config.Get("Velleren.SSSJ")))
                {
                    return Config.Get("Velleren.SSSJ");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// 所属分县局
        /// </summary>
        public static string SSFXJ
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Velleren.SSFXJ")))
                {
                    return Config.Get("Velleren.SSFXJ");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// 所属派出所
        /// </summary>
        public static string SSPCS
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Velleren.SSPCS")))
                {
                    return Config.Get("Velleren.SSPCS");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// 所属责任区
        /// </summary>
        public static string SSZRQ
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Velleren.SSZRQ")))
                {
                    return Config.Get("Velleren.SSZRQ");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// 设备编号
        /// </summary>
        public static string SBBH
        {
            get
            {
                // The device number uses Velleren.SBBH and is empty when unset.
                if (!string.IsNullOrEmpty(Config.Get("Velleren.SBBH")))
                {
                    return Config.Get("Velleren.SBBH");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// SQ_GUID
        /// </summary>
        public static string SQ_GUID
        {
            get
            {
                // Same pattern with Velleren.SQ_GUID. The value is returned as stored, without any
                // format check.
                if (!string.IsNullOrEmpty(Config.Get("Velleren.SQ_GUID")))
                {
                    return Config.Get("Velleren.SQ_GUID");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// 小区名称
        /// </summary>
        public static string Xqmc
        {
            get
            {
                // Xqmc and Cs read Velleren.Xqmc and Velleren.Cs.
                if (!string.IsNullOrEmpty(Config.Get("Velleren.Xqmc")))
                {
                    return Config.Get("Velleren.Xqmc");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// 城市
        /// </summary>
        public static string Cs
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Velleren.Cs")))
                {
                    return Config.Get("Velleren.Cs");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// 复核市区镇编码
        /// </summary>
        public static string fjqhdm
        {
            get
            {
                // The key is case-sensitive as written here: Velleren.fjqhdm in lower case.
                if (!string.IsNullOrEmpty(Config.Get("Velleren.fjqhdm")))
                {
                    return Config.Get("Velleren.fjqhdm");
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// zldz在线识别间隔
        /// </summary>
        public static int CldzInterval
        {
            get
            {
                // int.Parse throws on a null, non-numeric or overflowing value, and the catch
                // turns each of these into 10. For example, "abc" gives 10 and "30" gives 30. A
                // negative number parses and is returned as is.
                try
                {
                    int timeOut = int.Parse(Config.Get("Velleren.zldz.Interval"));
                    return timeOut;
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// zldz结果获取超时时间
        /// </summary>
        public static int ZldzTimeOut
        {
            get
            {
                try
                {
                    // This reads Velleren.zldz.TimeOut, under the same zldz key prefix as
                    // CldzInterval.
                    int timeOut = int.Parse(Config.Get("Velleren.zldz.TimeOut"));
                    return timeOut;
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// sycl在线识别间隔
        /// </summary>
        public static int SyclInterval
        {
            get
            {
                try
                {
                    // The sycl interval and timeout below follow the same parse-or-10 rule with
                    // Velleren.sycl.* keys.
                    int timeOut = int.Parse(Config.Get("Velleren.sycl.Interval"));
                    return timeOut;
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// sycl结果获取超时时间
        /// </summary>
        public static int SyclTimeOut
        {
            get
            {
                try
                {
                    int timeOut = int.Parse(Config.Get("Velleren.sycl.TimeOut"));
                    return timeOut;
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }
    }
}
