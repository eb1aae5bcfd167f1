/*
 * Wraps the HTTP calls to an invoicing service: getting an access token, issuing an e-invoice,
 * querying the result, fetching the invoice layout file and pushing it by email. Each operation
 * has a request-object overload that posts and deserializes the JSON reply, and a convenience
 * overload that builds that request from plain arguments. Query, file fetch, email push and issue
 * all post to the same ticketOpen/execProcedure path, so the request object and timeout are what
 * set them apart. No reply or any exception yields a PrisavikResponse with code 999 and a message,
 * not a throw. Issuing chains into the file fetch and then the email push.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    [DataContractAttribute]
    public class PrisavikBusiness : PrisavikService
    {
        #region 其他

        private const string TRANSACTION_CURRENCY_CODE_156 = "156";
        private const string PAY_MODE_SCAN = "CODE_SCAN";

        #endregion

        #region 获取access token

        /// <summary>
        /// 获取调用接口所需的access token。
        /// </summary>
        /// <param name="appId">提供的账号</param>
        /// <param name="appSecret">提供的密码</param>
        /// <returns>接口调用结果</returns>
        public PrisavikResponse GetAccessToken(string appId, string appSecret)
        {
            // Both checks run before any network call, so a null or empty id or secret returns a
            // 999 response without sending anything.
            if (string.IsNullOrEmpty(appId))
            {
                return new PrisavikResponse("999", "账号为空");
            }
            if (string.IsNullOrEmpty(appSecret))
            {
                return new PrisavikResponse("999", "密码为空");
            }
            string url = string.Format("{0}/open_access/getToken", PrisavikUtil.ServiceUrl);
            JObject jobj = new JObject();
            jobj["openid"] = appId;
            jobj["appsecret"] = appSecret;
            // Formatting.None produces a compact one-line body such as
            // {"openid":"id","appsecret":"secret"}.
            string requestData = jobj.ToString(Formatting.None);
            PrisavikResponse response = null;
            try
            {
                // Only the appId is written to the log, not the secret.
                Logger.GetRoot().Info(string.Format("准备获取access token：{0}\r\n{1}", url, appId));
                // Unlike the later calls, this posts through HttpHelper directly with the token
                // timeout and a JSON content type, since no token is available yet.
                HttpWebResponse httpResponse = HttpHelper.CreatePostHttpResponse(url, requestData, PrisavikUtil.AccessTokenTimeout,
                    "application/json", null, null, null);
                if (httpResponse == null)
                {
                    return new PrisavikResponse("999", "百旺服务平台无应答。");
                }
                string responseString = HttpHelper.GetResponseString(httpResponse);
                Logger.GetRoot().Info("获取百旺服务平台的access token：" + responseString);
                // The reply is read as PrisavikAccessToken but returned through the base type, so
                // callers cast it to read the token.
                response = ObjectFactory.JsonDeserialize<PrisavikAccessToken>(responseString);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取百旺服务平台的access token时出现错误。", ex);
                response = new PrisavikResponse("999", ex.Message);
            }
            return response;
        }

        #endregion

        #region 开具电子发票

        /// <summary>
        /// 开具电子发票。
        /// </summary>
        /// <param name="request">调用接口所需请求参数</param>
        /// <returns>接口调用结果</returns>
        public PrisavikResponse OpenEInvoice(PrisavikRequest request)
        {
            string url = string.Format("{0}/ticketOpen/execProcedure", PrisavikUtil.ServiceUrl);
            PrisavikResponse response = null;
            DateTime createtime = DateTime.Now;
            // The request must be a PrisavikEInvoiceOpenRequest, because p is used below without a
            // null check.
            PrisavikEInvoiceOpenRequest p = request as PrisavikEInvoiceOpenRequest;
            // A null remark is replaced with an empty string before the request is posted; when
            // Data is null this step and the checks below are all skipped.
            if (p.Data != null && p.Data.Remark == null) { p.Data.Remark = ""; }
            if (p.Data != null && string.IsNullOrEmpty(p.Data.Kpr))
            {
                Logger.GetRoot().Error("开具电子发票时出现错误：开票人为空。");
                return new PrisavikResponse("999", "开票人为空");
            }
            // Longer issuer names are truncated: a 12-character name keeps characters 0 to 9.
            if (p.Data != null && p.Data.Kpr.Length > 10)
            {
                p.Data.Kpr = p.Data.Kpr.Substring(0, 10);//最大长度为10。
            }
            try
            {
                HttpWebResponse httpResponse = PrisavikUtil.CreatePostHttpResponse(request.AppId, url, request, PrisavikUtil.OpenEInvoiceTimeout, "正在开具电子发票");
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error("开具电子发票时百旺服务平台无应答。");
                    return new PrisavikResponse("999", "百旺服务平台无应答。");
                }
                string responseString = HttpHelper.GetResponseString(httpResponse);
                Logger.GetRoot().Info("开具电子发票的应答结果：" + responseString);
                PrisavikEInvoiceOpenResponse r = ObjectFactory.JsonDeserialize<PrisavikEInvoiceOpenResponse>(responseString);
                // Success means ErrCode equals "success" in any letter case; any other code
                // returns the deserialized reply unchanged, and a null ErrCode throws here and
                // ends in the catch's 999 response.
                if (r != null && r.ErrCode.ToLower() == "success")
                {
                    // Status is set to 1, CreateTime is the moment before the request was sent,
                    // and SetRequest attaches the original request to the reply.
                    r.Status = 1;
                    r.CreateTime = createtime;
                    r.UpdateTime = DateTime.Now;
                    r.SetRequest(p);
                    Logger.GetRoot().Info("开具电子发票成功，正在提取发票电子版式文件...");
                    // The file is fetched with the seller's tax id, the order number and the Qpm
                    // value returned by the issue call. A failed fetch does not undo the issue:
                    // ErrCode stays "success" and only the fetch error is appended to ErrMsg.
                    PrisavikResponse r1 = GetEInvoiceFile(request.AppId, request.Token, p.Data.Xfnsrsbh, p.Data.OrderNo, r.Qpm);
                    if (r1.ErrCode.ToLower() == "success")
                    {
                        // A successful fetch reply is a PrisavikEInvoiceFileGetResponse, whose
                        // Object.Url becomes the invoice URL.
                        r.URL = (r1 as PrisavikEInvoiceFileGetResponse).Object.Url;
                    }
                    else
                    {
                        r.ErrMsg += r1.ErrMsg;
                        Logger.GetRoot().Error(string.Format("开具电子发票成功，但无法提取发票电子版式文件：{0},{1},{2},{3}",
                            p.Data.Xfnsrsbh, p.Data.OrderNo, r.Qpm, r1.ErrMsg));
                    }
                    r.UpdateTime = DateTime.Now;
                }
                // The email push runs only after a successful issue and only when an address was
                // given; it stamps status, times and request again, so UpdateTime reflects the
                // last step that ran.
                if (r != null && r.ErrCode.ToLower() == "success"
                    && !string.IsNullOrEmpty(p.Data.Email))
                {
                    r.Status = 1;
                    r.CreateTime = createtime;
                    r.UpdateTime = DateTime.Now;
                    r.SetRequest(p);
                    Logger.GetRoot().Info("开具电子发票成功，正在推送邮箱...");
                    // As with the file fetch, a failed push leaves the issue marked successful and
                    // only appends its message to ErrMsg.
                    PrisavikResponse r1 = PushToEmail(request.AppId, request.Token, p.Data.Xfnsrsbh, p.Data.OrderNo, r.Qpm, p.Data.Email);
                    if (r1.ErrCode.ToLower() != "success")
                    {
                        Logger.GetRoot().Error(string.Format("开具电子发票成功，但无法推送邮箱：{0},{1},{2},{3},{4}",
                            p.Data.Xfnsrsbh, p.Data.OrderNo, r.Qpm, p.Data.Email, r1.ErrMsg));
                        r.ErrMsg += r1.ErrMsg;
                    }
                    r.UpdateTime = DateTime.Now;
                }
                response = r;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("开具电子发票时出现错误。", ex);
                response = new PrisavikResponse("999", ex.Message);
            }
            return response;
        }

        /// <summary>
        /// amount is the tax-inclusive total and the net is derived as amount minus tax, so 113 and
        /// 13 give Amount "113.00", Hjje "100.00" and Hjse "13.00", each rounded to two decimals.
        /// The seller tax id fills both Nsrsbh and Xfnsrsbh, and the buyer name also fills Kpr.
        /// </summary>
        public PrisavikResponse OpenEInvoice(string appId, string pkey, string orderNo, string xfnsrsbh, string gfmc, List<PrisavikEInvoiceGoods> goodsList, decimal amount, decimal tax, string remark)
        {
            PrisavikEInvoiceOpenRequest request = new PrisavikEInvoiceOpenRequest()
            {
                AppId = appId,
                Data = new PrisavikEInvoiceOpenRequestData(),
                Token = pkey,
            };
            request.Data.OrderNo = orderNo;
            request.Data.Nsrsbh = xfnsrsbh;
            request.Data.Xfnsrsbh = xfnsrsbh;
            request.Data.Gfmc = gfmc;
            request.Data.Kpr = gfmc;
            request.Data.Amount = amount.ToString("F2");
            request.Data.Hjje = (amount - tax).ToString("F2");
            request.Data.Hjse = tax.ToString("F2");
            request.Data.GoodsList = goodsList;
            request.Data.Remark = remark;
            return OpenEInvoice(request);
        }
        /// <summary>
        /// Issues an invoice with one line of quantity 1, where the unit price and line amount both
        /// equal the amount. Tax is the amount times the rate, so amount 100 at rate 0.13 gives a
        /// tax of "13.00". The same product is passed as the invoice tax total and added to the
        /// amount for the invoice total, so the net stays 100.00.
        /// </summary>
        public PrisavikResponse OpenEInvoice(string appId, string pkey, string orderNo, string xfnsrsbh,
            string gfmc, string goodsCode, string goodsName, string goodsModel, decimal amount, decimal taxRate, string remark)
        {
            List<PrisavikEInvoiceGoods> goodslist = new List<PrisavikEInvoiceGoods>();
            PrisavikEInvoiceGoods goods = new PrisavikEInvoiceGoods();
            goods.GoodsCode = goodsCode;
            goods.GoodsName = goodsName;
            goods.Model = goodsModel;
            goods.Quantity = "1";
            goods.Price = amount.ToString("F2");
            goods.Amount = amount.ToString("F2");
            // TaxAmount below uses the unrounded rate, so a rate of 0.0625 on 100 is sent as rate
            // "0.06" but tax "6.25".
            goods.TaxRate = taxRate.ToString("F2");
            goods.TaxAmount = (amount * taxRate).ToString("F2");
            goodslist.Add(goods);
            // The totals are passed unrounded and formatted to two decimals by the overload above.
            return OpenEInvoice(appId, pkey, orderNo, xfnsrsbh, gfmc, goodslist, amount + amount * taxRate, amount * taxRate, remark);
        }

        #endregion

        #region 查询开票结果

        /// <summary>
        /// Posts a query request to the shared endpoint with a fixed timeout of 5000 instead of a
        /// PrisavikUtil setting, and returns the reply as PrisavikEInvoiceQueryResponse.
        /// </summary>
        public PrisavikResponse QueryEInvoice(PrisavikRequest request)
        {
            string url = string.Format("{0}/ticketOpen/execProcedure", PrisavikUtil.ServiceUrl);
            PrisavikResponse response = null;
            try
            {
                HttpWebResponse httpResponse = PrisavikUtil.CreatePostHttpResponse(request.AppId, url, request, 5000, "正在查询开票结果");
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error("查询开票结果时百旺服务平台无应答。");
                    return new PrisavikResponse("999", "百旺服务平台无应答。");
                }
                string responseString = HttpHelper.GetResponseString(httpResponse);
                Logger.GetRoot().Info("查询开票结果的应答结果：" + responseString);
                response = ObjectFactory.JsonDeserialize<PrisavikEInvoiceQueryResponse>(responseString);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("查询开票结果时出现错误。", ex);
                response = new PrisavikResponse("999", ex.Message);
            }
            return response;
        }

        /// <summary>
        /// Builds the query request from the tax payer id, order number and Qpm, then sends it
        /// through the overload above.
        /// </summary>
        public PrisavikResponse QueryEInvoice(string appId, string pkey, string taxPayerID, string orderNo, string qpm)
        {
            PrisavikEInvoiceQueryRequest request = new PrisavikEInvoiceQueryRequest()
            {
                AppId = appId,
                Token = pkey,
                Data = new PrisavikEInvoiceQueryRequestData()
                {
                    TaxPayerID = taxPayerID,
                    OrderNo = orderNo,
                    Qpm = qpm
                }
            };
            return QueryEInvoice(request);
        }

        #endregion

        #region 提取发票电子版式文件

        /// <summary>
        /// Fetches the invoice layout file; OpenEInvoice calls this after a successful issue and
        /// reads the URL from the reply.
        /// </summary>
        public PrisavikResponse GetEInvoiceFile(PrisavikRequest request)
        {
            string url = string.Format("{0}/ticketOpen/execProcedure", PrisavikUtil.ServiceUrl);
            PrisavikResponse response = null;
            try
            {
                HttpWebResponse httpResponse = PrisavikUtil.CreatePostHttpResponse(request.AppId, url, request, PrisavikUtil.GetEInvoiceFileTimeout, "正在提取发票电子版式文件");
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error("提取发票电子版式文件时百旺服务平台无应答。");
                    return new PrisavikResponse("999", "百旺服务平台无应答。");
                }
                string responseString = HttpHelper.GetResponseString(httpResponse);
                Logger.GetRoot().Info("提取发票电子版式文件的应答结果：" + responseString);
                response = ObjectFactory.JsonDeserialize<PrisavikEInvoiceFileGetResponse>(responseString);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("提取发票电子版式文件时出现错误。", ex);
                response = new PrisavikResponse("999", ex.Message);
            }
            return response;
        }

        /// <summary>
        /// Packages the tax payer id, order number and Qpm into a file request; these are the same
        /// three values that identify the invoice in the query.
        /// </summary>
        public PrisavikResponse GetEInvoiceFile(string appId, string pkey, string taxPayerID, string orderNo, string qpm)
        {
            PrisavikEInvoiceFileGetRequest request = new PrisavikEInvoiceFileGetRequest()
            {
                AppId = appId,
                Token = pkey,
                Data = new PrisavikEInvoiceFileGetRequestData()
                {
                    TaxPayerID = taxPayerID,
                    OrderNo = orderNo,
                    Qpm = qpm
                }
            };
            return GetEInvoiceFile(request);
        }

        #endregion

        #region 正在邮箱推送电子发票电子

        /// <summary>
        /// Uses the same timeout as the file fetch and parses the reply as
        /// PrisavikEInvoiceFileGetResponse; OpenEInvoice reads only its ErrCode and ErrMsg.
        /// </summary>
        public PrisavikResponse PushToEmail(PrisavikRequest request)
        {
            string url = string.Format("{0}/ticketOpen/execProcedure", PrisavikUtil.ServiceUrl);
            PrisavikResponse response = null;
            try
            {
                HttpWebResponse httpResponse = PrisavikUtil.CreatePostHttpResponse(request.AppId, url, request, PrisavikUtil.GetEInvoiceFileTimeout, "正在邮箱推送电子发票电子");
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error("正在邮箱推送电子发票电子时百旺服务平台无应答。");
                    return new PrisavikResponse("999", "百旺服务平台无应答。");
                }
                string responseString = HttpHelper.GetResponseString(httpResponse);
                Logger.GetRoot().Info("正在邮箱推送电子发票电子的应答结果：" + responseString);
                response = ObjectFactory.JsonDeserialize<PrisavikEInvoiceFileGetResponse>(responseString);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("正在邮箱推送电子发票电子时出现错误。", ex);
                response = new PrisavikResponse("999", ex.Message);
            }
            return response;
        }

        /// <summary>
        /// Builds the push request from the same three invoice keys plus the target address, then
        /// sends it through the overload above.
        /// </summary>
        public PrisavikResponse PushToEmail(string appId, string pkey, string taxPayerID, string orderNo, string qpm, string email)
        {
            PrisavikEInvoiceEmailPushRequest request = new PrisavikEInvoiceEmailPushRequest()
            {
                AppId = appId,
                Token = pkey,
                Data = new PrisavikEInvoiceEmailPushRequestData()
                {
                    TaxPayerID = taxPayerID,
                    OrderNo = orderNo,
                    Qpm = qpm,
                    Email = email
                }
            };
            return PushToEmail(request);
        }

        #endregion
    }
}
