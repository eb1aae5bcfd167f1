/*
 * Static helpers for an electronic-invoice service. They read the service URL and per-operation
 * timeouts from Config, turn the program's invoice and goods models into request objects, post
 * requests as JSON, and copy a successful open response back into the invoice model.
 * ConvertToEInvoiceOpenRequest builds the outbound request with ConvertToEInvoiceGoodsList,
 * ConvertToEInvoiceGoods and CreateReqSerialNo, and GetEInvoiceOpenResponse handles the reply.
 * Shared static state is the cached app list, filled through the AppListCacheUpdated event, and
 * ResultCheckFlag, which PositiveAndNegativeCheck overwrites on every call.
 */
using tordenia.os.Park.Invoice;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    public class PrisaVikJiuFuUtil
    {
        /// <summary>
        /// Shared process-wide; the getter hands out this same instance, so event handlers and
        /// callers fill and read one dictionary.
        /// </summary>
        private static Dictionary<string, AppUserInfo> _appList = new Dictionary<string, tordenia.os.Util.AppUserInfo>();

        //发票金额验证结果标识
        public static bool ResultCheckFlag = false;

        /// <summary>
        /// 应用列表更新时发生
        /// </summary>
        public static event EventHandler<AppListCacheUpdateEventArgs> AppListCacheUpdated;

        /// <summary>
        /// The getter fills the cache lazily. When the dictionary is empty and a handler is
        /// subscribed, it raises AppListCacheUpdated with the current dictionary so the handler can
        /// add entries in place, then returns that dictionary. With no subscriber, an empty
        /// dictionary is returned.
        /// </summary>
        public static Dictionary<string, AppUserInfo> AppList
        {
            get
            {
                if (_appList.Count == 0 && AppListCacheUpdated != null)
                {
                    AppListCacheUpdated(null, new AppListCacheUpdateEventArgs(_appList));
                }

                return _appList;
            }
            set
            {
                // Assigning null clears the current dictionary instead of storing null. The getter
                // therefore never returns null, and the next read raises the event again if a
                // handler is subscribed.
                if (value == null)
                {
                    _appList.Clear();
                }
                else
                {
                    _appList = value;
                }
            }
        }

        /// <summary>
        /// Uses the prisavikjiufu.server.url setting when it is non-empty, and the built-in default
        /// address otherwise.
        /// </summary>
        public static string ServiceUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("prisavikjiufu.server.url")))
                    return Config.Get("prisavikjiufu.server.url");

                return "http://invoice-gateway.example/bwkp/api";
            }
        }
        

        /// <summary>
        /// AccessToken超时时间(毫秒)
        /// </summary>
        public static int AccessTokenTimeout
        {
            // The setting is in seconds and is returned in milliseconds. An empty or unparsable
            // value falls back to 10 s, which gives 10000. Example: a setting of "15" yields
            // 15000. The other timeout properties below follow the same pattern with their own
            // defaults.
            get
            {
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("PrisaVikJiuFu.einvoice.AccessToken.timeout")))
                    {
                        timeout = int.Parse(Config.Get("PrisaVikJiuFu.einvoice.AccessToken.timeout"));
                    }
                }
                catch (Exception) { }

                return timeout * 1000;
            }
        }

        /// <summary>
        /// 纳税人电子发票开具超时时间(毫秒)
        /// </summary>
        public static int OpenEInvoiceTimeout
        {
            get
            {
                int timeout = 20;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("PrisaVikJiuFu.einvoice.open.timeout")))
                    {
                        timeout = int.Parse(Config.Get("PrisaVikJiuFu.einvoice.open.timeout"));
                    }
                }
                catch (Exception) { }

                return timeout * 1000;
            }
        }

        /// <summary>
        /// 纳税人电子发票查询超时时间(毫秒)
        /// </summary>
        public static int QueryEInvoiceTimeout
        {
            get
            {
                // Defaults to 120 s, so 120000 ms is returned when the setting is unset or
                // invalid.
                int timeout = 120;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("PrisaVikJiuFu.einvoice.query.timeout")))
                    {
                        timeout = int.Parse(Config.Get("PrisaVikJiuFu.einvoice.query.timeout"));
                    }
                }
                catch (Exception) { }

                return timeout * 1000;
            }
        }

        /// <summary>
        /// 纳税人电子发票文件下载超时时间(毫秒)
        /// </summary>
        public static int GetEInvoiceFileTimeout
        {
            get
            {
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("PrisaVikJiuFu.einvoice.getFile.timeout")))
                    {
                        timeout = int.Parse(Config.Get("PrisaVikJiuFu.einvoice.getFile.timeout"));
                    }
                }
                catch (Exception) { }

                return timeout * 1000;
            }
        }

        /// <summary>
        /// 纳税人电子发票推送邮箱超时时间(毫秒)
        /// </summary>
        public static int PushEmailTimeout
        {
            get
            {
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("PrisaVikJiuFu.einvoice.pushEmail.timeout")))
                    {
                        timeout = int.Parse(Config.Get("PrisaVikJiuFu.einvoice.pushEmail.timeout"));
                    }
                }
                catch (Exception) { }

                return timeout * 1000;
            }
        }

        /// <summary>
        /// Serializes the request with ObjectFactory.JsonSerializeWithFormat and logs msg, the URL
        /// and the body at Info level. It then posts the body as application/json. The timeout is
        /// in milliseconds, matching the properties above.
        /// </summary>
        public static System.Net.HttpWebResponse CreatePostHttpResponse(string posturl, PrisaVikJiuFuRequest request, int timeout = 10000, string msg = "")
        {
            string postData = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("{0}：{1}\r\n{2}", msg, posturl, postData));
            return HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, "application/json", null, null, null, null);
        }

        /// <summary>
        /// 转换为EInvoiceGoods集合
        /// </summary>
        /// <param name="goodsList">商品List</param>
        /// <returns></returns>
        public static List<PrisaVikJiuFuEInvoiceGoods> ConvertToEInvoiceGoodsList(List<EInvoiceGoodsModel> goodsList)
        {
            // Null or empty input yields null rather than an empty list;
            // ConvertToEInvoiceOpenRequest checks for null before summing.
            if (goodsList == null || goodsList.Count == 0)
            {
                return null;
            }

            List<PrisaVikJiuFuEInvoiceGoods> list = new List<PrisaVikJiuFuEInvoiceGoods>();
            foreach (EInvoiceGoodsModel goods in goodsList)
            {
                list.Add(ConvertToEInvoiceGoods(goods));
            }

            return list;
        }

        /// <summary>
        /// Matches an optional sign (plus, space or minus) followed by an integer with no leading
        /// zeros, optionally with exactly two decimals. Example: "12.50" and "-0.05" match, while
        /// "012", "1.5" and "1.505" do not. Zero and negative values also match.
        /// </summary>
        public static bool IsMoreThanZeroDecimal(string data)
        {
            string pattern = @"^([\+ \-]?(([1-9]\d*)|(0)))([.]\d{2})?$";
            return Regex.IsMatch(data, pattern);
        }

        /// <summary>
        /// 转换申请流水号为不超过20位的格式
        /// </summary>
        /// <param name="reqSerialNo">订单表中申请流水号</param>
        /// <returns></returns>
        public static string CreateReqSerialNo(string reqSerialNo)
        {
            // For a comma-separated list, letters a–z of either case are stripped and each part is
            // added as an int. A part that int.TryParse rejects contributes only its last six
            // characters, parsed by Convert.ToInt32. Example: "A100,B200" becomes "100,200" and
            // sums to "300". The result is capped at 20 characters.
            if (reqSerialNo.Contains(","))
            {
                int sum = 0;
                reqSerialNo = System.Text.RegularExpressions.Regex.Replace(reqSerialNo, "[a-z]", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                string[] arrReqSerialNo = reqSerialNo.Split(',');

                foreach (var item in arrReqSerialNo)
                {
                    int tempNo = 0;
                    if (int.TryParse(item, out tempNo))
                    {
                        sum = sum + tempNo;
                    }
                    else
                    {
                        sum = sum + Convert.ToInt32(item.Substring(item.Length - 6, 6));
                    }
                }

                string str = Convert.ToString(sum);
                return (str.Length > 20) ? str.Substring(str.Length - 20, 20) : str;
            }
            else
            {
                // A single serial number is returned unchanged, or as its last 20 characters if it
                // is longer; a 24-character value keeps characters 5 to 24.
                return (reqSerialNo.Length > 20) ? reqSerialNo.Substring(reqSerialNo.Length - 20, 20) : reqSerialNo;
            }
        }

        //正负票1RMB差额验证
        public static bool PositiveAndNegativeCheck(decimal taxRate, decimal amount, decimal taxAmount, int checkFlag)
        {
            decimal minusValue;

            // Mode 0 and mode 1 both compare taxAmount with taxRate *
            // amount. Returns true when the difference is outside [0.01, 0.02]. Any other mode
            // returns false.
            if (checkFlag == 0)
            {
                // Example: taxRate 0.06, amount 100 and taxAmount 6.01 give a difference of 0.01,
                // which is inside the range, so the method returns false. A taxAmount of 6.00
                // gives 0 and returns true. Each return also stores its value in ResultCheckFlag.
                minusValue = taxRate * amount;
                if ((taxAmount - minusValue) <0.01m || (taxAmount - minusValue)>0.02m)
                {
                    return ResultCheckFlag = true;
                }
            }

            if (checkFlag == 1)
            {
                minusValue = taxRate * amount;
                if ((taxAmount - minusValue) < 0.01m || (taxAmount - minusValue) > 0.02m)
                {
                    return ResultCheckFlag = true;
                }
            }
            return ResultCheckFlag = false;
        }
        /// <summary>
        /// 转换为EInvoiceGoods
        /// </summary>
        /// <param name="goods">EInvoiceGoodsModel</param>
        /// <returns></returns>
        public static PrisaVikJiuFuEInvoiceGoods ConvertToEInvoiceGoods(EInvoiceGoodsModel goods)
        {
            // A null goods model maps to null. LineKind 0, TaxFlag 1, Qty "1" and SaleUnit "次" are
            // fixed on every line.
            if (goods == null)
            {
                return null;
            }
            PrisaVikJiuFuEInvoiceGoods eInvoiceGoods = new PrisaVikJiuFuEInvoiceGoods();
            eInvoiceGoods.LineKind = 0;
            eInvoiceGoods.GoodsName = goods.Name;
            eInvoiceGoods.TaxKindCode = goods.Code;
            eInvoiceGoods.TaxFlag = 1;
            eInvoiceGoods.Qty = "1";
            // Amount is divided by (1 + TaxRate) and formatted to two decimals, and Price reuses
            // that string since Qty is 1. Example: Amount 106 with TaxRate 0.06 gives 106 / 1.06 =
            // "100.00". TaxAmount is copied from the model, not recomputed.
            eInvoiceGoods.Amount = (goods.Amount / (goods.TaxRate + 1)).ToString("F2");
            eInvoiceGoods.TaxRate = goods.TaxRate.ToString("F2");
            eInvoiceGoods.TaxAmount = goods.TaxAmount.ToString("F2");
            eInvoiceGoods.Price = eInvoiceGoods.Amount;
            eInvoiceGoods.SaleUnit = "次";
            return eInvoiceGoods;
        }

        /// <summary>
        /// 电子发票开具-请求
        /// </summary>
        /// <param name="einvoice">电子发票信息</param>
        /// <returns></returns>
        public static PrisaVikJiuFuEInvoiceOpenRequest ConvertToEInvoiceOpenRequest(EInvoiceModel einvoice)
        {
            // Returns null for a null invoice. The goods are converted first so that the request's
            // Amount and TaxAmount can be the sums of the per-line two-decimal strings; for
            // example, "100.00" plus "50.00" gives "150.00". TotalAmount comes straight from
            // einvoice.Amount and is not reconciled with those sums here.
            if (einvoice == null)
            {
                return null;
            }

            PrisaVikJiuFuEInvoiceOpenRequest request = new PrisaVikJiuFuEInvoiceOpenRequest();
            request.GoodsList = ConvertToEInvoiceGoodsList(einvoice.GoodsList);

            decimal totalGoodsAmount = 0;
            decimal totalGoodsTaxAmount = 0;
            if (request.GoodsList != null && request.GoodsList.Count > 0)
            {
                foreach (PrisaVikJiuFuEInvoiceGoods item in request.GoodsList)
                {
                    totalGoodsAmount = totalGoodsAmount + Convert.ToDecimal(item.Amount);
                }
            }
            if (request.GoodsList != null && request.GoodsList.Count > 0)
            {
                foreach (PrisaVikJiuFuEInvoiceGoods item in request.GoodsList)
                {
                    totalGoodsTaxAmount = totalGoodsTaxAmount + Convert.ToDecimal(item.TaxAmount);
                }
            }
            request.InvoiceKindCode = "026";
            // OrderNos must be non-null, because CreateReqSerialNo calls Contains on it. Any
            // commas left in the returned serial are removed.
            request.ReqSerialNo = CreateReqSerialNo(einvoice.OrderNos).Replace(",", "");
            request.SellerTaxCode = einvoice.Xfnsrsbh;
            request.SellerName = einvoice.Xfmc;
            request.SellerTaxAddressTel = einvoice.SoldAddress;
            request.SellerBankNameAccount = einvoice.SoldBankAccount;
            request.BuyerName = einvoice.Gfmc;
            request.TotalAmount = einvoice.Amount.ToString("F2");
            request.Amount = totalGoodsAmount.ToString("F2");
            request.TaxAmount = totalGoodsTaxAmount.ToString("F2");
            request.InvoiceType = 0;
            request.TerminalCode = einvoice.TerminalCode;
            request.TaxationMode = 0;
            request.SellerContact= "销货方联系";
            request.SpecialFlag = "00";
            request.Drawer = einvoice.Kpr;


            // Optional parties are set only when non-empty, so an empty string leaves the request
            // property at its default instead of sending "".
            if (!string.IsNullOrEmpty(einvoice.Fhr))
            {
                request.Checker = einvoice.Fhr;
            }

            if (!string.IsNullOrEmpty(einvoice.Skr))
            {
                request.Payee = einvoice.Skr;
            }

            if (!string.IsNullOrEmpty(einvoice.Gfnsrsbh))
            {
                request.BuyerTaxCode = einvoice.Gfnsrsbh;
            }

            if (!string.IsNullOrEmpty(einvoice.Email))
            {
                request.BuyerEmail = einvoice.Email;
            }

            return request;
        }

        /// <summary>
        /// Copies results into einvoice only when the response is a
        /// PrisaVikJiuFuEInvoiceOpenResponse with Code 0 and einvoice is non-null; otherwise it
        /// returns without changes. Data is read without a null check.
        /// </summary>
        public static void GetEInvoiceOpenResponse(PrisaVikJiuFuResponse prisaVikJiuFuResponse, EInvoiceModel einvoice)
        {
            PrisaVikJiuFuEInvoiceOpenResponse openResponse = prisaVikJiuFuResponse as PrisaVikJiuFuEInvoiceOpenResponse;
            if (openResponse == null || openResponse.Code != 0 || einvoice == null)
            {
                return;
            }
            einvoice.Xfnsrsbh = openResponse.Data.SellerTaxCode;
            einvoice.OtherEInvoiceID = openResponse.Data.ReqSerialNo;
            einvoice.EInvoiceType = openResponse.Data.InvoiceKindCode;
            einvoice.EInvoiceCode = openResponse.Data.InvoiceCode;
            einvoice.EInvoiceNumber = openResponse.Data.InvoiceNo;           
            // InvoiceDate is read as 14 compact digits: positions 0–3, 4–5, 6–7, 8–9, 10–11 and
            // 12–13 are joined into "yyyy-MM-dd HH:mm:ss", which Convert.ToDateTime then parses
            // under the current culture. A shorter string makes Substring throw
            // ArgumentOutOfRangeException.
            string dateStr = openResponse.Data.InvoiceDate.Substring(0, 4) + "-" + openResponse.Data.InvoiceDate.Substring(4, 2) + "-" + openResponse.Data.InvoiceDate.Substring(6, 2) + " " + openResponse.Data.InvoiceDate.Substring(8, 2) + ":" + openResponse.Data.InvoiceDate.Substring(10, 2) + ":" + openResponse.Data.InvoiceDate.Substring(12, 2);
            einvoice.UpdateTime= Convert.ToDateTime(dateStr);
            einvoice.TotalAmout= openResponse.Data.TotalAmount;
        }
    }
    /// <summary>
    /// Carries the live cache dictionary to AppListCacheUpdated handlers. The setter is private, so
    /// handlers change the dictionary's contents rather than replace it.
    /// </summary>
    public class AppListCacheUpdateEventArgs : EventArgs
    {
        private Dictionary<string, tordenia.os.Util.AppUserInfo> appList;

        public Dictionary<string, tordenia.os.Util.AppUserInfo> AppList
        {
            get { return this.appList; }
            private set { this.appList = value; }
        }

        public AppListCacheUpdateEventArgs(Dictionary<string, tordenia.os.Util.AppUserInfo> appList)
        {
            this.AppList = appList;
        }
    }
}
