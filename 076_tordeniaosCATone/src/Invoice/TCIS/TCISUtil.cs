/*
 * Static helpers for the tax-invoice service. They hold a shared, lazily filled cache of app info
 * and read the service URL and timeouts from Config, turning seconds into milliseconds.
 * CreatePostHttpResponse fetches an access token when the request has none, then flattens the
 * request into form fields and posts them. The converters map park invoice models onto the open
 * request and copy an open response back onto the model.
 */
using tordenia.os.CATone.Invoice.TCIS;
using tordenia.os.Park.Invoice;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using HttpPostData = TordeNia.Common.HttpPostData;

namespace tordenia.os.CATone.Invoice.TCIS
{
    public class TCISUtil
    {
        /// <summary>
        /// 应用信息列表
        /// </summary>
        private static Dictionary<string, AppUserInfo> _appList = new Dictionary<string, AppUserInfo>();
        /// <summary>
        /// Guards the empty-check and refill in the AppList getter; the setter does not take it.
        /// </summary>
        private static readonly object _appListLock = new object();
        /// <summary>
        /// 应用信息列表缓存更新操作
        /// </summary>
        public static event EventHandler<AppListCacheUpdateEventArgs> AppListCacheUpdated;
        /// <summary>
        /// 应用信息列表
        /// </summary>
        public static Dictionary<string, AppUserInfo> AppList
        {
            // With no entries and a subscriber present, the handler runs inside the lock with a
            // null sender, so concurrent getters wait until it finishes. If the handler adds
            // nothing, each later get raises the event again.
            get
            {
                // 如果无缓存，则加载缓存
                lock (_appListLock)
                {
                    // Copied to a local so an unsubscribe between the null check and the call
                    // cannot leave a null delegate to invoke.
                    EventHandler<AppListCacheUpdateEventArgs> handler = AppListCacheUpdated;
                    if (_appList.Count == 0 && handler != null)
                    {
                        handler(null, new AppListCacheUpdateEventArgs(_appList));
                    }
                    return _appList;
                }
            }
            set
            {
                // Null empties the existing dictionary instead of storing null, so the getter
                // never returns null and the next get raises AppListCacheUpdated again.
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
        /// 服务地址
        /// </summary>
        public static string ServiceUrl
        {
            get
            {
                // A non-empty "tcis.server.url" setting wins; otherwise the built-in default
                // address is used.
                if (!string.IsNullOrEmpty(Config.Get("tcis.server.url")))
                {
                    return Config.Get("tcis.server.url");
                }
                return "http://www.taxinfo123.com:8082/tcis";
            }
        }
        /// <summary>
        /// Token超时时间
        /// </summary>
        public static int AccessTokenTimeout
        {
            get
            {
                // Default of 10 seconds. A setting of "30" gives 30000 ms. A non-numeric value
                // makes int.Parse throw, and the catch keeps 10, giving 10000 ms.
                int seconds = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("tcis.einvoice.AccessToken.timeout")))
                    {
                        seconds = int.Parse(Config.Get("tcis.einvoice.AccessToken.timeout"));
                    }
                }
                catch (Exception) { }
                return seconds * 1000;
            }
        }
        /// <summary>
        /// 开具电子发票超时时间
        /// </summary>
        public static int OpenEInvoiceTimeout
        {
            get
            {
                // Same pattern as the token timeout, with a default of 20 seconds (20000 ms).
                int seconds = 20;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("tcis.einvoice.open.timeout")))
                    {
                        seconds = int.Parse(Config.Get("tcis.einvoice.open.timeout"));
                    }
                }
                catch (Exception) { }
                return seconds * 1000;
            }
        }
        /// <summary>
        /// 查询开票超时时间
        /// </summary>
        public static int QueryEInvoiceTimeout
        {
            get
            {
                // Same pattern, with a default of 120 seconds (120000 ms).
                int seconds = 120;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("tcis.einvoice.query.timeout")))
                    {
                        seconds = int.Parse(Config.Get("tcis.einvoice.query.timeout"));
                    }
                }
                catch (Exception) { }
                return seconds * 1000;
            }
        }
        /// <summary>
        /// 获取开票文件超时时间
        /// </summary>
        public static int GetEInvoiceFileTimeout
        {
            get
            {
                // Same pattern, with a default of 10 seconds (10000 ms).
                int seconds = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("tcis.einvoice.getFile.timeout")))
                    {
                        seconds = int.Parse(Config.Get("tcis.einvoice.getFile.timeout"));
                    }
                }
                catch (Exception) { }
                return seconds * 1000;
            }
        }
        /// <summary>
        /// 以post方式发送请求
        /// </summary>
        /// <param name="appId">应用ID</param>
        /// <param name="posturl">请求地址</param>
        /// <param name="request">请求实体</param>
        /// <param name="timeout">超时时间</param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpResponse(string appId, string posturl, TCISRequest request, int timeout = 10000)
        {
            // A token already set on the request is used as-is; only an empty one triggers a fetch
            // from the token manager for this appId.
            if (string.IsNullOrEmpty(request.Token))
            {
                // 获取token
                TCISAccessToken accToken = TCISAccessTokenManager.GetManager().GetAccessToken(appId);
                if (accToken == null)
                { throw new Exception("无法获取token"); }
                // Only ErrCode "1" counts as success; any other value throws with the service's
                // error message.
                if (accToken.ErrCode != "1")
                { throw new Exception("无法获取token: " + accToken.ErrMsg); }
                // Writes the token onto the caller's request object, so the same request reused
                // later skips the fetch.
                request.Token = accToken.Token;
            }
            List<HttpPostData> paraItems = new List<HttpPostData>();
            // Each top-level property of the serialized request becomes one form field. A nested
            // object or list, such as a goods list, becomes its JSON text in a single field, and a
            // null value becomes an empty string.
            JObject jreq = JObject.FromObject(request);
            foreach (var v in jreq)
            {
                HttpPostData item = new HttpPostData();
                item.Prop = v.Key;
                item.Value = v.Value.ToString();
                paraItems.Add(item);
            }
            // The returned HttpWebResponse belongs to the caller, who must close or dispose it.
            return HttpHelper.CreatePostHttpResponse4File(posturl, paraItems, timeout);
        }


        /// <summary>
        /// 转换为电子发票货物列表对象
        /// </summary>
        /// <param name="goodsList"></param>
        /// <returns></returns>
        public static List<TCISEInvoiceGoods> ConvertToEInvoiceGoodsList(List<tordenia.os.Park.Invoice.EInvoiceGoodsModel> goodsList)
        {
            // Null or empty input gives null rather than an empty list; a null entry inside the
            // list becomes a null element.
            if (goodsList == null || goodsList.Count == 0) { return null; }
            List<TCISEInvoiceGoods> result = new List<TCISEInvoiceGoods>();
            foreach (var item in goodsList)
            {
                result.Add(ConvertToEInvoiceGoods(item));
            }
            return result;
        }
        /// <summary>
        /// 转换为电子发票货物对象
        /// </summary>
        /// <param name="goods"></param>
        /// <returns></returns>
        public static TCISEInvoiceGoods ConvertToEInvoiceGoods(tordenia.os.Park.Invoice.EInvoiceGoodsModel goods)
        {
            if (goods == null) { return null; }
            // Code is converted to long, and a code that cannot be converted throws. Quantity is
            // fixed at 1, so Price and Amount are both the line amount; for example, an amount of
            // 25 gives Price 25 and Amount 25. A null Model becomes "".
            var result = new TCISEInvoiceGoods()
            {
                GoodsCode = Convert.ToInt64(goods.Code),
                GoodsName = goods.Name,
                Model = goods.Model ?? "",
                Quantity = 1,
                Price = goods.Amount,
                Amount = goods.Amount,
                TaxRate = goods.TaxRate
            };
            return result;
        }
        /// <summary>
        /// 转换为电子发票开票请求对象
        /// </summary>
        /// <param name="einvoice"></param>
        /// <returns></returns>
        public static TCISEInvoiceOpenRequest ConvertToEInvoiceOpenRequest(tordenia.os.Park.Invoice.EInvoiceModel einvoice)
        {
            if (einvoice == null) { return null; }
            // A missing invoice type is filled with the default and written back onto the caller's
            // model, not only onto the request.
            if (string.IsNullOrEmpty(einvoice.EInvoiceType))
            {
                einvoice.EInvoiceType = "00XX0200";
            }
            // The model's Account becomes the request's AppId; GoodsList is null when the model
            // has no goods.
            var result = new TCISEInvoiceOpenRequest()
            {
                AppId = einvoice.Account,
                Xfnsrsbh = einvoice.Xfnsrsbh,
                Gfnsrsbh = einvoice.Gfnsrsbh,
                Gfmc = einvoice.Gfmc,
                Gfyhmczh = einvoice.Gfyhmczh,
                Gfdzdh = einvoice.Gfdzdh,
                Amount = einvoice.Amount,
                GoodsList = ConvertToEInvoiceGoodsList(einvoice.GoodsList),
                Phone = einvoice.Phone,
                Email = einvoice.Email,
                Wechat = einvoice.Wechat,
                Remark = einvoice.Remark,
                EInvoiceType = einvoice.EInvoiceType,
                TaxType = einvoice.TaxType,
                TaxDiskType = einvoice.TaxDiskType
            };
            return result;
        }
        /// <summary>
        /// 通过电子发票开票响应对象为电子发票模型对象赋值
        /// </summary>
        /// <param name="tcisResponse"></param>
        /// <param name="einvoice"></param>
        public static void GetEInvoiceOpenResponse(TCISResponse tcisResponse, tordenia.os.Park.Invoice.EInvoiceModel einvoice)
        {
            // Only an open response is handled; any other response type, a null response or a null
            // model leaves einvoice unchanged.
            var openResponse = tcisResponse as TCISEInvoiceOpenResponse;
            if (openResponse == null || einvoice == null) { return; }
            // OtherEInvoiceID is set only when the response carries an object. The fields after it
            // are always overwritten, even with null values.
            if (openResponse.Object != null)
            {
                einvoice.OtherEInvoiceID = openResponse.Object.EInvoiceID;
            }
            einvoice.Status = openResponse.Status;
            einvoice.Xfmc = openResponse.Xfmc;
            einvoice.EInvoiceCode = openResponse.EInvoiceCode;
            einvoice.EInvoiceNumber = openResponse.EInvoiceNumber;
            einvoice.URL = openResponse.URL;
            einvoice.CreateTime = openResponse.CreateTime;
            einvoice.UpdateTime = openResponse.UpdateTime;
        }
    }

    /// <summary>
    /// Carries the live cache dictionary to AppListCacheUpdated handlers, which fill it in place.
    /// </summary>
    public class AppListCacheUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// 应用信息列表
        /// </summary>
        public Dictionary<string, AppUserInfo> AppList { get; private set; }
        public AppListCacheUpdateEventArgs(Dictionary<string, AppUserInfo> appList)
        {
            AppList = appList;
        }
    }
}
