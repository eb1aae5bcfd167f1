/*
 * Issues and queries electronic invoices over HTTP against the service at
 * PrisaVikJiuFuUtil.ServiceUrl. The OpenEInvoice overloads form a chain. The single-line overload
 * builds a one-item goods list. The list overload copies its arguments into an open request, with
 * amounts formatted to two decimals. The request overload checks and adjusts that request, posts
 * it, logs the raw reply and deserializes it. A missing reply, or any exception in the HTTP step,
 * comes back as a response with code -1 instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Net;
using log4net;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    /// <summary>
    /// 百望九赋的业务操作
    /// </summary>
    [DataContract]
    public partial class PrisaVikJiuFuBusiness : PrisaVikJiuFuService
    {
        private const string TRANSACTION_CURRENCY_CODE_156 = "156";
        private const string PAY_MODE_SCAN = "CODE_SCAN";

        /// <summary>
        /// 开具电子发票
        /// </summary>
        public PrisaVikJiuFuEInvoiceOpenResponse OpenEInvoice(PrisaVikJiuFuRequest request)
        {
            string requestUrl = string.Format("{0}/invoice/v1/issue", PrisaVikJiuFuUtil.ServiceUrl);
            PrisaVikJiuFuEInvoiceOpenResponse response = null;
            DateTime startTime = DateTime.Now;

            // A request that is not a PrisaVikJiuFuEInvoiceOpenRequest throws InvalidCastException
            // here, before the try block, so that exception reaches the caller rather than
            // becoming a -1 response.
            PrisaVikJiuFuEInvoiceOpenRequest theRequest = (PrisaVikJiuFuEInvoiceOpenRequest)request;
            // Only an empty, non-null Drawer is rejected, and the rejection returns -1 without
            // contacting the service. A null Drawer passes this check and the one below unchanged.
            if (theRequest.Drawer != null && string.IsNullOrEmpty(theRequest.Drawer))
            {
                Logger.GetRoot().Error("开具电子发票时出现错误：开票人为空。");
                return new PrisaVikJiuFuEInvoiceOpenResponse(-1, "调用开票失败");
            }

            // Cuts the drawer to its first 20 characters; a 25-character name is sent as its first
            // 20. This changes the caller's own request object.
            if (theRequest.Drawer != null && theRequest.Drawer.Length > 20)
            {
                theRequest.Drawer = theRequest.Drawer.Substring(0, 20);
            }

            // A null or empty kind code is filled in before sending, so callers may leave it
            // unset.
            if (string.IsNullOrEmpty(theRequest.InvoiceKindCode))
            {
                theRequest.InvoiceKindCode = "026"; // 026表示“增值税电子普通发票”
            }

            try
            {
                // The object posted is request, the same instance as theRequest, so the drawer and
                // kind-code adjustments above are part of the body sent.
                HttpWebResponse httpResponse = PrisaVikJiuFuUtil.CreatePostHttpResponse(requestUrl, request, PrisaVikJiuFuUtil.OpenEInvoiceTimeout, "正在开具电子发票");
                // With no HTTP response, the method returns -1 without reading or parsing
                // anything.
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error("开具电子发票时百望九赋服务平台无应答。");
                    return new PrisaVikJiuFuEInvoiceOpenResponse(-1, "调用开票失败");
                }
                string jsonMessage = HttpHelper.GetResponseString(httpResponse);
                // The raw JSON is logged before deserialization, so it is on record even when
                // parsing throws and the catch below takes over.
                Logger.GetRoot().Info("开具电子发票的应答结果：" + jsonMessage);

                PrisaVikJiuFuEInvoiceOpenResponse jsonResult = ObjectFactory.JsonDeserializeWithFormat<PrisaVikJiuFuEInvoiceOpenResponse>(jsonMessage);
                response = jsonResult;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("开具电子发票时出现错误。", ex);
                // The exception text is appended to the message, so the caller sees the failure
                // reason in Msg.
                response = new PrisaVikJiuFuEInvoiceOpenResponse(-1, "调用开票失败" + ex);
            }

            return response;
        }

        /// <summary>
        /// 开具电子发票
        /// </summary>
        public PrisaVikJiuFuResponse OpenEInvoice(string keyCode, string accessKey, string reqSerialNo, string terminalCode,
            string invoiceKindCode, int invoiceType, string buyerName, string sellerTaxCode,
            string sellerName, string sellerTaxAddressTel, string sellerBankNameAccount, string specialFlag,
            int taxationMode, decimal amount, decimal taxAmount, decimal totalAmount, string drawer,
            List<PrisaVikJiuFuEInvoiceGoods> goodsList)
        {
            PrisaVikJiuFuEInvoiceOpenRequest entityRequestParams = new PrisaVikJiuFuEInvoiceOpenRequest();

            entityRequestParams.ReqSerialNo = reqSerialNo;
            entityRequestParams.TerminalCode = terminalCode;
            entityRequestParams.InvoiceKindCode = invoiceKindCode; // 发票开具种类
            entityRequestParams.InvoiceType = invoiceType; // 发票类型
            entityRequestParams.BuyerName = buyerName;
            entityRequestParams.SellerTaxCode = sellerTaxCode;
            entityRequestParams.SellerName = sellerName;
            entityRequestParams.SellerTaxAddressTel = sellerTaxAddressTel;
            entityRequestParams.SellerBankNameAccount = sellerBankNameAccount;
            entityRequestParams.SpecialFlag = specialFlag;
            entityRequestParams.TaxationMode = taxationMode;

            // Amounts go out as two-decimal strings; for example 12.5 becomes "12.50" and 3.456
            // becomes "3.46".
            entityRequestParams.Amount = amount.ToString("F2");
            entityRequestParams.TaxAmount = taxAmount.ToString("F2");
            entityRequestParams.TotalAmount = totalAmount.ToString("F2");
            entityRequestParams.Drawer = drawer;
            entityRequestParams.GoodsList = goodsList;

            // Delegates to the request overload; the caller receives the result typed as the base
            // PrisaVikJiuFuResponse.
            return this.OpenEInvoice(entityRequestParams);
        }

        /// <summary>
        /// 开具电子发票
        /// </summary>
        /// <returns></returns>
        public PrisaVikJiuFuResponse OpenEInvoice(string keyCode, string accessKey, string reqSerialNo, string terminalCode, string invoiceKindCode,
            int invoiceType, string buyerName, string sellerTaxCode, string sellerName, string sellerTaxAddressTel,
            string sellerBankNameAccount, string specialFlag, int taxationMode, decimal totalamount,
            decimal totaltaxAmount, decimal allAmount, string drawer,
            // 发票明细
            int lineKind, string goodsName, string taxKindCode, decimal taxRate, decimal amount, decimal taxAmount, int taxFlag)
        {
            // Wraps one goods line in a list so that the list overload does all the remaining
            // work.
            List<PrisaVikJiuFuEInvoiceGoods> goodsList = new List<PrisaVikJiuFuEInvoiceGoods>();
            PrisaVikJiuFuEInvoiceGoods goods = new PrisaVikJiuFuEInvoiceGoods();
            goods.LineKind = lineKind;
            goods.GoodsName = goodsName;
            // Keeps at most 19 characters of the tax kind code. A null taxKindCode throws
            // NullReferenceException here, and no catch handles it.
            if (taxKindCode.Length > 19)
            {
                goods.TaxKindCode = taxKindCode.Substring(0, 19);
            }
            else
            {
                goods.TaxKindCode = taxKindCode;
            }

            // The rate is formatted like the amounts; 0.06 is sent as "0.06".
            goods.TaxRate = taxRate.ToString("F2");
            goods.Amount = amount.ToString("F2");
            // The line tax is the supplied taxAmount. For example, 6.0000 is sent as "6.00".
            goods.TaxAmount = taxAmount.ToString("F2");
            goods.TaxFlag = taxFlag;
            goodsList.Add(goods);

            // The header totals (totalamount, totaltaxAmount, allAmount) become the request's
            // amount, tax amount and total amount. They are passed as given and are not computed
            // from the line values.
            return this.OpenEInvoice(keyCode, accessKey, reqSerialNo, terminalCode, invoiceKindCode, invoiceType,
                buyerName, sellerTaxCode, sellerName, sellerTaxAddressTel, sellerBankNameAccount, specialFlag, taxationMode, totalamount,
                totaltaxAmount, allAmount, drawer, goodsList);
        }

        /// <summary>
        /// 已开发票查询
        /// </summary>
        public PrisaVikJiuFuEInvoiceQueryResponse Query(PrisaVikJiuFuEInvoiceQueryRequest request)
        {
            // Posts the query request with the issue timeout and handles errors the same way as
            // OpenEInvoice: no reply or an exception both yield code -1.
            string requestUrl = string.Format("{0}/invoice/v1/issue", PrisaVikJiuFuUtil.ServiceUrl);
            PrisaVikJiuFuEInvoiceQueryResponse response = null;

            try
            {
                HttpWebResponse httpResponse = PrisaVikJiuFuUtil.CreatePostHttpResponse(requestUrl, request, PrisaVikJiuFuUtil.OpenEInvoiceTimeout,
                    "已开发票查询");
                if (httpResponse == null)
                {
                    Logger.GetRoot().Error("已开发票查询时百望九赋服务平台无应答。");
                    return new PrisaVikJiuFuEInvoiceQueryResponse(-1, "调用已开发票查询失败");
                }
                string jsonMessage = HttpHelper.GetResponseString(httpResponse);
                Logger.GetRoot().Info("已开发票查询的应答结果：" + jsonMessage);

                PrisaVikJiuFuEInvoiceQueryResponse jsonResult = ObjectFactory.JsonDeserializeWithFormat<PrisaVikJiuFuEInvoiceQueryResponse>(jsonMessage);
                response = jsonResult;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("已开发票查询时出现错误。", ex);
                response = new PrisaVikJiuFuEInvoiceQueryResponse(-1, "调用已开发票查询失败" + ex);
            }

            return response;
        }
    }
}
