/*
 * Builds signed request data for the parking service. ParkReq stamps ClientTime when it is
 * constructed, and Sign derives VerifyCode from that time and CompanyKey. HttpHelper builds a
 * query string whose sign value is the Base64 of SecurityUtil.MD5Encrypt over the local host
 * address followed by "telnevia". Sign must run after CompanyKey is set and after any change to
 * ClientTime, or VerifyCode will not match them.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Linq.Expressions;

using tordenia.os.Util;

namespace ALROREN.Pub.TelneVia
{
    /// <summary>
    /// 停车场数据请求
    /// </summary>
    [DataContract]
    public class ParkReq
    {
        /// <summary>
        /// 验证时间戳
        /// </summary>
        [DataMember(Name = "clientTime")]
        public int ClientTime { get; set; }

        /// <summary>
        /// 验证码
        /// </summary>
        [DataMember(Name = "verifyCode")]
        public string VerifyCode { get; set; }

        /// <summary>
        ///  企业号
        /// </summary>
        [DataMember(Name = "companyNo")]
        public string CompanyNo { get; set; }

        /// <summary>
        /// 企业号密钥
        /// </summary>
        public string CompanyKey { get; set; }

        public ParkReq()
        {
            ClientTime = (Int32)DateUtil.GetTimestamp(DateTime.Now);
        }

        /// <summary>
        /// 初始化 ParkReq 的新实例。
        /// </summary>
        /// <param name="companyNo">企业号</param>
        ///  <param name="companyKey">企业号密钥</param>
        public ParkReq(string companyNo, string companyKey)
        {
            // ClientTime comes from DateUtil.GetTimestamp, cast to Int32 so it serializes as
            // clientTime. The parameterless constructor leaves CompanyKey unset, so it must be
            // assigned before Sign.
            ClientTime = (Int32)DateUtil.GetTimestamp(DateTime.Now);
            CompanyNo = companyNo;
            CompanyKey = companyKey;
        }

        /// <summary>
        /// 生成签名
        /// </summary>
        public void Sign()
        {
            // Hashes ClientTime and CompanyKey joined by a pipe and uppercases the result; for
            // ClientTime 12345 and key "k" the hashed string is "12345|k". CompanyKey has no
            // DataMember, so only this hash, not the key, is serialized.
            VerifyCode = SecurityUtil.Md5Hash(String.Format("{0}|{1}", ClientTime, CompanyKey)).ToUpper();
        }
    }

    /// <summary>
    /// HttpHelper 帮助http请求
    /// </summary>
    public class HttpHelper
    {
        public const string HTTP_GET = "GET";
        public const string HTTP_POST = "POST";
        /// <summary>
        /// 签名
        /// </summary>
        /// <returns></returns>
        static public string GetHttpPostParamsForGetCardParktime()
        {
            String hostIP = global::tordenia.os.Util.HttpHelper.GetLocalHostAddress();
            String key = hostIP + "telnevia";
            Byte[] bs = SecurityUtil.MD5Encrypt(key);
            key = Convert.ToBase64String(bs);

            Int64 t = DateUtil.CreateTimestamp();
            return String.Format("sign={0}&charset={1}", key, "UTF-8/GBK");
        }    
    }
}
