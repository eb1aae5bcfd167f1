/*
 * Talks to an e-invoicing web service: it keeps a shared application dictionary, reads per-call
 * timeouts from configuration, posts authenticated JSON requests and converts between local
 * invoice models and the service's request and response types. AppList is guarded by a lock.
 * Whenever it is read while empty, it raises AppListCacheUpdated with the dictionary itself, so
 * subscribers can fill it before it is returned. CreatePostHttpResponse fills in a missing token
 * through PrisavikAccessTokenManager, logs the body with the token masked and posts it.
 * ConvertToEInvoiceOpenRequest builds the open request, calling ConvertToEInvoiceGoodsList and
 * ConvertToEInvoiceGoods for the line items, and GetEInvoiceOpenResponse copies a successful reply
 * back into the same EInvoiceModel.
 */
using System;
using System.Collections.Generic;
using System.Net;

using tordenia.os.Park.Invoice;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    public class PrisavikUtil
    {
        #region AppList属性相关变量及方法

        /// <summary>
        /// Backing delegate for the event; it is changed only through the compare-and-swap loops
        /// below, so a subscription that races another one is retried rather than overwriting it.
        /// </summary>
        private static EventHandler<AppListCacheUpdateEventArgs> _AppListCacheUpdated;
        public static event EventHandler<AppListCacheUpdateEventArgs> AppListCacheUpdated
        {
            add
            {
                EventHandler<AppListCacheUpdateEventArgs> handler = _AppListCacheUpdated;
                EventHandler<AppListCacheUpdateEventArgs> prevHandler;//前一次的事件方法
                // Lock-free add: combine onto the snapshot and publish only if the field still
                // holds that snapshot. If another thread changed it meanwhile, CompareExchange
                // returns the newer value and the loop retries with it.
                do
                {
                    prevHandler = handler;
                    EventHandler<AppListCacheUpdateEventArgs> newHandler =
                        (EventHandler<AppListCacheUpdateEventArgs>)System.Delegate.Combine(prevHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _AppListCacheUpdated, newHandler, prevHandler);
                }
                while (handler != prevHandler);
            }
            remove
            {
                EventHandler<AppListCacheUpdateEventArgs> handler = _AppListCacheUpdated;
                EventHandler<AppListCacheUpdateEventArgs> prevHandler;
                // Same retry loop as add, but removes the handler from the latest snapshot;
                // removing a handler that was never subscribed leaves the invocation list
                // unchanged.
                do
                {
                    prevHandler = handler;
                    EventHandler<AppListCacheUpdateEventArgs> newHandler =
                        (EventHandler<AppListCacheUpdateEventArgs>)System.Delegate.Remove(handler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _AppListCacheUpdated, newHandler, prevHandler);
                }
                while (handler != prevHandler);
            }
        }

        /// <summary>
        /// 白名单
        /// </summary>
        public static Dictionary<string, AppUserInfo> AppList
        {
            get
            {
                lock (_appListLock)
                {
                    // Copied into a local so the handler cannot turn null between the check and
                    // the call.
                    EventHandler<AppListCacheUpdateEventArgs> handler = _AppListCacheUpdated;
                    // Lazy fill: an empty dictionary with a subscriber raises the event
                    // synchronously, still inside the lock, so other readers wait until the
                    // handlers finish. The args carry the live dictionary, so handlers can add
                    // entries in place.
                    if (_appList.Count == 0 && handler != null)
                    {
                        handler(null, new AppListCacheUpdateEventArgs(_appList));
                    }
                    // Read again after the handlers ran, so if a handler assigned a new dictionary
                    // through the setter, that new instance is what gets returned.
                    return _appList;
                }
            }
            set
            {
                // Null does not replace the dictionary but empties the current one, so anyone
                // holding a reference sees it cleared and the next read raises the event again.
                if (value == null)
                {
                    _appList.Clear();
                    return;
                }
                _appList = value;
            }
        }

        /// <summary>
        /// Starts empty, so the first getter read with a subscriber triggers a fill.
        /// </summary>
        private static Dictionary<string, AppUserInfo> _appList = new Dictionary<string, AppUserInfo>();
        private static readonly object _appListLock = new object();
        #endregion

        /// <summary>
        /// 百望开票服务地址
        /// </summary>
        public static string ServiceUrl
        {
            get
            {
                // A non-empty configured address wins; otherwise the built-in default is returned.
                if (!string.IsNullOrEmpty(Config.Get("prisavik.server.url")))
                {
                    return Config.Get("prisavik.server.url");
                }
                return "http://www.jsbwjf.com.cn:8093";
            }
        }

        public static int AccessTokenTimeout
        {
            get
            {
                // The configured value is in seconds and the default is 10. A value that int.Parse
                // rejects is swallowed by the empty catch and the default stays. The result is in
                // milliseconds, e.g. "30" gives 30000.
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("prisavik.einvoice.AccessToken.timeout")))
                    {
                        timeout = int.Parse(Config.Get("prisavik.einvoice.AccessToken.timeout"));
                    }
                }
                catch (Exception) { }
                return timeout * 1000;
            }
        }

        public static int OpenEInvoiceTimeout
        {
            get
            {
                // Same seconds-to-milliseconds rule as AccessTokenTimeout with a 20-second
                // default, so an unset key yields 20000.
                int timeout = 20;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("prisavik.einvoice.open.timeout")))
                    {
                        timeout = int.Parse(Config.Get("prisavik.einvoice.open.timeout"));
                    }
                }
                catch (Exception) { }
                return timeout * 1000;
            }
        }

        public static int QueryEInvoiceTimeout
        {
            get
            {
                // Same rule with a 120-second default, giving 120000 when unset.
                int timeout = 120;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("prisavik.einvoice.query.timeout")))
                    {
                        timeout = int.Parse(Config.Get("prisavik.einvoice.query.timeout"));
                    }
                }
                catch (Exception) { }
                return timeout * 1000;
            }
        }

        public static int GetEInvoiceFileTimeout
        {
            get
            {
                // Same rule with a 10-second default, giving 10000 when unset.
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("prisavik.einvoice.getFile.timeout")))
                    {
                        timeout = int.Parse(Config.Get("prisavik.einvoice.getFile.timeout"));
                    }
                }
                catch (Exception) { }
                return timeout * 1000;
            }
        }

        public static int PushEmailTimeout
        {
            get
            {
                // Same rule with a 10-second default, giving 10000 when unset.
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("prisavik.einvoice.pushEmail.timeout")))
                    {
                        timeout = int.Parse(Config.Get("prisavik.einvoice.pushEmail.timeout"));
                    }
                }
                catch (Exception) { }
                return timeout * 1000;
            }
        }


        /// <summary>
        /// Posts request as JSON to posturl and returns the raw response, which the caller must
        /// close. timeout is in milliseconds, like the timeout properties above, and msg only
        /// labels the log lines. appId is used only to fetch a token and in the failure log.
        /// </summary>
        public static HttpWebResponse CreatePostHttpResponse(string appId, string posturl, PrisavikRequest request, int timeout = 10000, string msg = "")
        {
            // A token is fetched only when the request lacks one. Storing it on the request puts
            // it into the serialized body and lets a retry with the same object skip the fetch.
            if (string.IsNullOrEmpty(request.Token))
            {
                //向web服务器获取token
                PrisavikAccessToken token = PrisavikAccessTokenManager.GetManager().GetAccessToken(appId);
                // Both failure paths log the target and appId, then throw, so no HTTP call is made
                // without a token.
                if (token == null)
                {
                    Logger.GetRoot().Info(string.Format("{0}：{1}\r\n{2}", msg, posturl, appId));
                    throw new Exception("无法获取token");
                }
                else if (token.ErrCode.ToLower() != "success")
                {
                    Logger.GetRoot().Info(string.Format("{0}：{1}\r\n{2}", msg, posturl, appId));
                    throw new Exception("无法获取token: " + token.ErrMsg);
                }
                request.Token = token.Token;
            }

            string req = ObjectFactory.JsonSerializeWithFormat(request);
            // Only the logged copy has the token replaced by asterisks; req itself is posted
            // unchanged.
            string logReq = string.IsNullOrEmpty(request.Token) ? req : req.Replace(request.Token, "******");
            Logger.GetRoot().Info(string.Format("{0}：{1}\r\n{2}", msg, posturl, logReq));

            return HttpHelper.CreatePostHttpResponse(posturl, req, timeout, "application/json");
        }

        public static List<PrisavikEInvoiceGoods> ConvertToEInvoiceGoodsList(List<EInvoiceGoodsModel> goodsList)
        {
            // Null and empty input both yield null rather than an empty list, so an invoice with
            // no goods sends GoodsList as null.
            if (goodsList == null || goodsList.Count == 0)
                return null;
            List<PrisavikEInvoiceGoods> tmpGoodsList = new List<PrisavikEInvoiceGoods>();
            foreach (EInvoiceGoodsModel goods in goodsList)
            {
                // A null element maps to a null entry, so the output keeps the input's count and
                // order.
                tmpGoodsList.Add(ConvertToEInvoiceGoods(goods));
            }
            return tmpGoodsList;
        }

        public static PrisavikEInvoiceGoods ConvertToEInvoiceGoods(EInvoiceGoodsModel goods)
        {
            if (goods == null)
                return null;
            // Every item is sent with quantity 1, which is why Price and Amount carry the same
            // figure. Example: Amount 100 and TaxRate 0.06 give Price and Amount "100.00", TaxRate
            // "0.06" and TaxAmount "6.00"; F2 rounds the product to two decimals.
            return new PrisavikEInvoiceGoods()
            {
                GoodsCode = goods.Code,
                GoodsName = goods.Name,
                Model = (goods.Model == null ? "" : goods.Model),
                Quantity = "1",
                Price = goods.Amount.ToString("F2"),
                Amount = goods.Amount.ToString("F2"),
                TaxRate = goods.TaxRate.ToString("F2"),
                TaxAmount = (goods.Amount * goods.TaxRate).ToString("F2"),
            };
        }

        public static PrisavikEInvoiceOpenRequest ConvertToEInvoiceOpenRequest(EInvoiceModel einvoice)
        {
            if (einvoice == null)
                return null;
            // The default type is written back into the caller's einvoice, so the input model is
            // changed as a side effect.
            if (string.IsNullOrEmpty(einvoice.EInvoiceType))
            {
                einvoice.EInvoiceType = "00XX0200";
            }
            PrisavikEInvoiceOpenRequest openReq = new PrisavikEInvoiceOpenRequest();
            openReq.AppId = einvoice.Account;
            openReq.Data = new PrisavikEInvoiceOpenRequestData();
            openReq.Data.GoodsList = ConvertToEInvoiceGoodsList(einvoice.GoodsList);
            openReq.Data.OrderNo = einvoice.EInvoiceNo;
            // Nsrsbh and Xfnsrsbh both take einvoice.Xfnsrsbh.
            openReq.Data.Nsrsbh = einvoice.Xfnsrsbh;
            openReq.Data.Xfnsrsbh = einvoice.Xfnsrsbh;
            openReq.Data.Xfmc = einvoice.Xfmc;
            // Address and phone are joined with no separator, and so are bank and account on the
            // next line.
            openReq.Data.Xfdzdh = einvoice.SoldAddress + einvoice.SoldTel;
            openReq.Data.Xfyhzh = einvoice.SoldBank + einvoice.SoldBankAccount;
            openReq.Data.Bmbbbh = einvoice.TaxNoVersion;
            openReq.Data.Gfmc = einvoice.Gfmc;
            openReq.Data.Gfnsrsbh = einvoice.Gfnsrsbh;
            openReq.Data.Gfyhmczh = einvoice.Gfyhmczh;
            openReq.Data.Gfdzdh = einvoice.Gfdzdh;
            openReq.Data.Amount = einvoice.Amount.ToString("F2");
            // Hjje is total minus tax: Amount 106 and TaxAmount 6 give Amount "106.00", Hjje
            // "100.00" and Hjse "6.00".
            openReq.Data.Hjje = (einvoice.Amount - einvoice.TaxAmount).ToString("F2");
            openReq.Data.Hjse = einvoice.TaxAmount.ToString("F2");
            openReq.Data.Kpr = einvoice.Kpr;
            // The optional fields are assigned only when non-empty; otherwise they keep whatever
            // the data object holds after construction.
            if (!string.IsNullOrEmpty(einvoice.Skr))
            {
                openReq.Data.Skr = einvoice.Skr;
            }
            if (!string.IsNullOrEmpty(einvoice.Fhr))
            {
                openReq.Data.Fhr = einvoice.Fhr;
            }
            if (!string.IsNullOrEmpty(einvoice.Phone))
            {
                openReq.Data.Phone = einvoice.Phone;
            }
            if (!string.IsNullOrEmpty(einvoice.Email))
            {
                openReq.Data.Email = einvoice.Email;
            }
            if (!string.IsNullOrEmpty(einvoice.Remark))
            {
                openReq.Data.Remark = einvoice.Remark;
            }
            openReq.EInvoiceType = einvoice.EInvoiceType;
            openReq.TaxType = einvoice.TaxType;
            openReq.TaxDiskType = einvoice.TaxDiskType;
            return openReq;
        }

        /// <summary>
        /// Copies the results of the open request into einvoice. Nothing changes when the reply is
        /// not a PrisavikEInvoiceOpenResponse, when its ErrCode is not "success" in any letter
        /// case, or when einvoice is null.
        /// </summary>
        public static void GetEInvoiceOpenResponse(PrisavikResponse prisavikResponse, EInvoiceModel einvoice)
        {
            PrisavikEInvoiceOpenResponse openRes = prisavikResponse as PrisavikEInvoiceOpenResponse;
            if (openRes == null || openRes.ErrCode.ToLower() != "success" || einvoice == null)
                return;

            einvoice.OtherEInvoiceID = openRes.Qpm;
            einvoice.Status = openRes.Status;
            // Reads the first Data entry, so a successful reply must carry at least one.
            einvoice.Xfmc = openRes.Data[0].Xfmc;
            einvoice.EInvoiceCode = openRes.EInvoiceCode;
            einvoice.EInvoiceNumber = openRes.EInvoiceNumber;
            einvoice.URL = openRes.URL;
            einvoice.CreateTime = openRes.CreateTime;
            einvoice.UpdateTime = openRes.UpdateTime;
        }
    }

    /// <summary>
    /// Carries the same dictionary instance the AppList getter then returns, so handlers that fill
    /// it fill the cache. The setter is private, so only the constructor assigns it.
    /// </summary>
    public class AppListCacheUpdateEventArgs : EventArgs
    {
        private Dictionary<string, AppUserInfo> _appList;
        public Dictionary<string, AppUserInfo> AppList
        {
            get
            {
                return _appList;
            }
            private set
            {
                _appList = value;
            }
        }

        public AppListCacheUpdateEventArgs(Dictionary<string, AppUserInfo> appList)
        {
            AppList = appList;
        }
    }
}
