/*
 * Static helpers for the UMS e-invoice Restful API. They hold shared app settings and read the
 * service URL and per-operation timeouts from config. They turn the program's generic invoice and
 * goods models into a UMS open request and copy UMS open and query responses back onto an
 * EInvoiceModel. They also build and check request signatures from sorted key=value pairs. No
 * method here calls another stage, so the caller chains conversion, signing, posting through
 * CreatePostHttpResponse and response mapping itself.
 */
using tordenia.os.Park.Area;
using tordenia.os.Park.Invoice;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace tordenia.os.CATone.Invoice.Ums
{
    public class UmsEInvoiceUtil
    {
        /// <summary>
        /// appid集合相关的请求信息
        /// </summary>
        public static Dictionary<string, AppUserInfo> AppList
        {
            get
            {
                return _appList;
            }
            set
            {
                // Assigning null empties the current dictionary in place instead of storing null,
                // so AppList never returns null. Any other value replaces the shared reference,
                // and code holding the old dictionary keeps seeing that one.
                if (null == value)
                    _appList.Clear();
                else
                    _appList = value;
            }
        }
        /// <summary>
        /// Static, so every caller in the process reads and writes this same map.
        /// </summary>
        private static Dictionary<string, AppUserInfo> _appList = new Dictionary<string, AppUserInfo>();

        /// <summary>
        /// 调用银联电子发票Restful API的服务器地址
        /// </summary>
        public static string ServiceUrl
        {
            get
            {
                // The setting is read on every access, so a config change applies at the next
                // call. A missing or empty value falls back to the built-in test-environment
                // address.
                if (!string.IsNullOrEmpty(Config.Get("ums.einvoice.url")))
                {
                    return Config.Get("ums.einvoice.url");
                }
                else
                {
                    return "https://mobl-test.chinaums.com/fapiao-api-test/";   //测试环境
                }
            }
        }

        /// <summary>
        /// 开具电子发票的接口调用超时时间，单位：毫秒
        /// </summary>
        public static int OpenEInvoiceTimeout
        {
            get
            {
                // Config values are in seconds and the getter returns milliseconds. A setting of
                // "30" yields 30000. A missing, empty or unparsable value keeps the 20-second
                // default, because the parse exception is swallowed, and yields 20000.
                int timeout = 20;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.einvoice.open.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.einvoice.open.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                return timeout * 1000;
            }
        }

        /// <summary>
        /// 查询电子发票的接口调用超时时间，单位：毫秒
        /// </summary>
        public static int QueryEInvoiceTimeout
        {
            get
            {
                // Same seconds-to-milliseconds rule with a 5-second default, so an absent or
                // invalid setting gives 5000.
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.einvoice.query.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.einvoice.query.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                return timeout * 1000;
            }
        }

        /// <summary>
        /// 下载电子发票文件的接口调用超时时间，单位：毫秒
        /// </summary>
        public static int GetEInvoiceFileTimeout
        {
            get
            {
                // Same rule with a 10-second default, giving 10000 when the setting is absent or
                // invalid.
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.einvoice.getFile.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.einvoice.getFile.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                return timeout * 1000;
            }
        }


        /// <summary>
        /// 发送Post请求
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="postData"></param>
        /// <param name="timeout">超时时间，单位毫秒</param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
        {
            // Only forwards to HttpHelper. The timeout is in milliseconds and defaults to 10000
            // when the caller passes none, not to any of the config-driven timeouts above.
            return HttpHelper.CreatePostHttpResponseJson(posturl, postData, timeout);
        }

        /// <summary>
        /// 把通用商品明细列表对象转换为银联电子发票接口中使用的明细列表对象
        /// </summary>
        /// <param name="goodsList"></param>
        /// <returns></returns>
        public static List<UmsEInvoiceGoods> ConvertToEInvoiceGoodsList(List<EInvoiceGoodsModel> goodsList)
        {
            // Null and empty input both return null rather than an empty list, so the request's
            // GoodsList ends up null in either case.
            if ((null == goodsList) || (goodsList.Count == 0))
            {
                return null;
            }

            List<UmsEInvoiceGoods> retGoodsList = new List<UmsEInvoiceGoods>();

            int index = 0;
            foreach (var goods in goodsList)
            {
                // Incremented before use, so item indexes start at 1. A null entry still uses up
                // an index and adds a null element, because ConvertToEInvoiceGoods returns null
                // for it.
                ++index;
                retGoodsList.Add(ConvertToEInvoiceGoods(index, goods));
            }
            return retGoodsList;
        }

        /// <summary>
        /// 把通用商品明细对象转换为银联电子发票接口中使用的明细对象
        /// </summary>
        /// <param name="goods"></param>
        /// <returns></returns>
        public static UmsEInvoiceGoods ConvertToEInvoiceGoods(int index, EInvoiceGoodsModel goods)
        {
            if (null == goods)
            {
                return null;
            }

            UmsEInvoiceGoods eiGoods = new UmsEInvoiceGoods();
            eiGoods.Index = index.ToString();  //序号
            // Attribute, FreeTaxType and PreferPolicyFlag are fixed values and are not taken from
            // the model.
            eiGoods.Attribute = "0";
            eiGoods.GoodsName = goods.Name;
            eiGoods.GoodsCode = goods.Code;
            // The rate is scaled by 100 and truncated toward zero, so a rate of 0.06 is sent as
            // "6".
            eiGoods.TaxRate = ((int)(goods.TaxRate * 100)).ToString();
            eiGoods.Amount = goods.Amount.ToString();
            // Models longer than six characters are masked as "***" plus their last six, so
            // "ABCDEFGH" becomes "***CDEFGH". Shorter, null or empty models leave Model unset.
            if(!string.IsNullOrEmpty(goods.Model) && goods.Model.Length > 6)
            {
                eiGoods.Model = "***" + goods.Model.Substring(goods.Model.Length - 6);
            }
            eiGoods.FreeTaxType = "";
            eiGoods.PreferPolicyFlag = "0";
            return eiGoods;
        }

        /// <summary>
        /// 把通用开票请求对象转换为银联电子发票的请求对象
        /// </summary>
        /// <param name="areaParams"></param>
        /// <param name="einvoice"></param>
        /// <returns></returns>
        public static UmsEInvoiceOpenRequest ConvertToEInvoiceOpenRequest(AreaParamsModel areaParams, EInvoiceModel einvoice)
        {
            // Returns null when the invoice, the area parameters or their EInvoiceAccount is
            // missing. The account supplies the message source, account, terminal code and notify
            // URL.
            if ((null == einvoice) || (null == areaParams) || (null == areaParams.EInvoiceAccount))
                return null;

            // The request time is the current local time; the invoice's own number and CreateTime
            // are passed separately.
            UmsEInvoiceOpenRequest request = new UmsEInvoiceOpenRequest(
                areaParams.EInvoiceAccount.MsgSrc, DateTime.Now,
                areaParams.EInvoiceAccount.Account, //银企账户，也就是银联提供的机构账户
                areaParams.EInvoiceAccount.TerminalCode,    //终端号，咱们系统传的是本系统的账号，用于统计调用电子发票接口的情况
                einvoice.EInvoiceNo,    //机构方流水号，这里传的是咱们系统电子发票表的流水号，使用此流水号防止客户端把电子发票接口调用多次（防止重复开具多张发票）
                einvoice.CreateTime
                );

            request.Gfmc = einvoice.Gfmc;
            request.Gfnsrsbh = einvoice.Gfnsrsbh;
            request.Gfdzdh = einvoice.Gfdzdh;
            request.Phone = einvoice.Phone;
            //购方开户银行类似于：中国建设银行走马塘支行
            //购方银行账户为该银行的账号，两者以空格或逗号分隔
            if(!string.IsNullOrEmpty(einvoice.Gfyhmczh)
                && (string.IsNullOrEmpty(einvoice.Gfyhmc) || string.IsNullOrEmpty(einvoice.Gfyhzh)))
            {
                // Splits at spaces or commas, ignoring empty parts; the bank name takes the first
                // part and text after the second part is lost.
                string[] tmp = einvoice.Gfyhmczh.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                // With "BankName,12345" both parts are filled; with only "BankName" the account
                // becomes an empty string.
                request.Gfyhmczh = tmp.Length > 0 ? tmp[0] : "";
                request.BuyerAccount = tmp.Length > 1 ? tmp[1] : "";
            }
            else
            {
                // Taken when the combined field is empty or both separate fields are present. The
                // separate name and account are then copied as they are, even when they are null.
                request.Gfyhmczh = einvoice.Gfyhmc;
                request.BuyerAccount = einvoice.Gfyhzh;
            }
            // Scales the amount by 100 and truncates it to long, so 12.5 is sent as "1250".
            request.Amount = ((long)(einvoice.Amount * 100)).ToString();
            request.GoodsList = ConvertToEInvoiceGoodsList(einvoice.GoodsList);
            request.Email = einvoice.Email;
            request.NotifyUrl = areaParams.EInvoiceAccount.NotifyUrl;
            request.Remark = einvoice.Remark;
            request.Payee = einvoice.Skr;
            request.Checker = einvoice.Fhr;
            request.Drawer = einvoice.Kpr;
            // NotFaceRemark is always sent empty.
            request.NotFaceRemark = "";

            // Side effect: the caller's EInvoiceModel takes the invoice type set by the request
            // object, so the stored model matches what is sent.
            einvoice.EInvoiceType = request.EInvoiceType;

            return request;
        }

        /// <summary>
        /// 把银联电子发票响应对象转换为通用电子发票响应对象
        /// </summary>
        /// <param name="umsResponse"></param>
        /// <param name="einvoice"></param>
        public static void GetEInvoiceOpenResponse(UmsEInvoiceResponse umsResponse, EInvoiceModel einvoice)
        {
            // Nothing changes unless the response is an UmsEInvoiceOpenResponse with ErrCode
            // "SUCCESS", a non-empty Status and a non-null model. Every other case returns
            // silently, and the void return gives the caller no sign of which happened.
            UmsEInvoiceOpenResponse response = umsResponse as UmsEInvoiceOpenResponse;
            if ((null == response) || (response.ErrCode != "SUCCESS")
                 || string.IsNullOrEmpty(response.Status) || null == einvoice)
                return;

            // No default case here: any other status, PENDING included, leaves einvoice.Status as
            // it was. The seller and invoice fields below are still overwritten.
            switch (response.Status)
            {
                case "ISSUING": //2. 开票中
                    einvoice.Status = 9;
                    break;
                case "ISSUED":  //4. 已开票
                    einvoice.Status = 1;
                    break;
                case "CLOSED":  //5. 已作废
                    einvoice.Status = 10;
                    break;
                case "SPLITED": //6. 已退票
                    einvoice.Status = 11;
                    break;
            }
            // Unlike the query mapping, this one does not copy the seller name (Xfmc).
            einvoice.Xfnsrsbh = response.SellerTaxCode;
            einvoice.SoldAddress = response.SellerAddress;
            einvoice.SoldTel = response.SellerTelphone;
            einvoice.SoldBank = response.SellerBank;
            einvoice.SoldBankAccount = response.SellerAccount;
            einvoice.EInvoiceCode = response.EInvoiceCode;
            einvoice.EInvoiceNumber = response.EInvoiceNumber;
            einvoice.URL = response.PdfPreviewUrl;
            // UpdateTime takes the issue date as parsed by DateUtil.FromLong when present,
            // otherwise the current local time.
            if(!string.IsNullOrEmpty(response.IssueDate))
            {
                einvoice.UpdateTime = DateUtil.FromLong(response.IssueDate);
            }
            else
            {
                einvoice.UpdateTime = System.DateTime.Now;
            }

        }

        /// <summary>
        /// 把银联电子发票响应对象转换为通用电子发票响应对象
        /// </summary>
        /// <param name="umsResponse"></param>
        /// <param name="einvoice"></param>
        public static void GetEInvoiceQueryResponse(UmsEInvoiceResponse umsResponse, EInvoiceModel einvoice)
        {
            // Same guard as the open mapping: the wrong response type, a non-SUCCESS code, an
            // empty status or a null model leave the model untouched.
            UmsEInvoiceQueryResponse response = umsResponse as UmsEInvoiceQueryResponse;
            if ((null == response) || (response.ErrCode != "SUCCESS")
                 || string.IsNullOrEmpty(response.Status) || null == einvoice)
                return;

            // Differs from the open mapping in two ways: PENDING also maps to 9, and the default
            // case sends any unrecognized status to 10, the same value as CLOSED.
            switch (response.Status)
            {
                case "PENDING": //1. 进入开票队列
                case "ISSUING": //2. 开票中
                    einvoice.Status = 9;
                    break;
                case "ISSUED":  //4. 已开票
                    einvoice.Status = 1;
                    break;
                case "CLOSED":  //5. 已作废
                    einvoice.Status = 10;
                    break;
                case "SPLITED": //6. 已退票
                    einvoice.Status = 11;
                    break;
                default:
                    einvoice.Status = 10;
                    break;
            }
            einvoice.Xfmc = response.SellerName;
            einvoice.Xfnsrsbh = response.SellerTaxCode;
            einvoice.SoldAddress = response.SellerAddress;
            einvoice.SoldTel = response.SellerTelphone;
            einvoice.SoldBank = response.SellerBank;
            einvoice.SoldBankAccount = response.SellerAccount;
            einvoice.EInvoiceCode = response.EInvoiceCode;
            einvoice.EInvoiceNumber = response.EInvoiceNumber;
            einvoice.URL = response.PdfPreviewUrl;
            if (!string.IsNullOrEmpty(response.IssueDate))
            {
                einvoice.UpdateTime = DateUtil.FromLong(response.IssueDate);
            }
            else
            {
                einvoice.UpdateTime = System.DateTime.Now;
            }
        }

        /// <summary>
        /// 生成签名串
        /// </summary>
        /// <param name="msgKey"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GenerateSign(string msgKey, UmsEInvoiceRequest request)
        {
            // Serializes the request with Json.NET, so the keys are the serialized property names.
            // A pair is kept unless its key is "sign" or its value's text is empty.
            JObject jsonRequest = JObject.FromObject(request);

            StringBuilder sb = new StringBuilder();

            Dictionary<string, string> mapTemp = new Dictionary<string, string>();
            foreach(var kv in jsonRequest)
            {
                if("sign".Equals(kv.Key) || null == kv.Value || kv.Value.ToString()=="")
                    continue;
                mapTemp.Add(kv.Key, kv.Value.ToString());
            }

            string[] keys = mapTemp.Keys.ToArray();
            // The ordinal sort compares character codes, so uppercase keys come before lowercase
            // ones; "Z" sorts ahead of "a".
            Array.Sort(keys, string.CompareOrdinal);

            foreach(string key in keys)
            {
                // The value is read back from the JObject and equals the one kept in mapTemp.
                // Nested values such as the goods list contribute the JSON text that
                // JToken.ToString produces.
                string val = jsonRequest[key].ToString();

                if(sb.Length == 0)
                {
                    sb.Append(key + "=" + val);
                }
                else
                {
                    sb.Append("&" + key + "=" + val);
                }
            }

            // Example: fields b="2", a="1", c="" and sign="x" give "a=1&b=2". The overload below
            // hashes that string with msgKey appended.
            return GenerateSign(msgKey, sb.ToString());
        }

        public static string GenerateSign(string key, string data)
        {
            // The key goes directly after the data, with no separator.
            return GenerateSign(data + key);
        }

        public static string GenerateSign(string signText)
        {
            // The digest text is upper-cased, so only an upper-case signature can match it.
            return SecurityUtil.GetSha2(signText, Encoding.UTF8, false).ToUpper();
        }

        public static bool ValidateSign(string signText, string sign)
        {
            string currSign = GenerateSign(signText);
            // String == is an ordinal, case-sensitive comparison, so a lower-case rendering of the
            // same digest fails.
            return currSign == sign;
        }

        public static bool ValidateSign(string msgKey, UmsEInvoiceRequest request, string sign)
        {
            // Rebuilds the signature from the request's current non-empty, non-sign fields, so any
            // field changed after signing makes validation fail.
            string currSign = GenerateSign(msgKey, request);
            return currSign == sign;
        }
    }
}
