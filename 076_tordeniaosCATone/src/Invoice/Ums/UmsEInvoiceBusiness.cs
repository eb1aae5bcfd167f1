/*
 * Drives three signed JSON calls against one service URL: issuing an e-invoice, querying its
 * status and fetching its file. Each core method takes a key and a request object. It signs the
 * request, serializes it, posts it with a timeout set per operation, then deserializes the reply
 * into a response subtype. Convenience overloads build the request from plain arguments, stamp it
 * with the current time, and delegate to the core method. Inside the try block, a missing HTTP
 * reply or any exception becomes a response with code "999" and a message.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using System.Threading;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.Ums
{
    [DataContract]
    public class UmsEInvoiceBusiness : UmsEInvoiceService
    {
        #region 业务 
        private const String TRANSACTION_CURRENCY_CODE_156 = "156";
        private const String PAY_MODE_SCAN = "CODE_SCAN";

        #region 开具电子发票

        /// <summary>
        /// 开具电子发票
        /// 不要生成交易单号， 实时发票和冲正发票的交易单号必须相同
        /// 不要生成票据流水号
        /// 使用服务端返回的交易参考号
        /// </summary>
        /// <param name="key"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public UmsEInvoiceResponse OpenEInvoice(String key, UmsEInvoiceRequest request)
        {
            String url = UmsEInvoiceUtil.ServiceUrl;
            UmsEInvoiceResponse response = null;

            // The cast runs before the try, so a request that is not an open request throws to the
            // caller instead of becoming a "999" response.
            UmsEInvoiceOpenRequest requestObj = (UmsEInvoiceOpenRequest)request;
            try
            {
                // A fresh MsgId is assigned on every call, so retrying with the same request
                // object still sends a new message id.
                requestObj.MsgId = Guid.NewGuid().ToString();
                // Since MsgId changed above, the sign is always recomputed for the new message
                // id; GenerateSign leaves the sign field itself out of the signed text.
                requestObj.Sign = UmsEInvoiceUtil.GenerateSign(key, requestObj);
                String requestParam = ObjectFactory.JsonSerializeWithFormat(request);

                Logger.GetRoot().Debug(string.Format("正在开具电子发票：{0}\r\n{1}", url, requestParam));
                HttpWebResponse resultWeb = UmsEInvoiceUtil.CreatePostHttpResponse(url, requestParam, 
                                                    UmsEInvoiceUtil.OpenEInvoiceTimeout);
                // A null reply from the post helper is mapped to code "999" without any attempt to
                // read a body.
                if (resultWeb == null)
                {
                    Logger.GetRoot().Error("开具电子发票时银联电子发票无应答。");
                    return new UmsEInvoiceResponse("999", "银联电子发票无应答。");
                }
                String responseResult = HttpHelper.GetResponseString(resultWeb);
                Logger.GetRoot().Info("开具电子发票的应答结果：" + responseResult);
                // The reply is returned as deserialized, with no check of its code here; deciding
                // success is left to the caller.
                response = ObjectFactory.JsonDeserialize<UmsEInvoiceOpenResponse>(responseResult);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("开具电子发票时出现错误。", ex);
                // Any exception, such as a failed post or an unparsable reply, ends here as code
                // "999" carrying the exception text.
                response = new UmsEInvoiceResponse("999", ex.Message);
            }
            return response;
        }

        /// <summary>
        /// Builds the open request stamped with DateTime.Now as the message time; the bill number
        /// and bill date come from the caller.
        /// </summary>
        public UmsEInvoiceResponse OpenEInvoice(string msgSrc, string key, string mid, string tid,
            string billNo, DateTime billDate, String gfmc, 
            System.Collections.Generic.List<UmsEInvoiceGoods> goodsList,
            long amount, String remark, String notifyEMail, String notifyUrl)
        {
            //区分应用
            UmsEInvoiceOpenRequest request = new UmsEInvoiceOpenRequest(
                msgSrc, DateTime.Now, mid, tid, billNo, billDate);
            //购买方信息EINVMERCHANTTITLE
            request.Gfmc = gfmc;
            request.GoodsList = goodsList;
            // The total is sent as the integer text of the long, so 1234 becomes "1234", with no
            // scaling.
            request.Amount = amount.ToString();
            request.Remark = remark;
            request.Email = notifyEMail;
            request.NotifyUrl = notifyUrl;

            return OpenEInvoice(key, request);
        }

        /// <summary>
        /// Wraps a single goods line around the list overload and passes the same amount as both
        /// the line amount and the request total.
        /// </summary>
        public UmsEInvoiceResponse OpenEInvoice(string msgSrc, string key, string mid, string tid,
            string billNo, DateTime billDate, String gfmc, 
            String goodsCode, string goodsName, string goodsModel, long amount, long taxRate,
            string remark, string notifyEMail, string notifyUrl)
        {
            var goodsList = new System.Collections.Generic.List<UmsEInvoiceGoods>();
            var goods = new UmsEInvoiceGoods();
            goods.GoodsCode = goodsCode;
            goods.GoodsName = goodsName;
            goods.Model = goodsModel;
            // The line amount is divided by 100 but the total is not, so 1234 gives "12.34" here
            // and "1234" in request.Amount. Double.ToString follows the current culture, so the
            // decimal separator can vary by locale.
            goods.Amount = (amount / 100.0).ToString();
            // The rate is sent as whole-number text, so 13 becomes "13".
            goods.TaxRate = taxRate.ToString();
            goodsList.Add(goods);
            
            return OpenEInvoice(msgSrc, key, mid, tid, billNo, billDate, gfmc, 
                                goodsList, amount, remark, notifyEMail, notifyUrl);
        }

        #endregion

        #region 查询电子发票
        /// <summary>
        /// 查询电子发票 (PENDING, ALLOC_OK, ISSUING, ISSUED, FAIL)
        /// 当查询到状态是已开票时，表明该电子发票已经开具成功，该发票可以被冲红。
        /// 当电子发票为未开票成功状态时，表明该电子发票不能被冲红。
        /// 消费时，如果消费成功，但是不能查询到该笔交易的开票结果，那么需要做冲正处理
        /// 必须轮询等待至成功才可以结束
        /// 轮询次数取决于交易时限，POS交易轮询次数最多60s/3s=20次
        /// </summary>
        /// <param name="key"></param>
        /// <param name="request"></param>
        /// <param name="eInvoicePollingTimes"></param>
        /// <param name="eInvoicePollingInterval"></param>
        /// <returns></returns>
        public UmsEInvoiceResponse QueryEInvoice(String key, UmsEInvoiceRequest request,
                                int eInvoicePollingTimes, int eInvoicePollingInterval)
        {
            String url = UmsEInvoiceUtil.ServiceUrl;
            UmsEInvoiceResponse response = null;

            UmsEInvoiceQueryRequest requestObj = (UmsEInvoiceQueryRequest)request;
            try
            {
                // Unlike issuing, the sign is computed only when it is empty, so recursive polls
                // reuse the same request and its sign without re-signing.
                if (String.IsNullOrEmpty(requestObj.Sign))
                {
                    requestObj.Sign = UmsEInvoiceUtil.GenerateSign(key, requestObj);
                }
                String requestParam = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("正在查询开票结果：{0}", requestParam));
                HttpWebResponse resultWeb
                    = UmsEInvoiceUtil.CreatePostHttpResponse(url, requestParam,
                                    UmsEInvoiceUtil.QueryEInvoiceTimeout);
                if (resultWeb == null)
                {
                    Logger.GetRoot().Error("查询开票结果时银联电子发票无应答。");
                    return new UmsEInvoiceResponse("999", "银联电子发票无应答。");
                }
                String responseResult = HttpHelper.GetResponseString(resultWeb);

                Logger.GetRoot().Info("查询开票结果的应答结果：" + responseResult);
                UmsEInvoiceQueryResponse queryResponse 
                    = ObjectFactory.JsonDeserialize<UmsEInvoiceQueryResponse>(responseResult);

                //重试循环
                eInvoicePollingTimes--;
                // The count is decremented before this check, so it caps the total number of HTTP
                // calls. With 3, the first two PENDING or ISSUING replies trigger a retry and the
                // third reply is returned whatever its status. A value of 1 or less means a single
                // call with no retry. Any other status, such as ISSUED or FAIL, returns at once.
                if (eInvoicePollingTimes > 0
                        && ("PENDING".Equals(queryResponse.Status)
                            || "ISSUING".Equals(queryResponse.Status)))
                {
                    // The interval is in seconds and blocks the calling thread; 20 polls at 3
                    // allow at most 19 sleeps, which is 57 seconds plus request time.
                    Thread.Sleep(eInvoicePollingInterval * 1000);
                    // Retries by recursion, so stack depth grows with the poll count. An exception
                    // inside a retry is caught by that inner call and returned upward as its "999"
                    // response.
                    return QueryEInvoice(key, request, eInvoicePollingTimes, eInvoicePollingInterval);
                }
                response = queryResponse;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("查询开票结果时出现错误。", ex);
                response = new UmsEInvoiceResponse("999", ex.Message);
            }
            return response;
        }


        /// <summary>
        /// Builds a fresh query request stamped with the current time and polls with it.
        /// </summary>
        public UmsEInvoiceResponse QueryEInvoice(String msgSrc, String key, String mid, string tid,
                        String billNo, DateTime billDate, 
                        int eInvoicePollingTimes, int eInvoicePollingInterval)
        {
            UmsEInvoiceQueryRequest request = new UmsEInvoiceQueryRequest(
                msgSrc, DateTime.Now, mid, tid, billNo, billDate);

            return QueryEInvoice(key, request, eInvoicePollingTimes, eInvoicePollingInterval);
        }

        #endregion

        #region 获取版式文件

        /// <summary>
        /// 获取版式文件
        /// </summary>
        /// <param name="key"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public UmsEInvoiceResponse GetEInvoiceFile(String key, UmsEInvoiceRequest request)
        {
            String url = UmsEInvoiceUtil.ServiceUrl;
            UmsEInvoiceResponse response = null;

            // The request passed in must be a query request or derive from one; otherwise this
            // cast throws before the try.
            UmsEInvoiceQueryRequest requestObj = (UmsEInvoiceQueryRequest)request;
            try
            {
                if (String.IsNullOrEmpty(requestObj.Sign))
                {
                    requestObj.Sign = UmsEInvoiceUtil.GenerateSign(key, requestObj);
                }
                String requestParam = ObjectFactory.JsonSerializeWithFormat(request);

                Logger.GetRoot().Debug(string.Format("正在下载版式文件：{0}", requestParam));
                HttpWebResponse resultWeb 
                    = UmsEInvoiceUtil.CreatePostHttpResponse(url, requestParam,
                                    UmsEInvoiceUtil.GetEInvoiceFileTimeout);
                if (resultWeb == null)
                {
                    Logger.GetRoot().Error("下载版式文件时银联电子发票无应答。");
                    return new UmsEInvoiceResponse("999", "银联电子发票无应答。");
                }
                String responseResult = HttpHelper.GetResponseString(resultWeb);
                Logger.GetRoot().Info("下载版式文件的应答结果：" + responseResult);
                response = ObjectFactory.JsonDeserialize<UmsEInvoiceFileGetResponse>(responseResult);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("下载版式文件时出现错误。", ex);
                response = new UmsEInvoiceResponse("999", ex.Message);
            }
            return response;
        }

        public UmsEInvoiceResponse GetEInvoiceFile(String msgSrc, String key, String mid, string tid,
                        String billNo, DateTime billDate, bool needImg)
        {
            UmsEInvoiceFileGetRequest request = new UmsEInvoiceFileGetRequest(
                msgSrc, DateTime.Now, mid, tid, billNo, billDate);
            // The flag is sent as the text "true" or "false" rather than as a JSON boolean.
            request.NeedImg = needImg? "true":"false";

            return GetEInvoiceFile(key, request);
        }

        #endregion

        #endregion
    }
}
