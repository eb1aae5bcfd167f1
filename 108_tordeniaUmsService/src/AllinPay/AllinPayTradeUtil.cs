/*
 * Holds the AllinPay gateway settings and the signing helpers that AllinPayBusiness uses. The
 * address and timeout properties read configuration on every access and fall back to a built-in
 * base address, version 11 and 5 seconds. Requests go through BuildBasicParam to start a map, then
 * SignParam, which canonicalizes with BuildParamStr, converts the key with
 * RsaPrivateKeyJava2DotNet and signs with RsaSignCSharp; GetData then form-encodes the map.
 * Replies go through ValidSign, which uses RsaPublicKeyJava2DotNet and VerifyCSharp. Keys arrive
 * as Base64 DER and are turned into the XML form that RSACryptoServiceProvider.FromXmlString
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using tordenia.Util;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace tordenia.UmsService.AllinPay
{
    public class AllinPayTradeUtil
    {
        /// <summary>
        /// Every address property shares the allinpay.server.url base and only appends its own
        /// path, e.g. base + /unitorder/pay; a base ending in a slash would yield a double slash.
        /// </summary>
        public static string AllinUnitorderPayUrl
        {
            get
            {
                string url = Config.Get("allinpay.server.url");
                if (string.IsNullOrEmpty(url))    //若未配置
                {
                    url = "https://vsp.allinpay.com/apiweb";
                }

                return url + "/unitorder/pay";
            }
        }

        /// <summary>
        /// 统一扫码支付地址
        /// </summary>
        public static string AllinScanqrpayPayUrl
        {
            get
            {
                string url = Config.Get("allinpay.server.url");
                if (string.IsNullOrEmpty(url))    //若未配置
                {
                    url = "https://vsp.allinpay.com/apiweb";
                }
                return url + "/unitorder/scanqrpay";
            }
        }

        /// <summary>
        /// 统一退款地址
        /// </summary>
        public static string AllinRefundPayUrl
        {
            get
            {
                string url = Config.Get("allinpay.server.url");
                if (string.IsNullOrEmpty(url))    //若未配置
                {
                    url = "https://vsp.allinpay.com/apiweb";
                }
                return url + "/tranx/refund";
            }
        }

        /// <summary>
        /// 统一扫码查询地址
        /// </summary>
        public static string AllinQueryUrl
        {
            get
            {
                string url = Config.Get("allinpay.server.url");
                if (string.IsNullOrEmpty(url))    //若未配置
                {
                    url = "https://vsp.allinpay.com/apiweb";
                }
                return url + "/tranx/query";
            }
        }
        /// <summary>
        /// 通联支付API套装接口版本号
        /// </summary>
        public static string AllpayVersion
        {
            get
            {
                string version = Config.Get("allinpay.version");
                if (string.IsNullOrEmpty(version))    //若未配置
                {
                    version = "11";
                }
                return version;
            }
        }

        /// <summary>
        /// 统一支付生成二维码设置的超时时间，单位ms
        /// </summary>
        public static int AllinUnitorderPayTimeOut
        {
            get
            {
                // Set in whole seconds and returned in milliseconds: unset gives 5 * 1000 = 5000,
                // and a setting of 8 gives 8000.
                int timeout = 5;
                // A value int.Parse rejects, such as 2.5 or abc, is swallowed and leaves the
                // 5-second default.
                try
                {
                    if(!string.IsNullOrEmpty(Config.Get("allinpay.unitorder.pay.timeout")))
                    {
                        timeout = int.Parse(Config.Get("allinpay.unitorder.pay.timeout"));
                    }
                }
                catch(Exception ex)
                {
                }

                return timeout * 1000;
            }
        }

        /// <summary>
        /// 统一扫码支付设置的超时时间，单位ms
        /// </summary>
        public static int AllinScanqrpayPayTimeOut
        {
            get
            {
                // Same rules as AllinUnitorderPayTimeOut, read from
                // allinpay.unitorder.scanqrpay.timeout.
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("allinpay.unitorder.scanqrpay.timeout")))
                    {
                        timeout = int.Parse(Config.Get("allinpay.unitorder.scanqrpay.timeout"));
                    }
                }
                catch (Exception ex)
                {
                }

                return timeout * 1000;
            }
        }

        /// <summary>
        /// 统一查询设置的超时时间，单位ms
        /// </summary>
        public static int AllinQueryTimeOut
        {
            get
            {
                // Same seconds-to-milliseconds rule and fallback to 5000, read from
                // allinpay.tranx.query.timeout.
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("allinpay.tranx.query.timeout")))
                    {
                        timeout = int.Parse(Config.Get("allinpay.tranx.query.timeout"));
                    }
                }
                catch (Exception ex)
                {
                }

                return timeout * 1000;
            }
        }

        /// <summary>
        /// 统一退款设置的超时时间，单位ms
        /// </summary>
        public static int AllinRefundTimeOut
        {
            get
            {
                // Same seconds-to-milliseconds rule and fallback to 5000, read from
                // allinpay.tranx.refund.timeout.
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("allinpay.tranx.refund.timeout")))
                    {
                        timeout = int.Parse(Config.Get("allinpay.tranx.refund.timeout"));
                    }
                }
                catch (Exception ex)
                {
                }

                return timeout * 1000;
            }
        }
    /// <summary>
    /// 获取签名前字符串  
    /// </summary>
    /// <param name="param">需要签名的数据</param>
    /// <returns>签名前字符串</returns>
    public static string BuildParamStr(Dictionary<string, string> param)
    {
        string sRet;
        // A null or empty map yields an empty string instead of throwing.
        if (param == null || param.Count == 0)
        {
            sRet = "";
            return sRet;
        }
        // Keys are sorted with the default string comparer before joining, so the string both
        // sides sign does not depend on the dictionary's insertion order.
        var dicSorted =
            param.OrderBy(o => o.Key)
                .ToDictionary(p => p.Key, p => p.Value);

        var builder = new StringBuilder();
        foreach (var kv in dicSorted)
        {
            // Pairs with a null or empty value are skipped, e.g. {trxamt:100, appid:a1, remark:""}
            // gives appid=a1&trxamt=100.
            if (!string.IsNullOrEmpty(kv.Value))
            {
                builder.Append(kv.Key).Append("=").Append(kv.Value).Append("&");
            }
        }
        // Drops the trailing &; the request callers always add signtype=RSA, so at least one pair
        // is present.
        sRet = builder.ToString().Substring(0, builder.ToString().Length - 1);

        return sRet;
    }

    /// <summary>
    /// 密钥参数签名，RSA方式  
    /// </summary>
    /// <param name="param">待签名参数</param>
    /// <param name="key">密钥</param>
    /// <returns>返回签名</returns>
    public static string SignParam(Dictionary<string, string> param, string key)
    {
        // An empty or null map signs to an empty string.
        if (param == null || param.Count == 0)
        {
            return "";
        }

        // priKey holds the canonical string to be signed, built from the sorted non-empty pairs.
        string priKey = BuildParamStr(param);
        string privateKey = RsaPrivateKeyJava2DotNet(key);
        // The key is loaded from XML into a new provider, so nothing is cached between calls.
        string sBuild = RsaSignCSharp(priKey, privateKey);
        //转换并进行UrlEncode编码
        return HttpUtility.UrlEncode(sBuild, System.Text.Encoding.UTF8);
    }

    public static bool ValidSign(Dictionary<string, string> param, string pubKey)
    {
        // A reply without a sign field throws KeyNotFoundException here.
        string signVal = param["sign"];
        // sign has to leave the map before BuildParamStr runs, otherwise it would be part of the
        // verified string; this changes the caller's dictionary.
        param.Remove("sign");  //从param里剔除。            

        string unSignData = BuildParamStr(param);
        //RSA验签
        string publicKey = RsaPublicKeyJava2DotNet(pubKey);

        // The received signature is Base64-decoded as it stands, with no URL decoding.
        bool bFlag = VerifyCSharp(unSignData, publicKey, signVal);
        return bFlag;
    }

    /// <summary>
    /// RSA signature
    /// </summary>
    /// <param name="data">Source string</param>
    /// <param name="privateKeyCSharp">Private key(C# format)</param>
    /// <param name="hashAlgorithm">Algorithm name(MD5,SHA,SHA1...)</param>
    /// <param name="encoding">Encoding name(UTF-8,GB2312,GBK...)</param>
    /// <returns>Base64 string</returns>
    public static string RsaSignCSharp(string data, string privateKeyCSharp, string hashAlgorithm = "SHA1",
        string encoding = "UTF-8")
    {
        var provider = new RSACryptoServiceProvider();
        provider.FromXmlString(privateKeyCSharp);

        byte[] buffer = System.Text.Encoding.GetEncoding(encoding).GetBytes(data);
        // hashAlgorithm defaults to SHA1, and SignData with a hash name uses PKCS#1 v1.5 padding.
        byte[] rgb = provider.SignData(buffer, hashAlgorithm);
        return Convert.ToBase64String(rgb);
    }

    /// <summary>
    /// RSA private key convert,Java to C#.
    /// </summary>
    /// <param name="privateKey">Private key base64 string(Java)</param>
    /// <returns>Private key XML string(C#)</returns>
    public static string RsaPrivateKeyJava2DotNet(string privateKey)
    {
        // The bytes must hold a PKCS#8 RSA private key with CRT parameters; any other key type
        // makes the cast throw InvalidCastException.
        RsaPrivateCrtKeyParameters privateKeyParam =
            (RsaPrivateCrtKeyParameters)PrivateKeyFactory.CreateKey(Convert.FromBase64String(privateKey));
        // ToByteArrayUnsigned writes each big integer as magnitude bytes only; the private
        // exponent goes into D, and the public exponent into Exponent.
        return
            string.Format(
                "<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent><P>{2}</P><Q>{3}</Q><DP>{4}</DP><DQ>{5}</DQ><InverseQ>{6}</InverseQ><D>{7}</D></RSAKeyValue>",
                Convert.ToBase64String(privateKeyParam.Modulus.ToByteArrayUnsigned()),
                Convert.ToBase64String(privateKeyParam.PublicExponent.ToByteArrayUnsigned()),
                Convert.ToBase64String(privateKeyParam.P.ToByteArrayUnsigned()),
                Convert.ToBase64String(privateKeyParam.Q.ToByteArrayUnsigned()),
                Convert.ToBase64String(privateKeyParam.DP.ToByteArrayUnsigned()),
                Convert.ToBase64String(privateKeyParam.DQ.ToByteArrayUnsigned()),
                Convert.ToBase64String(privateKeyParam.QInv.ToByteArrayUnsigned()),
                Convert.ToBase64String(privateKeyParam.Exponent.ToByteArrayUnsigned()));
    }

    /// <summary>
    /// RSA public key convert,Java to C#.
    /// </summary>
    /// <param name="publicKey">Public key base64 string(Java)</param>
    /// <returns>Public key XML string(C#)</returns>
    public static string RsaPublicKeyJava2DotNet(string publicKey)
    {
        // Expects a SubjectPublicKeyInfo DER block; only the modulus and exponent are carried into
        // the XML.
        RsaKeyParameters publicKeyParam = (RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey));
        return
            string.Format(
                "<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent></RSAKeyValue>",
                Convert.ToBase64String(publicKeyParam.Modulus.ToByteArrayUnsigned()),
                Convert.ToBase64String(publicKeyParam.Exponent.ToByteArrayUnsigned()));
    }

    /// <summary>
    /// RSA verify signature
    /// </summary>
    /// <param name="data">Source string</param>
    /// <param name="publicKeyCSharp">Public key(C# format)</param>
    /// <param name="signature">Signature(Base64 encoded,Just only signature data)</param>
    /// <param name="hashAlgorithm">Algorithm name(MD5,SHA,SHA1...)</param>
    /// <param name="encoding">Encoding name(UTF-8,GB2312,GBK...)</param>
    /// <returns>Verifying result</returns>
    public static bool VerifyCSharp(string data, string publicKeyCSharp, string signature, string hashAlgorithm = "SHA1", string encoding = "UTF-8")
    {
        var provider = new RSACryptoServiceProvider();
        provider.FromXmlString(publicKeyCSharp);

        byte[] buffer = System.Text.Encoding.GetEncoding(encoding).GetBytes(data);
        // A signature that is not valid Base64 throws FormatException, which reaches the business
        // method's catch.
        byte[] rgb = Convert.FromBase64String(signature);
        // A mismatch returns false rather than throwing.
        return provider.VerifyData(buffer, hashAlgorithm, rgb);
    }

    /// <summary>
    /// 构建一个基础参数集合
    /// 包含：客户号，应用号，版本号，当前时间
    /// </summary>
    /// <param name="cusid"></param>
    /// <param name="appid"></param>
    /// <param name="version"></param>
    public static Dictionary<string, string> BuildBasicParam(string cusid, string appid, string version)
    {
        // randomstr is the local time as a Windows file time, a count of 100-nanosecond intervals
        // since 1601 UTC; it depends only on the clock, so calls close together can get the same
        // value.
        string time = DateTime.Now.ToFileTime().ToString();
        // Null cusid, appid or version are stored as null values, which BuildParamStr leaves out
        // of the signature.
        var map = new Dictionary<string, string>
        {
            { "cusid", cusid },
            { "appid", appid },
            { "version", version },
            {"randomstr", time}
        };
        return map;
    }

    public static string GetData(Dictionary<string, string> uploadData)
    {
        string data = "";

        if (uploadData == null || uploadData.Count == 0)
        {
            return data;
        }

        var builder = new StringBuilder();
        int i = 0;
        // Pairs are written in the dictionary's enumeration order, not sorted, and values go out
        // as they are, with no URL encoding and no skipping of empties, e.g. {cusid:c,
        // remark:null} gives cusid=c&remark=.
        foreach (string key in uploadData.Keys)
        {
            if (i > 0)
            {
                builder.AppendFormat("&{0}={1}", key, uploadData[key]);
            }
            else
            {
                builder.AppendFormat("{0}={1}", key, uploadData[key]);
            }
            i++;
        }
        data = builder.ToString();

        return data;
    }
}
}
