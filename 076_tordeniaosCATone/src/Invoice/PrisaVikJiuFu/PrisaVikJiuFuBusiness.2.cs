using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Park.Order;
using tordenia.os.Common.CustomException;
using tordenia.os.Park.Station;
using tordenia.os.CATone.ParkingModel;

namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    /// <summary>
    /// 百望九赋服务类。
    /// </summary>
    [DataContract]
    public class PrisaVikJiuFuBusiness : PrisaVikJiuFuService
    {
        /// <summary>
        /// 交易币种（境内不通行，境外使用ISO3166代码）。
        /// </summary>
        private const string TRANSACTION_CURRENCY_CODE_156 = "156";

        /// <summary>
        /// 支付方式：扫码支付。
        /// </summary>
        private const string PAY_MODE_SCAN = "CODE_SCAN";



        /// <summary>
        /// 开具电子发票。
        /// </summary>
        /// <param name="request">百望九赋请求类对象。</param>
        /// <returns>应答结果。</returns>
        public PrisaVikJiuFuEInvoiceOpenResponse OpenEInvoice(PrisaVikJiuFuRequest request)
        {
            string url = string.Format("{0}/invoice/v1/issue", PrisaVikJiuFuUtil.ServiceUrl);
            PrisaVikJiuFuEInvoiceOpenResponse result = null;

            DateTime start = DateTime.Now;

            // The cast throws InvalidCastException for any other request type, and this happens
            // outside the try block, so the caller sees the exception instead of a -1 response.
            PrisaVikJiuFuEInvoiceOpenRequest er = (PrisaVikJiuFuEInvoiceOpenRequest)request;
            // A missing drawer is rejected before any HTTP call and returns code -1 like every
            // other failure, so callers tell failures apart only by the message.
            if (string.IsNullOrEmpty(er.Drawer))
            {
                Logger.GetRoot().Error("开具电子发票时出现错误：开票人为空。");
                return new PrisaVikJiuFuEInvoiceOpenResponse(-1, "调用开票失败");
            }

            // The limit applies only when GoodsList is set; with a null list a drawer longer than
            // 20 characters is sent unchanged.
            if (er.GoodsList != null && er.Drawer.Length > 20)
            {
                er.Drawer = er.Drawer.Substring(0, 20);
            }
            // An empty kind code is replaced with "026" on the caller's own request object, so the
            // caller sees the change after the call.
            if (string.IsNullOrEmpty(er.InvoiceKindCode))
            {
                er.InvoiceKindCode = "026";
            }

            try
            {
                // The original request is posted, so the drawer trim and default kind code set on
                // er above are part of what is sent.
                HttpWebResponse response = PrisaVikJiuFuUtil.CreatePostHttpResponse(url, request, PrisaVikJiuFuUtil.OpenEInvoiceTimeout, "正在开具电子发票");
                if (response == null)
                {
                    Logger.GetRoot().Error("开具电子发票时百望九赋服务平台无应答。");
                    return new PrisaVikJiuFuEInvoiceOpenResponse(-1, "调用开票失败");
                }

                string ret = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("开具电子发票的应答结果：" + ret);
                // The raw reply is logged in full before it is parsed, so the platform's answer
                // can be read in the log even when parsing fails.
                result = ObjectFactory.JsonDeserializeWithFormat<PrisaVikJiuFuEInvoiceOpenResponse>(ret);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("开具电子发票时出现错误。", ex);
                // The exception text is appended to the message, so ErrMsg can hold a full stack
                // trace.
                result = new PrisaVikJiuFuEInvoiceOpenResponse(-1, "调用开票失败" + ex);
            }
            // Null is possible here if deserialization yields null.
            return result;
        }

        /// <summary>
        /// 开具电子发票。
        /// </summary>
        /// <param name="keyCode">加密秘钥，需要与百望九赋服务端一致。</param>
        /// <param name="accessKey">访问秘钥。</param>
        ///<param name="reqSerialNo">请求流水号。</param> 
        ///<param name="terminalCode">终端代码。</param>
        ///<param name="invoiceKindCode">票种代码。</param>
        ///<param name="invoiceType">开票类型： 
        ///            1：蓝票; 
        ///            2：蓝票作废申请; 
        ///            3：红票申请;</param>
        ///<param name="buyerName">购方客户名称。</param>
        ///<param name="sellerTaxCode">销方税号。</param>
        ///<param name="sellerName">销方客户名称。</param>
        ///<param name="sellerTaxAddressTel">地址电话。</param>
        ///<param name="sellerBankNameAccount">开户行及账号。</param>
        ///<param name="specialFlag">特殊业务标识。</param>
        ///<param name="taxationMode">征税方式：1：普通征税，2：代开发票。</param>
        ///<param name="amount">合计金额。</param>
        ///<param name="taxAmount">合计税额。</param>
        ///<param name="totalAmount">价税合计。</param>
        ///<param name="drawer">开票人。</param>
        ///<param name="goodsList">货物或应税劳务、服务名称列表。</param>
        /// <returns>应答结果。</returns>
        public PrisaVikJiuFuResponse OpenEInvoice(
            string keyCode,
            string accessKey,
            string reqSerialNo,
            string terminalCode,
            string invoiceKindCode,
            int invoiceType,
            string buyerName,
            string sellerTaxCode,
            string sellerName,
            string sellerTaxAddressTel,
            string sellerBankNameAccount,
            string specialFlag,
            int taxationMode,
            decimal amount,
            decimal taxAmount,
            decimal totalAmount,
            string drawer,
            List<PrisaVikJiuFuEInvoiceGoods> goodsList
            )
        {
            PrisaVikJiuFuEInvoiceOpenRequest request = new PrisaVikJiuFuEInvoiceOpenRequest();
            request.ReqSerialNo = reqSerialNo;
            request.TerminalCode = terminalCode;
            request.InvoiceKindCode = invoiceKindCode;
            request.InvoiceType = invoiceType;
            request.BuyerName = buyerName;
            request.SellerTaxCode = sellerTaxCode;
            request.SellerName = sellerName;
            request.SellerTaxAddressTel = sellerTaxAddressTel;
            request.SellerBankNameAccount = sellerBankNameAccount;
            request.SpecialFlag = specialFlag;
            request.TaxationMode = taxationMode;
            // Amounts become strings with two decimals; for example 12.345m turns into "12.35" and
            // 5m into "5.00".
            request.Amount = amount.ToString("F2");
            request.TaxAmount = taxAmount.ToString("F2");
            request.TotalAmount = totalAmount.ToString("F2");
            request.Drawer = drawer;
            request.GoodsList = goodsList;
            return OpenEInvoice(request);
        }

        /// <summary>
        /// 开具电子发票。
        /// </summary>
        /// <param name="keyCode">加密秘钥，需要与百望九赋服务端一致。</param>
        /// <param name="accessKey">访问秘钥。</param>
        ///<param name="reqSerialNo">请求流水号。</param> 
        ///<param name="terminalCode">终端代码。</param>
        ///<param name="invoiceKindCode">票种代码。</param>
        ///<param name="invoiceType">开票类型： 
        ///            1：蓝票; 
        ///            2：蓝票作废申请; 
        ///            3：红票申请;</param>
        ///<param name="buyerName">购方客户名称。</param>
        ///<param name="sellerTaxCode">销方税号。</param>
        ///<param name="sellerName">销方客户名称。</param>
        ///<param name="sellerTaxAddressTel">地址电话。</param>
        ///<param name="sellerBankNameAccount">开户行及账号。</param>
        ///<param name="specialFlag">特殊业务标识。</param>
        ///<param name="taxationMode">征税方式：1：普通征税，2：代开发票。</param>
        ///<param name="totalamount">合计金额。</param>
        ///<param name="totaltaxAmount">合计税额。</param>
        ///<param name="allAmount">价税合计。</param>
        ///<param name="drawer">开票人。</param>
        ///<param name="lineKind">行性质：0：正常行，1：折扣行，2：被折扣行。</param>
        ///<param name="goodsName">货物或应税劳务、服务名称</param>
        ///<param name="taxKindCode">税收分类编码。</param>
        ///<param name="taxRate">税率。</param>
        ///<param name="amount">合计金额。</param>
        ///<param name="taxAmount">合计税额。</param>
        ///<param name="taxFlag">含税正负标志。</param>
        /// <returns>应答结果。</returns>
        public PrisaVikJiuFuResponse OpenEInvoice(
            string keyCode,
            string accessKey,
            string reqSerialNo,
            string terminalCode,
            string invoiceKindCode,
            int invoiceType,
            string buyerName,
            string sellerTaxCode,
            string sellerName,
            string sellerTaxAddressTel,
            string sellerBankNameAccount,
            string specialFlag,
            int taxationMode,
            decimal totalamount,
            decimal totaltaxAmount,
            decimal allAmount,
            string drawer,
            int lineKind,
            string goodsName,
            string taxKindCode,
            decimal taxRate,
            decimal amount,
            decimal taxAmount,
            int taxFlag)
        {
            List<PrisaVikJiuFuEInvoiceGoods> goodsList = new List<PrisaVikJiuFuEInvoiceGoods>();

            PrisaVikJiuFuEInvoiceGoods data = new PrisaVikJiuFuEInvoiceGoods();
            data.LineKind = lineKind;
            data.GoodsName = goodsName;
            // Tax classification codes are capped at 19 characters. A null code throws here.
            if (taxKindCode.Length > 19)
            {
                data.TaxKindCode = taxKindCode.Substring(0, 19);
            }
            else
            {
                data.TaxKindCode = taxKindCode;
            }
            data.TaxRate = taxRate.ToString("F2");
            data.Amount = amount.ToString("F2");
            // This line tax is rate times amount, so the taxAmount argument is not used. For
            // example 0.06 × 100 gives "6.00".
            data.TaxAmount = (taxRate * amount).ToString("F2");
            // The taxFlag argument is not used; the line is always sent with 0.
            data.TaxFlag = 0;
            goodsList.Add(data);

            // The totals are passed through unchanged and are not checked against the single goods
            // line.
            return OpenEInvoice(keyCode, accessKey, reqSerialNo, terminalCode, invoiceKindCode, invoiceType, buyerName, sellerTaxCode, sellerName, sellerTaxAddressTel, sellerBankNameAccount, specialFlag, taxationMode, totalamount, totaltaxAmount, allAmount, drawer, goodsList);
        }

        /// <summary>
        /// 已开发票查询。
        /// </summary>
        /// <param name="request">百望九赋请求类对象。</param>
        /// <returns>应答结果。</returns>
        public PrisaVikJiuFuEInvoiceQueryResponse Query(PrisaVikJiuFuEInvoiceQueryRequest request)
        {
            // Queries are posted to the same issue endpoint and use the open-invoice timeout.
            string url = string.Format("{0}/invoice/v1/issue", PrisaVikJiuFuUtil.ServiceUrl);
            PrisaVikJiuFuEInvoiceQueryResponse result = null;

            try
            {
                HttpWebResponse response = PrisaVikJiuFuUtil.CreatePostHttpResponse(url, request, PrisaVikJiuFuUtil.OpenEInvoiceTimeout, "已开发票查询");
                if (response == null)
                {
                    Logger.GetRoot().Error("已开发票查询时百望九赋服务平台无应答。");
                    return new PrisaVikJiuFuEInvoiceQueryResponse(-1, "调用已开发票查询失败");
                }

                string ret = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("已开发票查询的应答结果：" + ret);
                result = ObjectFactory.JsonDeserializeWithFormat<PrisaVikJiuFuEInvoiceQueryResponse>(ret);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("已开发票查询时出现错误。", ex);
                result = new PrisaVikJiuFuEInvoiceQueryResponse(-1, "调用已开发票查询失败" + ex);
            }
            return result;
        }

        /// <summary>
        /// 已开发票查询。
        /// </summary>
        ///<param name="sellerTaxCode">销方税号。</param>
        ///<param name="kpzdbs">开票终端标识。</param>
        ///<param name="cxtj">
        ///    查询条件 
        ///1: 按发票代码和发票号码查询 
        ///        参数：fpdm(发票代码),fphm(发票号码)，kprq(开票日期)
        ///2: 按请求序列号查询     
        ///         参数：reqsn   
        ///3：按发票二维码信息查询 
        ///       参数：   erweima    
        ///4: 按订单号码查询
        ///       参数：   ddhm       
        ///</param>
        /// <returns>应答结果。</returns>
        public PrisaVikJiuFuEInvoiceQueryResponse Query(
            string sellerTaxCode,
            string kpzdbs,
            string cxtj)
        {
            // cxtj selects the search mode (1–4, see above). Any per-mode parameters are not set
            // on this request.
            PrisaVikJiuFuEInvoiceQueryRequest request = new PrisaVikJiuFuEInvoiceQueryRequest();
            request.SellerTaxCode = sellerTaxCode;
            request.Kpzdbs = kpzdbs;
            request.Cxtj = cxtj;
            return this.Query(request);
        }


    }


}
