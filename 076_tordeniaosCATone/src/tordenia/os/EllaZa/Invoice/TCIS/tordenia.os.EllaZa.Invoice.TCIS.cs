/*
 * Client for a remote tax invoicing service covering token retrieval, invoice issuance, result
 * lookup and invoice-file retrieval, each posted to a path under TCISUtil.ServiceUrl. The
 * request-object overload of OpenEInvoice drives the full flow. It posts the issue request, polls
 * QueryEInvoice until a final result arrives or the configured window passes, maps that result
 * onto the issue reply, and then calls GetEInvoiceFile for the file link. The parameter overloads
 * only build the matching request object and delegate. Inside each request method, missing replies
 * and exceptions come back as a TCISResponse with code "999" and a message.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Serialization;
using tordenia.os.Util;
using HttpPostData = TordeNia.Common.HttpPostData;

namespace tordenia.os.CATone.Invoice.TCIS
{
    [DataContract]
    public class TCISBusiness : TCISService
    {
        /// <summary>
        /// 交易币种代码
        /// 156:人民币
        /// </summary>
        private const string TRANSACTION_CURRENCY_CODE_156 = "156";

        /// <summary>
        /// 支付方式：扫码
        /// </summary>
        private const string PAY_MODE_SCAN = "CODE_SCAN";

        /// <summary>
        /// 申请调取access_token：
        /// 请求接口时，需携带此token。
        /// </summary>
        public TCISResponse GetAccessToken(string appId, string appSecret)
        {
            // Empty credentials are rejected with code "999" before any network call. The
            // credentials are then sent as two form fields through the file-post helper, and the
            // reply is parsed as a TCISAccessToken and returned as the base response type.
            if (string.IsNullOrEmpty(appId))
            {
                return new TCISResponse("999", "账号为空");
            }
            else if (string.IsNullOrEmpty(appSecret))
            {
                return new TCISResponse("999", "密码为空");
            }
            string url = string.Format("{0}/advSer/getToken", TCISUtil.ServiceUrl);
            WebHeaderCollection header = new WebHeaderCollection();
            header.Add("appId", appId);
            header.Add("appSecret", appSecret);
            List<HttpPostData> postDataList = new List<HttpPostData>();
            HttpPostData postData = new HttpPostData();
            postData.Prop = "appId";
            postData.Value = appId;
            postDataList.Add(postData);
            postData = new HttpPostData();
            postData.Prop = "appSecret";
            postData.Value = appSecret;
            postDataList.Add(postData);
            TCISResponse response = null;
            try
            {
                Logger.GetRoot().Debug(string.Format("准备获取access token：{0}", appId));
                HttpWebResponse httpResponse = HttpHelper.CreatePostHttpResponse4File(url, postDataList, TCISUtil.AccessTokenTimeout);
                if (httpResponse == null)
                {
                    return new TCISResponse("999", "北京中税服务平台无应答。");
                }
                string responseString = HttpHelper.GetResponseString(httpResponse);
                Logger.GetRoot().Info("已收到北京中税服务平台的access token应答。");
                response = ObjectFactory.JsonDeserialize<TCISAccessToken>(responseString);
            }
            catch (Exception ex)
            {
                // Any exception, including one from JSON parsing, is logged and its message is
                // returned with code "999".
                Logger.GetRoot().Error(string.Format("获取北京中税服务平台的access token时出现错误。"), ex);
                response = new TCISResponse("999", ex.Message);
            }
            return response;
        }

        /// <summary>
        /// 开具电子发票：
        /// 发起开票请求后查询开具结果，开具成功时再提取发票电子版式文件。
        /// </summary>
        public TCISResponse OpenEInvoice(TCISRequest request)
        {
            // The request must be a TCISEInvoiceOpenRequest; any other type fails the cast inside
            // the try and comes back as "999". If the reply deserializes to null, null is
            // returned.
            string url = string.Format("{0}/advSer/inv/openfp", TCISUtil.ServiceUrl);
            TCISResponse response = null;
            // Captured before the network call, so CreateTime and UpdateTime reflect when issuing
            // started.
            DateTime ts = DateTime.Now;
            TCISEInvoiceOpenRequest openRequest = (TCISEInvoiceOpenRequest)request;
            try
            {
                string requestString = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Debug(string.Format("正在开具电子发票：{0}", requestString));
                HttpWebResponse httpResponse = TCISUtil.CreatePostHttpResponse(request.AppId, url, request, TCISUtil.OpenEInvoiceTimeout);
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error(string.Format("开具电子发票时北京中税服务平台无应答。"));
                    return new TCISResponse("999", "北京中税服务平台无应答。");
                }
                string responseString = HttpHelper.GetResponseString(httpResponse);
                Logger.GetRoot().Info(string.Format("开具电子发票的应答结果：{0}", responseString));
                TCISEInvoiceOpenResponse openResponse = ObjectFactory.JsonDeserialize<TCISEInvoiceOpenResponse>(responseString);
                // Code "1" means the issue request was accepted, and only then is the result
                // polled; any other code is returned as received.
                if (openResponse != null && openResponse.ErrCode == "1")
                {
                    Logger.GetRoot().Info(string.Format("开具电子发票完成，正在查询开具结果..."));
                    openResponse.SetRequest(openRequest);
                    openResponse.CreateTime = ts;
                    openResponse.UpdateTime = ts;
                    TCISEInvoiceQueryResponse queryResponse = null;
                    DateTime now = DateTime.Now;
                    // Polls for at most TCISUtil.QueryEInvoiceTimeout milliseconds, pausing 500 ms
                    // between tries. A single query can take up to its own 5000 ms limit, so the
                    // last try can end after the window. A zero or negative window skips the loop
                    // and falls through to the timeout branch.
                    while ((DateTime.Now - now).TotalMilliseconds < TCISUtil.QueryEInvoiceTimeout)
                    {
                        // On failure QueryEInvoice returns a plain TCISResponse, which the as-cast
                        // turns into null, so failed lookups are retried like pending ones. Only a
                        // parsed reply whose code is not "4" ends the loop early.
                        queryResponse = QueryEInvoice(request.AppId, request.Token, openRequest.Xfnsrsbh
                            ,openResponse.Object.EInvoiceID) as TCISEInvoiceQueryResponse;
                        if (queryResponse != null && queryResponse.ErrCode != "4")
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(500);
                    }
                    // If the window ran out while replies were still "4", the last reply is mapped
                    // by the "4" case below. If no try produced a parsed reply, the else branch
                    // marks a timeout.
                    if (queryResponse != null)
                    {
                        // Result "3" (issued) is mapped back to "1" so the file-fetch step below
                        // runs. Any other query code ("0", "4", "6" or an unknown one) is copied,
                        // which skips the file fetch.
                        switch (queryResponse.ErrCode)
                        {
                            case "3":
                                openResponse.ErrCode = "1";
                                openResponse.ErrMsg = queryResponse.ErrMsg;
                                openResponse.EInvoiceCode = queryResponse.Object.EInvoiceCode;
                                openResponse.EInvoiceNumber = queryResponse.Object.EInvoiceNumber;
                                openResponse.Status = 1;//开票成功
                                break;
                            case "4":
                                openResponse.ErrCode = queryResponse.ErrCode;
                                openResponse.ErrMsg = "查询开具结果超时了";
                                openResponse.Status = 2;//超时
                                break;
                            case "0":
                            case "6":
                            default:
                                openResponse.ErrCode = queryResponse.ErrCode;
                                openResponse.ErrMsg = queryResponse.ErrMsg;
                                break;
                        }
                    }
                    else
                    {
                        openResponse.ErrCode = "4";
                        openResponse.ErrMsg = "查询开具结果超时了";
                        openResponse.Status = 2;//超时
                    }
                    openResponse.UpdateTime = DateTime.Now;
                }
                // After the mapping, code "1" survives only through the "3" case, so the file is
                // fetched only for a confirmed issued invoice.
                if (openResponse != null && openResponse.ErrCode == "1")
                {
                    Logger.GetRoot().Info("查询开具结果完成，正在提取发票电子版式文件...");
                    // The invoice code and number come from the query result, and the seller tax
                    // id comes from the original request.
                    TCISEInvoiceFileGetResponse pdfResponse = GetEInvoiceFile(request.AppId, request.Token, openRequest.Xfnsrsbh
                        , openResponse.EInvoiceCode, openResponse.EInvoiceNumber) as TCISEInvoiceFileGetResponse;
                    // A failed or unparsed file reply still leaves the invoice counted as issued:
                    // URL and seller name stay unset and only UpdateTime is refreshed. On success,
                    // UpdateTime takes the issue time reported with the file.
                    if (pdfResponse != null && pdfResponse.ErrCode == "1")
                    {
                        openResponse.URL = pdfResponse.Object.Url;
                        openResponse.Xfmc = pdfResponse.Object.Xfmc;
                        openResponse.UpdateTime = DateUtil.FromLong(pdfResponse.Object.Kptime);
                    }
                    else
                    {
                        openResponse.UpdateTime = DateTime.Now;
                    }
                }
                response = openResponse;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("开具电子发票时出现错误。", ex);
                response = new TCISResponse("999", ex.Message);
            }
            return response;
        }

        /// <summary>
        /// 开具电子发票
        /// </summary>
        public TCISResponse OpenEInvoice(string appId, string pkey, string xfnsrsbh, string gfmc, List<TCISEInvoiceGoods> goodsList, decimal amount, string remark)
        {
            // Only the app id, token, seller, buyer, amount, goods and remark are filled in.
            TCISEInvoiceOpenRequest request = new TCISEInvoiceOpenRequest();
            request.AppId = appId;
            request.Token = pkey;
            request.Xfnsrsbh = xfnsrsbh;
            request.Gfmc = gfmc;
            request.Amount = amount;
            request.GoodsList = goodsList;
            request.Remark = remark;
            return OpenEInvoice(request);
        }

        /// <summary>
        /// 开具电子发票（单个商品）
        /// </summary>
        public TCISResponse OpenEInvoice(string appId, string pkey, string xfnsrsbh, string gfmc, string goodsCode, string goodsName, string goodsModel, decimal amount, decimal taxRate, string remark)
        {
            // Wraps one goods line with quantity 1 and a unit price equal to the total amount.
            // Convert.ToInt64 runs outside any try, so a non-numeric goodsCode throws
            // FormatException to the caller before any request is sent, while a null code becomes
            // 0.
            List<TCISEInvoiceGoods> goodsList = new List<TCISEInvoiceGoods>();
            TCISEInvoiceGoods goods = new TCISEInvoiceGoods();
            goods.GoodsCode = Convert.ToInt64(goodsCode);
            goods.GoodsName = goodsName;
            goods.Model = goodsModel;
            goods.Quantity = 1;
            goods.Price = amount;
            goods.Amount = amount;
            goods.TaxRate = taxRate;
            goodsList.Add(goods);
            return OpenEInvoice(appId, pkey, xfnsrsbh, gfmc, goodsList, amount, remark);
        }

        /// <summary>
        ///补查开票结果
        ///调用此接口查询发票查询结果
        /// </summary>
        public TCISResponse QueryEInvoice(TCISRequest request)
        {
            // Called repeatedly by OpenEInvoice's poll loop with a fixed 5000 ms HTTP timeout. A
            // parsed reply is a TCISEInvoiceQueryResponse whose ErrCode OpenEInvoice interprets;
            // no reply or an exception gives a plain "999" response.
            string url = string.Format("{0}/advSer/inv/queryKpResult", TCISUtil.ServiceUrl);
            TCISResponse response = null;
            try
            {
                string requestString = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Debug(string.Format("正在查询开票结果：{0}", requestString));
                HttpWebResponse httpResponse = TCISUtil.CreatePostHttpResponse(request.AppId, url, request, 5000);
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error(string.Format("查询开票结果时北京中税服务平台无应答。"));
                    return new TCISResponse("999", "北京中税服务平台无应答。");
                }
                string responseString = HttpHelper.GetResponseString(httpResponse);
                Logger.GetRoot().Info(string.Format("查询开票结果的应答结果：{0}", responseString));
                response = ObjectFactory.JsonDeserialize<TCISEInvoiceQueryResponse>(responseString);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("查询开票结果时出现错误。"), ex);
                response = new TCISResponse("999", ex.Message);
            }
            return response;
        }

        /// <summary>
        ///补查开票结果
        ///调用此接口查询发票查询结果
        /// </summary>
        public TCISResponse QueryEInvoice(string appId, string pkey, string taxPayerID, string einvoiceID)
        {
            // Builds a query from the seller tax id and the service-side invoice id returned by
            // the issue step.
            TCISEInvoiceQueryRequest request = new TCISEInvoiceQueryRequest();
            request.AppId = appId;
            request.Token = pkey;
            request.TaxPayerID = taxPayerID;
            request.EInvoiceID = einvoiceID;
            return QueryEInvoice(request);
        }

        /// <summary>
        /// 电子发票信息之发票电子版式文件补取
        /// </summary>
        public TCISResponse GetEInvoiceFile(TCISRequest request)
        {
            // Uses TCISUtil.GetEInvoiceFileTimeout for the HTTP call. A parsed reply with code "1"
            // carries the file URL, the seller name and the issue time that OpenEInvoice copies.
            string url = string.Format("{0}/advSer/inv/getFp", TCISUtil.ServiceUrl);
            TCISResponse response = null;
            try
            {
                string requestString = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Debug(string.Format("正在提取发票电子版式文件：{0}", requestString));
                HttpWebResponse httpResponse = TCISUtil.CreatePostHttpResponse(request.AppId, url, request, TCISUtil.GetEInvoiceFileTimeout);
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error(string.Format("提取发票电子版式文件时北京中税服务平台无应答。"));
                    return new TCISResponse("999", "北京中税服务平台无应答。");
                }
                string responseString = HttpHelper.GetResponseString(httpResponse);
                Logger.GetRoot().Info(string.Format("提取发票电子版式文件的应答结果：{0}", responseString));
                response = ObjectFactory.JsonDeserialize<TCISEInvoiceFileGetResponse>(responseString);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("提取发票电子版式文件时出现错误。"), ex);
                response = new TCISResponse("999", ex.Message);
            }
            return response;
        }

        /// <summary>
        /// 电子发票信息之发票电子版式文件补取
        /// </summary>
        public TCISResponse GetEInvoiceFile(string appId, string pkey, string taxPayerID, string einvoiceCode, string einvoiceNumber)
        {
            // Looks the file up by seller tax id together with the invoice code and number
            // assigned when the invoice was issued.
            TCISEInvoiceFileGetRequest request = new TCISEInvoiceFileGetRequest();
            request.AppId = appId;
            request.Token = pkey;
            request.TaxPayerID = taxPayerID;
            request.EInvoiceCode = einvoiceCode;
            request.EInvoiceNumber = einvoiceNumber;
            return GetEInvoiceFile(request);
        }
    }
}
