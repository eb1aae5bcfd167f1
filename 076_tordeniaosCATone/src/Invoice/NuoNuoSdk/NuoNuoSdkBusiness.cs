/*
 * Calls the NuoNuo open platform to issue e-invoices, save and query red-letter confirmations, do
 * quick red reversals and query invoices. Each method serializes the request to JSON, logs the URL
 * and body, and posts it through NNOpenSDK.sendPostSyncRequest with a new 32-character request id.
 * An empty reply is treated as failure; otherwise the reply is deserialized into the typed
 * response. The two polling queries call themselves again after a sleep while the result is still
 * pending and the counter allows. Errors are logged and turned into a "-1" response, except in
 * QueryEinvoice, which returns whatever it had parsed, possibly null.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    [DataContract]
    public class NuoNuoSdkBusiness : NuoNuoSdkService
    {
        /// <summary>
        /// 开具电子发票-开票业务
        /// </summary>
        public NuoNuoSdkOpenResponse OpenEInvoice(NuoNuoSdkOpenRequest request, string appKey, string appSecret, string token)
        {
            // Every operation posts to this same service URL; the method-name argument passed to
            // the SDK selects the operation.
            string num = tordenia.os.CATone.Invoice.NuoNuoSdk.NuoNuoSdkUtil.OpenEinvoiceServiceUrl;
            try
            {
                string str = ObjectFactory.JsonSerialize<NuoNuoSdkOpenRequest>(request);
                Logger.GetRoot().Info(string.Format("【诺诺网全电发票平台】->开具电子发票的URL：{0} \n\r DATA：{1}", num, str));

                // A GUID without hyphens is exactly 32 hex characters, so Substring(0, 32) keeps
                // all of it and each call gets a fresh id. The seller tax number is read from
                // request.Order, so a request without an order ends in the catch block and its
                // "-1" response.
                string NNOpenSdkResult = NNOpenSDK.sendPostSyncRequest(num, Guid.NewGuid().ToString().Replace("-", "").Substring(0, 32), appKey, appSecret, token, request.Order.SalerTaxNum, NuoNuoSdkUtil.OpenEinvoiceMethod, str);
                if (string.IsNullOrWhiteSpace(NNOpenSdkResult))
                {
                    throw new Exception("NNOpenSDK开票失败");
                }

                Logger.GetRoot().Info("开具诺诺网全电发票的应答结果：" + NNOpenSdkResult);
                return ObjectFactory.JsonDeserialize<NuoNuoSdkOpenResponse>(NNOpenSdkResult);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("开具电子发票时出现错误。", ex);
                // Concatenating ex calls its ToString, so the message carries the full exception
                // text including the stack trace, not just ex.Message.
                return new NuoNuoSdkOpenResponse("-1", "调用开票失败" + ex);
            }
        }

        /// <summary>
        /// 保存红字确认单信息
        /// </summary>
        /// <param name="request">红字通知单信息</param>
        /// <param name="taxnum">开票方税号</param>
        /// <returns>查询结果</returns>
        public NuoNuoSdkSaveInvoiceRedConfirmResponse SaveInvoiceRedConfirm(NuoNuoSdkSaveInvoiceRedConfirmRequest request, string taxnum, string appKey, string appSecret, string token)
        {
            string num = tordenia.os.CATone.Invoice.NuoNuoSdk.NuoNuoSdkUtil.OpenEinvoiceServiceUrl;
            try
            {
                string str = ObjectFactory.JsonSerialize<NuoNuoSdkSaveInvoiceRedConfirmRequest>(request);
                Logger.GetRoot().Info(string.Format("【诺诺网诺税通saas】->红字确认单申请的URL：{0} \n\r DATA：{1}", num, str));
                // Unlike OpenEInvoice, the tax number comes from the separate taxnum parameter,
                // not from the request.
                string NNOpenSdkResult = NNOpenSDK.sendPostSyncRequest(num, Guid.NewGuid().ToString().Replace("-", "").Substring(0, 32), appKey, appSecret, token, taxnum, NuoNuoSdkUtil.SaveInvoiceRedConfirm, str);
                if (string.IsNullOrWhiteSpace(NNOpenSdkResult))
                {
                    throw new Exception("诺税通saas发票红字确认单申请失败");
                }

                Logger.GetRoot().Info("诺税通saas发票红字确认单申请的应答结果：" + NNOpenSdkResult);
                return ObjectFactory.JsonDeserialize<NuoNuoSdkSaveInvoiceRedConfirmResponse>(NNOpenSdkResult);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("诺税通saas发票红字确认单申请时出现错误。", ex);
                return new NuoNuoSdkSaveInvoiceRedConfirmResponse("-1", "诺税通saas发票红字确认单申请失败" + ex);
            }
        }

        /// <summary>
        /// 快捷冲红，根据蓝字发票号和备注即可获取到红票已开信息
        /// </summary>
        /// <param name="request">快捷冲红请求</param>
        /// <returns>快捷冲红结果</returns>
        public NuoNuoSdkOpenResponse FastInvoiceRed(NuoNuoSdkFastInvoiceRedRequest request, string appKey, string appSecret, string token)
        {
            string num = tordenia.os.CATone.Invoice.NuoNuoSdk.NuoNuoSdkUtil.OpenEinvoiceServiceUrl;
            try
            {
                string str = ObjectFactory.JsonSerialize<NuoNuoSdkFastInvoiceRedRequest>(request);
                Logger.GetRoot().Info(string.Format("【诺诺网诺税通saas】->发票快捷冲红的URL：{0} \n\r DATA：{1}", num, str));

                // The tax number is read from request.TaxNum, and the reply is parsed with the
                // same response type used for issuing invoices.
                string NNOpenSdkResult = NNOpenSDK.sendPostSyncRequest(num, Guid.NewGuid().ToString().Replace("-", "").Substring(0, 32), appKey, appSecret, token, request.TaxNum, NuoNuoSdkUtil.InvoiceRedMethod, str);
                if (string.IsNullOrWhiteSpace(NNOpenSdkResult))
                {
                    throw new Exception("诺税通saas发票快捷冲红失败");
                }

                Logger.GetRoot().Info("诺税通saas发票快捷冲红的应答结果：" + NNOpenSdkResult);
                return ObjectFactory.JsonDeserialize<NuoNuoSdkOpenResponse>(NNOpenSdkResult);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("诺税通saas发票快捷冲红时出现错误。", ex);
                return new NuoNuoSdkOpenResponse("-1", "诺税通saas发票快捷冲红失败" + ex);
            }
        }

        /// <summary>
        /// 查询红票信息
        /// </summary>
        /// <param name="request">红字确认单查询参数对象</param>
        /// <param name="taxnum">企业税号</param>
        /// <returns>红字确认单信息</returns>
        public NuoNuoSdkQueryInvoiceRedConfirmResponse QueryInvoiceRedConfirm(NuoNuoSdkQueryInvoiceRedConfirmRequest request, string appKey, string appSecret, string token, string taxnum, int eInvoicePollingTimes, int eInvoicePollingInterval)
        {
            string num = tordenia.os.CATone.Invoice.NuoNuoSdk.NuoNuoSdkUtil.OpenEinvoiceServiceUrl;
            try
            {
                string str = ObjectFactory.JsonSerialize<NuoNuoSdkQueryInvoiceRedConfirmRequest>(request);
                Logger.GetRoot().Info(string.Format("【诺诺网诺税通saas】->红字确认单查询的URL：{0} \n\r DATA：{1}", num, str));
                string NNOpenSdkResult = NNOpenSDK.sendPostSyncRequest(num, Guid.NewGuid().ToString().Replace("-", "").Substring(0, 32), appKey, appSecret, token, taxnum, NuoNuoSdkUtil.QueryInvoiceRedConfirm, str);
                if (string.IsNullOrWhiteSpace(NNOpenSdkResult))
                {
                    throw new Exception("诺税通saas红字确认单查询失败");
                }

                Logger.GetRoot().Info("诺税通saas红字确认单查询的应答结果：" + NNOpenSdkResult);
                NuoNuoSdkQueryInvoiceRedConfirmResponse res = ObjectFactory.JsonDeserialize<NuoNuoSdkQueryInvoiceRedConfirmResponse>(NNOpenSdkResult);
                // The counter includes the current call. With eInvoicePollingTimes 3 and interval
                // 5, a pending confirmation is queried at most three times with 5 seconds between
                // calls, and the third reply is returned whatever its state. A value of 1 or less
                // means a single query.
                eInvoicePollingTimes--;
                //红票未开具成功的时候可轮询
                if (eInvoicePollingTimes > 0 && string.IsNullOrWhiteSpace(res.Result.List[0].InvoiceSerialNum))
                {
                    // The interval is in seconds and blocks the calling thread. Each retry is a
                    // nested call, so the recursion depth grows with the polling count.
                    System.Threading.Thread.Sleep(eInvoicePollingInterval * 1000);
                    return QueryInvoiceRedConfirm(request, appKey, appSecret, token, taxnum, eInvoicePollingTimes, eInvoicePollingInterval);
                }
                else
                {
                    return res;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("诺税通saas红字确认单查询时出现错误。", ex);
                return new NuoNuoSdkQueryInvoiceRedConfirmResponse("-1", "诺税通saas红字确认单查询失败" + ex);
            }
        }

        /// <summary>
        /// 调用诺税通的发票查询接口,并轮询查询
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <returns></returns>
        public NuoNuoSdkQueryResponse QueryEinvoice(NuoNuoSdkQueryRequest request, string appKey, string appSecret, string token, string salerTaxNum, int eInvoicePollingTimes, int eInvoicePollingInterval)
        {
            // Declared outside the try so the final return can hand back whatever was parsed
            // before an exception.
            string res = "";
            NuoNuoSdkQueryResponse queryResult = null;
            string queryUrl = NuoNuoSdkUtil.OpenEinvoiceServiceUrl;

            try
            {
                string reqJson = ObjectFactory.JsonSerialize<NuoNuoSdkQueryRequest>(request);
                Logger.GetRoot().Info(string.Format("【诺诺网全电发票平台】->诺税通saas发票详情查询RUL：{0} \n\r DATA：{1}", queryUrl, reqJson));
                res = NNOpenSDK.sendPostSyncRequest(
                    queryUrl,
                    Guid.NewGuid().ToString().Replace("-", "").Substring(0, 32),
                     appKey,
                    appSecret,
                     token,
                     salerTaxNum,
                    NuoNuoSdkUtil.QueryMethod,
                    reqJson
                    );

                if (string.IsNullOrWhiteSpace(res))
                {
                    throw new Exception("NNOpenSDK查询开票结果失败");
                }
                else
                {
                    Logger.GetRoot().Info("诺税通saas发票详情查询的应答结果：" + res);
                    queryResult = ObjectFactory.JsonDeserialize<NuoNuoSdkQueryResponse>(res);
                    // Counted as in the red confirmation poll: the value passed in is the maximum
                    // number of queries, including this one.
                    eInvoicePollingTimes--;
                    //发票处于状态20或21时重新查询
                    if (eInvoicePollingTimes > 0 && ("20".Equals(queryResult.Result[0].Status) || "21".Equals(queryResult.Result[0].Status)))
                    {
                        System.Threading.Thread.Sleep(eInvoicePollingInterval * 1000);
                        return this.QueryEinvoice(request, appKey, appSecret, token, salerTaxNum, eInvoicePollingTimes, eInvoicePollingInterval);
                    }
                    else
                    {
                        return queryResult;
                    }
                }

            }
            catch (Exception ex)
            {
                // The catch returns nothing itself, so control reaches the final return. That
                // gives null if the failure came before parsing, or the parsed result if it came
                // after, for example when Result is empty.
                Logger.GetRoot().Error("开具电子发票时出现错误。", ex);
            }
            return queryResult;
        }
    }
}
