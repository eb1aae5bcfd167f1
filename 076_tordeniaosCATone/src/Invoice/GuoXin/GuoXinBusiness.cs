/*
 * Sends electronic invoice requests to the GuoXin platform: OpenEInvoice issues an invoice, and
 * the two QueryEinvocie overloads query one. The string overload builds the query envelope and
 * loads certificates from disk, then hands off to the message overload. Both sending methods take
 * the same path. They base64-encode the content in place, hash it with SHA-256, and encrypt the
 * lowercase hash with the secret key into contentKey. They then serialize the whole request to
 * JSON, post it with the client certificate and an optional server certificate, and deserialize
 * the reply. Failures never throw and come back as a message whose returnCode is "9999".
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Text;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// 国信接口实现
    /// </summary>
    [DataContract]
    public class GuoXinBusiness : GuoXinService
    {
        /// <summary>
        /// 开具电子发票
        /// </summary>
        /// <param name="request">请求详细数据</param>
        /// <param name="secretKey">开放平台密钥</param>
        /// <param name="clientCert">客户端证书</param>
        /// <param name="serverCert">服务端证书</param>
        /// <returns></returns>
        public GuoXinCommonMessage OpenEInvoice(GuoXinCommonMessage request, string secretKey, X509Certificate clientCert, X509Certificate serverCert)
        {
            var url = GuoXinUtil.ServiceUrl;
            // Fallback result for the no-response and exception paths. Those paths write into
            // Interface.returnStateInfo without null checks, so the default constructor must
            // create both.
            var result = new GuoXinCommonMessage();
            try
            {
                //对发送的业务内容进行base64编码
                request.Interface.Data.content = Convert.ToBase64String(Encoding.UTF8.GetBytes(request.Interface.Data.content));
                //对编码后的内容进行SHA256运算
                var originContent = GuoXinUtil.GetSHA256(request.Interface.Data.content).ToLower();
                //对5.1得到的签名内容进行AES加密得到密文
                request.Interface.Data.contentKey = GuoXinUtil.Encrypt(originContent, secretKey);
                // By this point the caller's request has been changed in place: content holds
                // base64 text and contentKey is set. Sending the same object a second time would
                // therefore encode already encoded content.
                var strData = JsonConvert.SerializeObject(request);
                Logger.GetRoot().Info(string.Format("国信电子票据平台开具电子发票url:{0},发送数据:{1}", url, strData));
                //应答
                bool isTripartite = serverCert != null;
                // A non-null serverCert turns isTripartite on. Both certificates and the JSON body
                // go to HttpHelper.CreateHttpResponse, and a null response is treated as no reply
                // from the platform.
                HttpWebResponse response = HttpHelper.CreateHttpResponse(url, clientCert, serverCert, strData, "application/json", 10000, isTripartite);
                if (response == null)
                {
                    // "9999" is the single code this class uses for both the no-reply and
                    // exception failures, so callers cannot tell them apart by code alone.
                    result.Interface.returnStateInfo.returnCode = "9999";
                    Logger.GetRoot().Error("开具电子发票时出现错误,国信电子票据平台无应答");
                    return result;
                }
                var resData = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("国信电子票据平台开具电子发票的应答结果：" + resData);
                // The platform's JSON replaces the fallback object entirely, so every field of the
                // result comes from the reply.
                result = JsonConvert.DeserializeObject<GuoXinCommonMessage>(resData);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("开具电子发票时出现错误。", ex);
                // result is still the fallback instance here, because its only reassignment is the
                // last statement of the try.
                result.Interface.returnStateInfo.returnCode = "9999";
                result.Interface.returnStateInfo.returnMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 查询电子发票
        /// </summary>
        /// <param name="account">账户</param>
        /// <param name="areaId">区域ID</param>
        /// <param name="clientCertFile">客户端证书</param>
        /// <param name="serverCertFile">服务端证书</param>
        /// <param name="clientCertFilePsw">客户端证书密码</param>
        /// <param name="fpqqlsh">发票请求唯一流水号</param>
        /// <param name="xfnsrsbh">纳税人识别号</param>
        /// <returns>返回电子发票查询结果</returns>
        public GuoXinCommonMessage QueryEinvocie(string account, string areaId, string clientCertFile, string serverCertFile, string clientCertFilePsw,
            string fpqqlsh, string xfnsrsbh)
        {
            // Builds the query envelope: appId carries the account, interfaceCode is GP_FPCX,
            // requestCode is DZFPQZ, responseCode is DS, and interfaceId is empty.
            var request = new GuoXinCommonMessage();
            request.Interface.globalInfo.appId = account;
            request.Interface.globalInfo.interfaceCode = "GP_FPCX";
            request.Interface.globalInfo.interfaceId = "";
            request.Interface.globalInfo.requestCode = "DZFPQZ";
            // Local clock time, formatted as year-month-day and 24-hour hour:minute:second.
            request.Interface.globalInfo.requestTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            request.Interface.globalInfo.responseCode = "DS";
            // dataExchangeId is produced by globalInfo itself after the other header fields have
            // been filled.
            request.Interface.globalInfo.dataExchangeId = request.Interface.globalInfo.GetDataExchangeId();
            // Query body holding the invoice request serial number and taxpayer ID, with FHQXX
            // fixed to "0".
            var content = new GuoXinQueryInvoiceInfo
            {
                FPQQLSH = fpqqlsh,
                XSF_NSRSBH = xfnsrsbh,
                FHQXX = "0"
            };
            // Stored here as plain compact JSON, and the overload below base64-encodes and signs
            // it.
            request.Interface.Data.content = JsonConvert.SerializeObject(content, Formatting.None);
            // Certificates are looked up under BaseDirectory/EInvoiceCerts/{areaId}/, so each area
            // keeps its own files. For example, areaId "12" and clientCertFile "c.pfx" resolve to
            // EInvoiceCerts\12\c.pfx under the base directory.
            var clientCertPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EInvoiceCerts", areaId, clientCertFile);        //客户端证书
            var serverCertPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EInvoiceCerts", areaId, serverCertFile);        //服务端证书
            // The client certificate is required. A missing file or a wrong password throws here,
            // outside any try, so the caller gets the exception rather than a "9999" result.
            var clientCert = new X509Certificate(clientCertPath, clientCertFilePsw);
            //没有时不加载
            var serverCert = File.Exists(serverCertPath) ? new X509Certificate(serverCertPath, clientCertFilePsw) : null;
            // The certificate password is also passed as secretKey, so it becomes the key used to
            // encrypt contentKey.
            return QueryEinvocie(request, clientCertFilePsw, clientCert, serverCert);
        }

        /// <summary>
        /// 查询电子发票
        /// </summary>
        /// <param name="request">请求信息</param>
        /// <param name="secretKey">开放平台密钥</param>
        /// <param name="clientCert">客户端证书</param>
        /// <param name="serverCert">服务端证书</param>
        /// <returns></returns>
        public GuoXinCommonMessage QueryEinvocie(GuoXinCommonMessage request, string secretKey, X509Certificate clientCert, X509Certificate serverCert)
        {
            var url = GuoXinUtil.ServiceUrl;
            var result = new GuoXinCommonMessage();
            try
            {
                // Same in-place encoding as OpenEInvoice, which mutates the caller's request
                // before it is signed and sent.
                request.Interface.Data.content = Convert.ToBase64String(Encoding.UTF8.GetBytes(request.Interface.Data.content));
                //对编码后的内容进行SHA256运算
                var originContent = GuoXinUtil.GetSHA256(request.Interface.Data.content).ToLower();
                //对5.1得到的签名内容进行AES加密得到密文
                request.Interface.Data.contentKey = GuoXinUtil.Encrypt(originContent, secretKey);
                var strData = JsonConvert.SerializeObject(request);
                Logger.GetRoot().Info(string.Format("国信电子票据平台查询电子发票url:{0},发送数据:{1}", url, strData));
                //应答
                bool isTripartite = serverCert != null;
                // Same transport call as OpenEInvoice: the server certificate's presence decides
                // isTripartite, and a null response returns the "9999" fallback.
                HttpWebResponse response = HttpHelper.CreateHttpResponse(url, clientCert, serverCert, strData, "application/json", 10000, isTripartite);
                if (response == null)
                {
                    result.Interface.returnStateInfo.returnCode = "9999";
                    Logger.GetRoot().Error("查询电子发票时出现错误,国信电子票据平台无应答");
                    return result;
                }
                var resData = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("国信电子票据平台查询电子发票的应答结果：" + resData);
                // On success the deserialized reply replaces the fallback, and on any exception
                // the catch below fills the fallback with the message.
                result = JsonConvert.DeserializeObject<GuoXinCommonMessage>(resData);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("查询电子发票时出现错误。", ex);
                result.Interface.returnStateInfo.returnCode = "9999";
                result.Interface.returnStateInfo.returnMessage = ex.Message;
            }
            return result;
        }
    }
}
