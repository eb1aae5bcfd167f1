/*
 * Reads invoicing-service settings from Config with built-in fallbacks, and maps an internal
 * invoice model and its goods lines into the open-invoice request shape. It also posts requests as
 * JSON and copies the reply back onto the invoice model. A caller can build a request with
 * ConvertToEInvoiceOpenRequest, send it through CreatePostHttpResponse with OpenEInvoiceTimeout,
 * and pass the parsed reply to GetEInvoiceOpenResponse, which uses GetTime for the issue date.
 * Every member is static, and the only shared state is the public static ResultCheckFlag field.
 */
using System.Collections.Generic;
using System.Net;
using tordenia.os.Util;
using System;
using tordenia.os.Park.Invoice;

namespace tordenia.os.CATone.Invoice.NuoNuo
{
    public class NuoNuoUtil
    {
        /// <summary>
        /// 诺诺开具电子发票服务URL
        /// </summary>
        public static string OpenEinvoiceServiceUrl
        {
            // Config is read on each access, and a null or empty value falls back to the built-in
            // URL; Deptid and QueryServiceUrl follow the same pattern.
            get { return string.IsNullOrEmpty(Config.Get("nuonuo.openeinvoice.server.url")) ? "http://nnfpbox.nuonuocs.cn/shop/buyer/allow/cxfKp/cxfServerKpOrderSync.action" : Config.Get("nuonuo.openeinvoice.server.url"); }
        }
        /// <summary>
        /// 诺诺开具电子发票门店ID
        /// </summary>
        public static string Deptid
        {
            get { return string.IsNullOrEmpty(Config.Get("nuonuo.deptid")) ? "YOUR_NUONUO_DEPT_ID_A" : Config.Get("nuonuo.deptid"); }
        }
        /// <summary>
        /// 诺诺查询电子发票服务URL
        /// </summary>
        public static string QueryServiceUrl
        {
            get { return string.IsNullOrEmpty(Config.Get("nuonuo.query.server.url")) ? "http://nnfpbox.nuonuocs.cn/shop/buyer/allow/ecOd/queryElectricKp.action" : Config.Get("nuonuo.query.server.url"); }
        }
        /// <summary>
        /// 诺诺开具电子发票请求超时（20）
        /// </summary>
        public static int OpenEInvoiceTimeout
        {
            // The setting is in seconds and the result is in milliseconds. A non-numeric or
            // out-of-range setting throws in int.Parse, which the empty catch absorbs, so the
            // default is kept: "30" gives 30000 and "abc" gives 20000.
            get
            {
                int sec = 20;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("nuonuo.einvoice.open.timeout")))
                    {
                        sec = int.Parse(Config.Get("nuonuo.einvoice.open.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                return sec * 1000;
            }
        }
        /// <summary>
        /// 诺诺查询电子发票请求超时（120）
        /// </summary>
        public static int QueryEInvoiceTimeout
        {
            // Uses the same scheme as OpenEInvoiceTimeout with a 120-second default, so an absent
            // setting gives 120000 ms.
            get
            {
                int sec = 120;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("nuonuo.einvoice.query.timeout")))
                    {
                        sec = int.Parse(Config.Get("nuonuo.einvoice.query.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                return sec * 1000;
            }
        }

        public static bool ResultCheckFlag = false;

        /// <summary>
        /// Serializes the request with formatting and logs the caller's label, the URL and the body
        /// at info level before posting it as application/json. The timeout is in milliseconds,
        /// 10000 by default, and the raw response is returned unread for the caller to parse.
        /// </summary>
        public static HttpWebResponse CreatePostHttpResponse(string posturl, object request, int timeout = 10000, string msg = "")
        {
            string requestString = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("{0}：{1}\r\n{2}", msg, posturl, requestString));
            return HttpHelper.CreatePostHttpResponse(posturl, requestString, timeout, "application/json", null, null, null, null);
        }

        /// <summary>
        /// Returns null rather than an empty list when the input is null or empty, which leaves the
        /// request's Detail null. Otherwise the output keeps input order, and a null entry becomes
        /// a null element.
        /// </summary>
        public static List<NuoNuoEInvoiceGoods> ConvertToEInvoiceGoodsList(List<EInvoiceGoodsModel> goodsList)
        {
            if (goodsList == null || goodsList.Count == 0)
            {
                return null;
            }
            List<NuoNuoEInvoiceGoods> resultList = new List<NuoNuoEInvoiceGoods>();
            foreach (EInvoiceGoodsModel model in goodsList)
            {
                resultList.Add(ConvertToEInvoiceGoods(model));
            }
            return resultList;
        }
        /// <summary>
        /// 返回诺诺明细
        /// </summary>
        public static NuoNuoEInvoiceGoods ConvertToEInvoiceGoods(EInvoiceGoodsModel goods)
        {
            // Amounts are tax-inclusive: Price and Taxamt both carry Amount, and TaxFreeamt is
            // Amount minus TaxAmount. For example, Amount 106 and TaxAmount 6 give Price "106.00",
            // Tax "6.00" and TaxFreeamt "100.00". Every numeric value, including TaxRate, is
            // formatted with two decimals.
            if (goods == null)
            {
                return null;
            }
            return new NuoNuoEInvoiceGoods
            {
                GoodsName = goods.Name,
                TaxRate = goods.TaxRate.ToString("F2"),
                Spbm = goods.Code,
                TaxFreeamt = (goods.Amount - goods.TaxAmount).ToString("F2")
                ,
                Tax = goods.TaxAmount.ToString("F2")//税额
                    ,
                Taxamt = goods.Amount.ToString("F2")//含税金额
                    ,
                Price = goods.Amount.ToString("F2")
            };
        }
        public static NuoNuoEInvoiceOpenRequest ConvertToEInvoiceOpenRequest(EInvoiceModel einvoice, string deptId)
        {
            // Returns null for a null invoice. Buyer, seller and clerk fields are copied one to
            // one, and OrderNo takes the internal invoice number.
            if (einvoice == null)
            {
                return null;
            }
            NuoNuoEInvoiceOpenRequest request = new NuoNuoEInvoiceOpenRequest();
            request.Identity = einvoice.Account;
            NuoNuoOpenData order = new NuoNuoOpenData();
            order.Detail = ConvertToEInvoiceGoodsList(einvoice.GoodsList);
            order.Buyername = einvoice.Gfmc;
            order.TaxNum = einvoice.Gfnsrsbh;
            order.Phone = einvoice.Phone;
            order.Address = einvoice.Gfdzdh;
            order.Account = einvoice.Gfyhmczh;
            order.OrderNo = einvoice.EInvoiceNo;
            order.SaleTaxnum = einvoice.Xfnsrsbh;
            order.Email = einvoice.Email;
            order.Clerk = einvoice.Kpr;

            // Areas 51 and 52 get fixed department ids whatever deptId is passed; any other area
            // uses the argument, so AreaID 10 with deptId "X" sends "X".
            if (einvoice.AreaID == 51)
            {
                order.Deptid = "YOUR_NUONUO_DEPT_ID_A";
            }
            else if (einvoice.AreaID == 52)
            {
                order.Deptid = "YOUR_NUONUO_DEPT_ID_B";
            }
            else
            {
                order.Deptid = deptId;
            }

            // Checker and Payee are assigned only when a value is present, so a null or empty
            // string leaves them at their defaults.
            if (!string.IsNullOrEmpty(einvoice.Fhr))
            {
                order.Checker = einvoice.Fhr;
            }
            if (!string.IsNullOrEmpty(einvoice.Skr))
            {
                order.Payee = einvoice.Skr;
            }
            request.Order = order;
            return request;
        }
        public static void GetEInvoiceOpenResponse(NuoNuoResponse nuoNuoResponse, EInvoiceModel einvoice)
        {
            // Does nothing unless the reply is non-null, its Result is exactly "success" and an
            // invoice is given. Each message in List overwrites the same invoice fields, so with
            // several messages the last one's values remain.
            if (nuoNuoResponse == null || nuoNuoResponse.Result != "success" || einvoice == null)
            {
                return;
            }
            foreach (EinvoiceMessage msg in nuoNuoResponse.List)
            {
                einvoice.OtherEInvoiceID = msg.CFpqqlsh;
                einvoice.Gfmc = msg.CBuyername;
                einvoice.Gfnsrsbh = msg.CTaxnum;
                einvoice.EInvoiceCode = msg.CFpdm;
                einvoice.EInvoiceNumber = msg.CFphm;
                einvoice.UpdateTime = GetTime(msg.CKprq);
                einvoice.URL = msg.CUrl;
            }
        }

        public static DateTime GetTime(string timeStamp)
        {
            // Keeps only the first ten digits, so a 13-digit millisecond timestamp is read as
            // seconds. Appending seven zeros turns seconds into ticks (10,000,000 per second):
            // "1500000000123" becomes "1500000000", then 15000000000000000 ticks, which is
            // 1500000000 seconds after the epoch base.
            if (timeStamp.Length > 10)
            {
                timeStamp = timeStamp.Substring(0, 10);
            }
            // The epoch base is converted through the current time zone, so the returned time is
            // the machine's local time.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }
    }
}
