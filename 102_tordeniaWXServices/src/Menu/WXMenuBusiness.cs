/*
 * Keeps a WXMenu in a JSON file named WXMenu.config in the application base directory, and
 * creates, deletes and queries the account's menu through the WeChat menu API. GetMenuFromConfig
 * and SaveMenuToConfig use the same path, so a saved menu can be read back later. Each remote call
 * follows the same steps. It fills the URL with the token that the WXAccessTokenManager singleton
 * holds at call time, sends the request, logs the raw reply and deserializes it. Failure replies
 * come back as WXResponseBase for the caller to inspect, except in GetMenuFromWX, which turns an
 * unparsable reply into an exception.
 */
using tordenia.Util;
using tordenia.WXServices.AccessToken;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Text;

namespace tordenia.WXServices.Menu
{
    [DataContract]
    public class WXMenuBusiness : WXMenuService
    {
        /// <summary>
        /// 从配置中读取微信菜单，Json格式
        /// </summary>
        /// <returns></returns>
        public WXMenu GetMenuFromConfig()
        {
            // The path is resolved against the AppDomain base directory, not the process working
            // directory. If the file is missing, File.ReadAllText throws and the exception reaches
            // the caller.
            string json = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WXMenu.config"), Encoding.UTF8);
            return ObjectFactory.JsonDeserialize<WXMenu>(json);
        }
        /// <summary>
        /// 将指定的微信菜单存储到Json格式配置文件中
        /// </summary>
        /// <param name="wxMenu">微信菜单</param>
        public void SaveMenuToConfig(WXMenu wxMenu)
        {
            // WriteAllText replaces the whole file each time, so the previous menu is lost even if
            // the new one is partial.
            string json = ObjectFactory.JsonSerializeWithFormat<WXMenu>(wxMenu);
            System.IO.File.WriteAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WXMenu.config"), json, Encoding.UTF8);

        }
        /// <summary>
        /// 从指定的微信菜单，创建到微信公众号中
        /// </summary>
        /// <param name="wxMenu">微信菜单</param>
        /// <returns>返回相应结果</returns>
        public WXResponseBase CreateMenuFromWX(WXMenu wxMenu)
        {
            string url = "https://api.weixin.qq.com/cgi-bin/menu/create?access_token={0}";

            string requestJson = ObjectFactory.JsonSerialize<WXMenu>(wxMenu);
            Logger.GetRoot().Debug("在微信公众号中创建微信菜单：" + requestJson);

            // The token is fetched from the manager on every call rather than cached here, so a
            // token renewed by the manager is picked up by the next request.
            var httpWebResponse = HttpHelper.CreatePostHttpResponse(string.Format(url, WXAccessTokenManager.GetManager().AccessToken.Token), requestJson, 10000, null, null, null, "application/x-www-form-urlencoded", null);
            String strApiResult = HttpHelper.GetResponseString(httpWebResponse);
            Logger.GetRoot().Debug("在微信公众号中创建微信菜单的应答结果：" + strApiResult);
            // Only the errcode/errmsg reply is parsed, so callers must check ErrCode to know
            // whether the menu was accepted.
            return ObjectFactory.JsonDeserialize<WXResponseBase>(strApiResult);
        }
        /// <summary>
        /// 从微信菜单删除指定公众号的微信菜单
        /// </summary>
        /// <returns>删除的结果</returns>
        public WXResponseBase DeleteMenuFromWX()
        {
            string url = "https://api.weixin.qq.com/cgi-bin/menu/delete?access_token={0}";
            
            var httpWebResponse = HttpHelper.CreateGetHttpResponse(string.Format(url, WXAccessTokenManager.GetManager().AccessToken.Token), 10000, null, null);
            String strApiResult = HttpHelper.GetResponseString(httpWebResponse);
            Logger.GetRoot().Debug("从微信中删除公众号的微信菜单的应答结果：" + strApiResult);
            return ObjectFactory.JsonDeserialize<WXResponseBase>(strApiResult);
        }
        /// <summary>
        /// 从指定公众号中查询微信菜单
        /// </summary>
        /// <returns>返回微信菜单</returns>
        public WXMenu GetMenuFromWX()
        {
            WXMenu retResult = null;
            string url = "https://api.weixin.qq.com/cgi-bin/menu/get?access_token={0}";

            var httpWebResponse = HttpHelper.CreateGetHttpResponse(string.Format(url, WXAccessTokenManager.GetManager().AccessToken.Token), 10000, null, null);
            String strApiResult = HttpHelper.GetResponseString(httpWebResponse);
            Logger.GetRoot().Debug("从微信中查询公众号的微信菜单的应答结果：" + strApiResult);
            try
            {
                // Passing "menu" makes that member of the reply the source of the WXMenu. A reply
                // without it fails here and drops into the catch below.
                retResult = ObjectFactory.JsonDeserialize<WXMenu>(strApiResult, "menu");
            }
            catch
            {
                // An unparsable reply is read again as an error reply. Code 46003 is treated as
                // "no menu" and yields null. Any other code, or a reply that is not an error
                // either, raises HttpResponseException carrying the raw reply text.
                var wxResult = ObjectFactory.JsonDeserialize<WXResponseBase>(strApiResult);
                if (wxResult != null)
                {
                    if (wxResult.ErrCode == 46003)
                    {
                        return null;
                    }
                }
                throw new HttpResponseException(string.Format("从微信中查询公众号的微信菜单字符串不合规范，请检查：\r\n{0}", strApiResult));
            }
            return retResult;
        }

        #region 获取商家自定义菜单及其配置

        /// <summary>
        /// 获取商家自定义菜单及其配置
        /// </summary>
        /// <returns></returns>
        public WXMenu GetMenuConfigsFromWX()
        {
            return null;
        }

        #endregion
    }
}
