/*
 * Handles a bank payment-result notification sent to an ASP.NET page. Page_Load parses the
 * request, verifies its signature with the public key the subclass supplies, then calls the
 * subclass's DoRequest to process it and get the merchant key. That key signs a JSON reply of
 * SUCCESS or FAIL, which is written straight to the response before the response is ended. Parsing
 * fills two pieces of shared state: the raw parameter map used for verification and the
 * deserialized request object. If parsing fails, the request object stays null and no JSON reply
 * is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Newtonsoft.Json;
using tordenia.Util;
using PageParser = tordenia.Util.PageParser;

namespace tordenia.UmsService.CmbMchorders
{
    /// <summary>
    /// Subclasses supply the business handling and the key lookup, while this base class does the
    /// parsing, the verification and the reply.
    /// </summary>
    public abstract class CmbMchordersNotifyPage : Page
    {
        private PageParser _pageParser = null;
        private CmbMchordersPayNotifyRequest _cmbMchordersPayNotifyRequest;
        private Dictionary<string, string> _notifyParams;

        /// <summary>
        /// Processes the parsed notification and returns the merchant key used to sign the reply; a
        /// blank result is treated as a failure.
        /// </summary>
        protected abstract string DoRequest();

        /// <summary>
        /// 招商银行的国密公钥（验证通知的签名）
        /// </summary>
        protected abstract string GetPublicKey(CmbMchordersPayNotifyRequest request);

        protected virtual string Charset    //编码方式，可扩充为配置到配置文件中
        {
            get
            {
                return "UTF-8";
            }
        }

        protected virtual CmbMchordersPayNotifyRequest CmbMchordersPayNotifyRequest
        {
            get { return _cmbMchordersPayNotifyRequest; }
            set { _cmbMchordersPayNotifyRequest = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            //元素：
            //  sign: sm3方式签名
            //  returnCode：返回结果，SUCCESS或FAIL
            CmbMchordersNotifyResponse response = new CmbMchordersNotifyResponse();
            //商户的国密秘钥
            string key = "";
            //解析商户请求，获得请求的参数值，并转换为对象
            try
            {
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("招商银行聚合支付结果通知中把请求内容解析成对象时出现错误。", ex);
            }

            // A null request here means parsing threw, so the method falls through without writing
            // a reply.
            if (this.CmbMchordersPayNotifyRequest != null)
            {
                //元素：
                //  version: 版本号，固定为0.0.1
                //  encoding：编码，默认UTF-8
                //  signMethod：签名方式，02：（sm3With sm2）
                //  returnCode：返回结果，SUCCESS或FAIL
                //  respCode：响应码，SUCCESS：成功，FAIL：失败
                //  sign：sm3方式签名
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("version", "0.0.1");
                param.Add("encoding", "UTF-8");
                param.Add("signMethod", "02");
                try
                {
                    // Verification runs over _notifyParams, the parameters as the parser exposes
                    // them, not over the percent-decoded map built in ParseRequestInfo.
                    if (!CmbMchordersUtil.VerifySign(_notifyParams, GetPublicKey(this.CmbMchordersPayNotifyRequest)))
                    {
                        throw new Exception("招商银行聚合支付结果通知验签失败");
                    }
                    key = DoRequest();

                    //检查返回的商户秘钥是否有效
                    if (String.IsNullOrWhiteSpace(key))
                    {
                        throw new Exception("返回的国密密钥是空");
                    }
                    // Stores the key in a static field of the utility class, so every later caller
                    // sees it, not only this request.
                    CmbMchordersUtil.KEY = key;

                    param.Add("returnCode", "SUCCESS");
                    // Rebuilds the map in ascending key order before signing, here encoding,
                    // returnCode, signMethod, version; the sign entry is added only afterwards, so
                    // it is never part of its own input.
                    param = param.OrderBy(m => m.Key).ToDictionary(p => p.Key, o => o.Value);
                    param.Add("sign", CmbMchordersUtil.GetSign(param, key));

                    response.Sign = param["sign"];
                    response.RespCode = "SUCCESS";
                    response.ReturnCode = "SUCCESS";
                }
                catch (Exception ex)
                {
                    // If verification or DoRequest threw before key was assigned, key is still the
                    // empty string, and the failure reply is signed with it.
                    param.Add("respCode", "FAIL");
                    param = param.OrderBy(m => m.Key).ToDictionary(p => p.Key, o => o.Value);
                    param.Add("sign", CmbMchordersUtil.GetSign(param, key));

                    response.Sign = param["sign"];
                    response.ReturnCode = "FAIL";
                    
                    Logger.GetRoot().Error("招商银行聚合支付结果通知请求时出现错误。", ex);
                }
                Context.Response.Write(JsonConvert.SerializeObject(response));

                Context.Response.End();
            }
        }

        /// <summary>
        /// 解析请示数据为对象
        /// </summary>
        private void ParseRequestInfo()
        {
            // Reads the request body as URL-encoded parameters.
            _pageParser = new PageParser(this.Context, PageContentType.UrlParams);
            string content = _pageParser.Parse();
            // Null means no request data was found; the exception is caught and logged by
            // Page_Load.
            if (content == null) throw new Exception("未找到请求数据");
            Logger.GetRoot().Info(string.Format("招商银行聚合支付结果通知中的请求参数：{0}", content));
            Dictionary<string, string> dicContent = str2Map(content);
            Dictionary<string, string> param = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> kvp in dicContent)
            {
                // Both names and values are percent-decoded, and two pairs that decode to the same
                // name make Add throw.
                param.Add(decode(kvp.Key), decode(kvp.Value));
            }
            if (param.Count == 0) throw new Exception("解析数据失败");
            _notifyParams = _pageParser.JObjectParameters.ToObject<Dictionary<string, string>>();
            // A notification without biz_content throws KeyNotFoundException here, after
            // _notifyParams is already set, leaving the request object null.
            this.CmbMchordersPayNotifyRequest = JsonConvert.DeserializeObject<CmbMchordersPayNotifyRequest>(param["biz_content"]);
        }

        /// <summary>
        /// future中的方法，从文本中获取MAP
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static Dictionary<string, string> str2Map(string str)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string[] nameValues = str.Split('&');
            if (nameValues != null && nameValues.Length > 0)
            {
                for (int i = 0; i < nameValues.Length; i++)
                {
                    string nameValue = nameValues[i];
                    string[] nameValueArr = nameValue.Split('=');
                    // Only pairs with exactly one '=' are kept, so "a=1&b=x=y&c" yields just
                    // {a:"1"}; a value that contains '=' is dropped, and a repeated name makes Add
                    // throw.
                    if (nameValueArr != null && nameValueArr.Length == 2)
                    {
                        dic.Add(nameValueArr[0], nameValueArr[1]);
                    }
                }
            }
            return dic;
        }
        /// <summary>
        /// future中的方法，文本转码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string decode(string str)
        {
            string value = null;

            // A null input returns null rather than throwing.
            if (str != null)
            {
                // Uri.UnescapeDataString turns %XX sequences into characters but leaves '+' as a
                // plus sign rather than a space.
                value = Uri.UnescapeDataString(str);
            }

            return value;
        }
    }
}
