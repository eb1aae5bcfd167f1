/*
 * Supplies the helpers for the Abc payment channel: endpoint URLs and timeouts read from
 * configuration with built-in fallbacks, a process-wide refund sequence counter, and RSA signing
 * and verification with certificate files under AbcCerts/{areaID} in the web application root. It
 * also provides Base64 helpers and splits signed "signature||body" messages. Signing and
 * verification load keys through GetPrivateKey or GetPublicKey, which throw when a file is missing
 * or holds no usable RSA key, and the verify methods turn any such failure into false. The C2B
 * variants use a C2B subfolder and sign the Base64 text of the content rather than the content
 * itself. The data-contract classes describe the JSON envelope {format, message:{head, info}} used
 * for bill queries.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using tordenia.Util;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Net.Security;
using System.Collections.Generic;

namespace tordenia.UmsService.Abc
{
    /// <summary>
    /// Holds only static members; the refund counter is the one piece of mutable state, shared by
    /// every caller in the process.
    /// </summary>
    public class AbcTradeUtil
    {
        #region 常量和配置

        /// <summary>
        /// Falls back to the built-in address when the setting is missing or empty; the other URL
        /// properties follow the same pattern with their own configuration keys.
        /// </summary>
        public static string PayUrl
        {
            get
            {
                string _url = tordenia.Util.Config.Get("ums.abc.nopswpay.pay");
                if (String.IsNullOrEmpty(_url))
                {
                    _url = "http://203.0.113.10/yh-web/quickpaypark/outParkWithHold";
                }

                return _url;
            }
        }

        public static string GetQrcodeUrl
        {
            get
            {
                string _url = tordenia.Util.Config.Get("ums.abc.c2b.getqrcode.url");
                if (String.IsNullOrEmpty(_url))
                {
                    _url = "https://enjoy.abchina.com/jf-web/epayItem";
                }

                return _url;
            }
        }

        public static string PreQueryUrl
        {
            get
            {
                string _url = tordenia.Util.Config.Get("ums.abc.nopswpay.preQuery");
                if (String.IsNullOrEmpty(_url))
                {
                    _url = "http://203.0.113.10/yh-web/quickpaypark/queryOutParkWithHold";
                }

                return _url;
            }
        }

        public static string RefundUrl
        {
            get
            {
                string _url = tordenia.Util.Config.Get("ums.abc.nopswpay.refund");
                if (String.IsNullOrEmpty(_url))
                {
                    _url = "http://203.0.113.10/yh-web/quickpaypark/refundOutParkWithHold";
                }
                return _url;
            }
        }

        public static int PayTimeout
        {
            get
            {
                int _timeout = 10000;
                try
                {
                    // TryParse sets _timeout to 0 when it fails, including when Config.Get returns
                    // null, so the default must be assigned again here; if Config.Get throws, the
                    // catch leaves the initial 10000 in place.
                    if (!Int32.TryParse(tordenia.Util.Config.Get("ums.abc.nopswpay.pay.timeout"), out _timeout))
                    {
                        _timeout = 10000;
                    }
                }
                catch (System.Exception ex)
                {
                }
                return _timeout;
            }
        }

        /// <summary>
        /// Same parsing and fallback as PayTimeout, under the refund timeout key.
        /// </summary>
        public static int RefundTimeout
        {
            get
            {
                int _timeout = 10000;
                try
                {
                    if (!Int32.TryParse(tordenia.Util.Config.Get("ums.abc.nopswpay.refund.timeout"), out _timeout))
                    {
                        _timeout = 10000;
                    }
                }
                catch (System.Exception ex)
                {
                }
                return _timeout;
            }
        }

        /// <summary>
        /// Same parsing and fallback as PayTimeout, under the pre-query timeout key.
        /// </summary>
        public static int PreQueryTimeout
        {
            get
            {
                int _timeout = 10000;
                try
                {
                    if (!Int32.TryParse(tordenia.Util.Config.Get("ums.abc.nopswpay.preQuery.timeout"), out _timeout))
                    {
                        _timeout = 10000;
                    }
                }
                catch (System.Exception ex)
                {
                }
                return _timeout;
            }
        }

        #endregion

        /// <summary>
        /// Guards _refundSeqNo so concurrent callers within this process never read and increment
        /// the same value.
        /// </summary>
        private readonly static object _lockRefundSeqNo = new object();
        /// <summary>
        /// Starts at 0 each time the type is loaded, so the sequence begins again at 1 after a
        /// process restart.
        /// </summary>
        private static ulong _refundSeqNo = 0;

        public static string GetRefundSeqNo()
        {
            lock (_lockRefundSeqNo)
            {
                // Wraps at the largest 15-digit value: after 999999999999999 the next call yields
                // 000000000000001, so 0 is never returned and the result never exceeds 15 digits.
                if (_refundSeqNo == 999999999999999)
                {
                    _refundSeqNo = 0;
                }

                _refundSeqNo++;

                // Pads with zeros to exactly 15 digits, e.g. the first call after loading returns
                // "000000000000001".
                return _refundSeqNo.ToString("000000000000000");
            }
        }

        #region 加密解密

        /// <summary>
        /// Checks a Base64 SHA1-with-RSA signature over the UTF-8 bytes of jsonText; a bad Base64
        /// signature, a missing certificate or an unreadable key all yield false instead of an
        /// exception.
        /// </summary>
        public static bool VerifySign(string jsonText, string signature, string areaID, string publicKeyFileName)
        {
            bool isValid = false;
            try
            {
                byte[] targetDate = System.Text.Encoding.UTF8.GetBytes(jsonText);
                byte[] sign = System.Convert.FromBase64String(signature);
                string filePublicKeyPath = System.IO.Path.Combine(HttpRuntime.AppDomainAppPath, "AbcCerts", areaID, publicKeyFileName);
                RSACryptoServiceProvider provider = GetPublicKey(filePublicKeyPath);
                // VerifyData hashes with SHA1 itself, which matches SignWhithSha1WithRsa hashing
                // first and then calling SignHash.
                isValid = provider.VerifyData(targetDate, "SHA1", sign);
            }
            catch (Exception ex)
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Unlike VerifySign, errors from loading the private key propagate to the caller.
        /// </summary>
        public static string SignWhithSha1WithRsa(string content, string areaID, string privateKeyFileName, string privateKeyPsw)
        {
            string filePrivateKeyPath = System.IO.Path.Combine(HttpRuntime.AppDomainAppPath,"AbcCerts", areaID, privateKeyFileName);
            RSACryptoServiceProvider provider = GetPrivateKey(filePrivateKeyPath, privateKeyPsw);
            byte[] contentData = System.Text.Encoding.UTF8.GetBytes(content);//UTF-8
            SHA1 sh = new SHA1CryptoServiceProvider();
            byte[] hashData = sh.ComputeHash(contentData);
            // Signing the precomputed SHA1 digest gives the same PKCS#1 signature as signing the
            // raw bytes with SHA1, so VerifySign with the matching public certificate accepts the
            // result.
            byte[] signData = provider.SignHash(hashData, "SHA1");
            string signature = System.Convert.ToBase64String(signData);
            return  signature;
        }


        /// <summary>
        /// Opens a password-protected certificate file and returns its RSA private key, throwing
        /// when the file is missing, unreadable or has no private key.
        /// </summary>
        public static RSACryptoServiceProvider GetPrivateKey(string fileName, string privateKeyPsw)
        {
            Logger.GetRoot().Debug(String.Format("农业银行无感支付私钥证书文件：{0}", fileName));
            if (!System.IO.File.Exists(fileName))
            {
                throw new Exception("证书文件不存在");
            }
            RSACryptoServiceProvider provider = null;
            try
            {
                X509Certificate2 cert = new X509Certificate2(fileName, privateKeyPsw, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable);
                // A private key that is not an RSACryptoServiceProvider makes this cast throw, and
                // the catch logs the file name and wraps the error.
                provider = (RSACryptoServiceProvider)cert.PrivateKey;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("读取证书文件错误：{0}", fileName), ex);
                throw new Exception("读取证书文件错误," + ex.Message, ex);
            }

            // A certificate that carries no private key leaves provider null here.
            if (provider == null)
            {
                Logger.GetRoot().Error(String.Format("读取证书文件错误：{0}", "RSACryptoServiceProvider为空provider = null"));
                throw new Exception("读取证书文件错误");
            }
            return provider;


        }


        /// <summary>
        /// key is the certificate password; null, empty or whitespace opens the file without one.
        /// </summary>
        public static RSACryptoServiceProvider GetPublicKey(string fileName, string key = null)
        {
            Logger.GetRoot().Debug(String.Format("农业银行无感支付公钥证书文件：{0}", fileName));
            if (!System.IO.File.Exists(fileName))
            {
                throw new Exception("证书文件不存在");
            }
            RSACryptoServiceProvider provider = null;
            try
            {
                X509Certificate2 cert = string.IsNullOrWhiteSpace(key) ? new X509Certificate2(fileName) : new X509Certificate2(fileName, key);
                // The cast fails for non-RSA public keys, and the catch wraps that failure.
                provider = (RSACryptoServiceProvider)cert.PublicKey.Key;
            }
            catch (Exception ex)
            {
                throw new Exception("读取证书文件错误", ex);
            }
            if (provider == null)
                throw new Exception("读取证书文件错误");
            return provider;
        }
        #endregion

        /// <summary>
        /// Posts postData to posturl through HttpHelper with the form-urlencoded content type.
        /// </summary>
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
        {
            return HttpHelper.CreatePostHttpResponse(posturl,postData,timeout,null,null,null,"application/x-www-form-urlencoded");
        }
        
        #region BASE64解码和编码

		/// <summary>
		/// Returns null for null input; malformed Base64 raises FormatException, which passes
		/// through because only EncoderFallbackException is caught.
		/// </summary>
		public static string DecodeBase64(string inputData)
        {
            try
            {
                if (null == inputData)
                {
                    return null;
                }
                return DecodeBase64(Encoding.UTF8, inputData); 
            }
            catch (EncoderFallbackException ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Decodes the Base64 text to bytes, then reads them as text in the given encoding.
        /// </summary>
        private static string DecodeBase64(Encoding encode, string result)
        {
            string decode = string.Empty;
            byte[] bytes = Convert.FromBase64String(result);
            try
            {
                decode = encode.GetString(bytes);
            }
            catch
            {
                throw;
            }
            return decode;
        }

        /// <summary>
        /// Returns null for null input; otherwise takes the UTF-8 bytes and Base64-encodes them,
        /// e.g. "{}" becomes "e30=".
        /// </summary>
        public static string EncodeBase64(string inputData)
        {
            try
            {
                if (null == inputData)
                {
                    return null;
                }
                return EncodeBase64(Encoding.UTF8, inputData);
            }
            catch (EncoderFallbackException ex)
            {
                throw ex;
            }
        }

        private static string EncodeBase64(Encoding encode, string data)
        {
            string encoded = string.Empty;
            byte[] bytes = encode.GetBytes(data);
            try
            {
                encoded = Convert.ToBase64String(bytes);
            }
            catch
            {
                throw;
            }
            return encoded;
        }
        #endregion

        /// <summary>
        /// Splits a message of the form signature||base64body into the signature, the still-encoded
        /// body and the decoded body, e.g. "abc||e30=" gives "abc", "e30=" and "{}".
        /// </summary>
        public static Dictionary<string, string> RequestBodyOfBase64(string request)
        {
            Dictionary<string, string> mapResult = new Dictionary<string, string>();
            // All three keys are present with empty values up front so callers can index them even
            // when parsing fails; callers must use these exact key spellings.
            mapResult.Add("requsetBodyOfDecoded", "");
            mapResult.Add("requsetBody", "");
            mapResult.Add("signatureString", "");
            try
            {
                // IndexOf finds the first "||", so any later "||" stays inside the body.
                string signatureString = request.Substring(0, request.IndexOf("||"));//substring()截取格式为（substring(int a,int b),其中a,b 表示截取的位置，从a位开始截取，截取到b位（不包含b位）；
                Logger.GetRoot().Info("截取报文的signatureString:" + signatureString);//报文签名（报文索引0-||之间）
                // Adding 2 skips both separator characters; the body runs to the end of the
                // message.
                string requestBody = request.Substring(signatureString.Length + 2);//表示从A位置到结尾做截取
                Logger.GetRoot().Info("截取报文的requsetBody::" + requestBody);//报文主体（从末尾-|| 开始到当前到报文末尾）
                // Decoding happens before any map entry is set, so malformed Base64 leaves all
                // three values empty.
                string requestBodyOfDecoded = AbcTradeUtil.DecodeBase64(requestBody);
                mapResult["requsetBodyOfDecoded"] = requestBodyOfDecoded;

                // The encoded body is kept because the signature is checked against it rather than
                // the decoded text.
                mapResult["requsetBody"] = requestBody; //json信息打印request body是为了校验签名
                mapResult["signatureString"] = signatureString; //字符串信息request body是为了校验签名
                return mapResult;
            }
            catch (Exception ex)
            {
                // Reached when there is no "||" (IndexOf gives -1 and Substring throws), when
                // request is null, or when decoding fails; the map is returned with empty values.
                Logger.GetRoot().Error(ex);
            }
            return mapResult;
        }



        #region 二维码



        /// <summary>
        /// Key loading happens outside the try, so its errors propagate; failures during hashing or
        /// signing return an empty string instead.
        /// </summary>
        public static string SignWhithSha1WithRsaC2B(string content, string areaID, string privateKeyFileName, string privateKeyPsw)
        {
            string filePrivateKeyPath = System.IO.Path.Combine(HttpRuntime.AppDomainAppPath, "AbcCerts", areaID, "C2B", privateKeyFileName);
            RSACryptoServiceProvider provider = GetPrivateKey(filePrivateKeyPath, privateKeyPsw);
            string signature = "";
            try
            {
                SHA1Managed hashAlg = new SHA1Managed();
                // The content is Base64-encoded first and the UTF-8 bytes of that Base64 text are
                // hashed, e.g. content "{}" is signed as the bytes of "e30=".
                string requestBodyBase64 = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(content));
                Logger.GetRoot().Info("responseJson打印结果是（responseJson以Base64编码后）:" + requestBodyBase64);
                byte[] binaryString = System.Text.Encoding.UTF8.GetBytes(requestBodyBase64);
                byte[] hashAlgHashData = hashAlg.ComputeHash(binaryString);
                byte[] sinData = provider.SignHash(hashAlgHashData, "SHA1");
                signature = System.Convert.ToBase64String(sinData);
                return signature;
            }
            catch (Exception ex)
            {
                return signature;
            }
        }

        /// <summary>
        /// Same as VerifySign but reads from the C2B subfolder and accepts an optional certificate
        /// password in key.
        /// </summary>
        public static bool VerifySignC2B(string jsonText, string signature, string areaID, string publicKeyFileName, string key)
        {
            bool isValid = false;
            try
            {
                byte[] targetDate = System.Text.Encoding.UTF8.GetBytes(jsonText);
                byte[] sign = System.Convert.FromBase64String(signature);
                string filePublicKeyPath = System.IO.Path.Combine(HttpRuntime.AppDomainAppPath, "AbcCerts", areaID, "C2B", publicKeyFileName);
                RSACryptoServiceProvider provider = GetPublicKey(filePublicKeyPath, key);
                // Verifies over jsonText exactly as given with no Base64 step, so checking a
                // signature from SignWhithSha1WithRsaC2B requires passing the Base64 text, such as
                // requsetBody from RequestBodyOfBase64.
                isValid = provider.VerifyData(targetDate, "SHA1", sign);
            }
            catch (Exception ex)
            {
                isValid = false;
            }
            return isValid;
        }
        #endregion
    }

    #region 农行对象模型和代码


    #region 查询账单请求报文体

    /// <summary>
    /// Header of an incoming bill query; each DataMember name sets the JSON field name for
    /// serializers that honor data contracts.
    /// </summary>
    [DataContract()]
    public class BillQueryHead
    {
        [DataMemberAttribute(Name = "channel")]
        public string Channel { get; set; }

        [DataMemberAttribute(Name = "transCode")]
        public string TransCode { get; set; }

        [DataMemberAttribute(Name = "transFlag")]
        public string TransFlag { get; set; }

        [DataMemberAttribute(Name = "transSeqNum")]
        public string TransSeqNum { get; set; }

        [DataMemberAttribute(Name = "timeStamp")]
        public string TimeStamp { get; set; }

        [DataMemberAttribute(Name = "branchCode")]
        public string BranchCode { get; set; }
    }

    /// <summary>
    /// Body of an incoming bill query, carrying the payment item code, merchant and user
    /// identifiers, five generic input fields and a trace number.
    /// </summary>
    [DataContract()]
    public class BillQueryInfo
    {
        [DataMemberAttribute(Name = "epayCode")]
        public string EpayCode { get; set; }

        [DataMemberAttribute(Name = "merchantId")]
        public string MerchantId { get; set; }

        [DataMemberAttribute(Name = "userId")]
        public string UserId { get; set; }

        [DataMemberAttribute(Name = "input1")]
        public string Input1 { get; set; }

        [DataMemberAttribute(Name = "input2")]
        public string Input2 { get; set; }

        [DataMemberAttribute(Name = "input3")]
        public string Input3 { get; set; }

        [DataMemberAttribute(Name = "input4")]
        public string Input4 { get; set; }

        [DataMemberAttribute(Name = "input5")]
        public string Input5 { get; set; }

        [DataMemberAttribute(Name = "traceNo")]
        public string TraceNo { get; set; }
    }

    #endregion


    #region 通用模型
    /// <summary>
    /// Generic envelope serialized as {format, message:{head, info}}; the new() constraints let it
    /// build both parts itself.
    /// </summary>
    [DataContract()]
    public class AbcC2BModel<HEAD, INFO>
        where HEAD : new()
        where INFO : new()
    {
        /// <summary>
        /// Sets the format to "json" and creates the message, so a new model never has a null Msg,
        /// Head or Info.
        /// </summary>
        public AbcC2BModel()
        {
            this.Msg = new AbcC2BModel<HEAD, INFO>.Message();
            this.Format = "json";
        }

        /// <summary>
        /// 数据传递的格式，如果不填，默认为json，传递json之外的格式会导致报文处理失败
        /// </summary>
        [DataMemberAttribute(Name = "format")]
        public string Format { set; get; }
        /// <summary>
        /// 消息体内容
        /// </summary>
        [DataMemberAttribute(Name = "message")]
        public AbcC2BModel<HEAD, INFO>.Message Msg { set; get; }

        /// <summary>
        /// Holds the head and info pair; its constructor creates both with their parameterless
        /// constructors.
        /// </summary>
        [DataContract()]
        public class Message
        {
            public Message()
            {
                this.Head = new HEAD();
                this.Info = new INFO();
            }
            [DataMemberAttribute(Name = "head")]
            public HEAD Head { set; get; }

            [DataMemberAttribute(Name = "info")]
            public INFO Info { set; get; }
        }
    }
    #endregion
    #region 账单查询响应消息体
    /// <summary>
    /// Header of a bill query response, prefilled so only channel, sequence number and return
    /// fields need to be set.
    /// </summary>
    [DataContract()]
    public class BillQueryRetHead
    {
        public BillQueryRetHead()
        {
            this.TransCode = "queryBill";
            this.TransFlag = "02";
            // Local time as 17 digits: year, month, day, hour, minute, second and milliseconds.
            this.TimeStamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        [DataMemberAttribute(Name = "channel")]
        public string Channel { get; set; }

        [DataMemberAttribute(Name = "transCode")]
        public string TransCode { get; set; }

        [DataMemberAttribute(Name = "transFlag")]
        public string TransFlag { get; set; }

        [DataMemberAttribute(Name = "transSeqNum")]
        public string TransSeqNum { get; set; }

        [DataMemberAttribute(Name = "timeStamp")]
        public string TimeStamp { get; set; }

        [DataMemberAttribute(Name = "returnCode")]
        public string ReturnCode { get; set; }

        [DataMemberAttribute(Name = "returnMessage")]
        public string ReturnMessage { get; set; }
    }
    #endregion

    #endregion
}
