/*
 * Manages the life-account menu through the Alipay open platform SDK: CreateMenu and UpdateMenu
 * serialize an AlipayMenu to JSON and send it as BizContent, and GetMenu fetches and deserializes
 * the current menu. Each call builds its own DefaultAopClient from AlipayConfig with
 * MerchantPrivateKey, so no client state is shared between calls. Create and update return the SDK
 * response without checking its code, leaving that to callers, while GetMenu turns the response
 * code into null, an exception or a menu.
 */
using System;
using System.Runtime.Serialization;
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;
using Aop.Api.Util;

using tordenia.Util;

namespace tordenia.AlipayServices.Menu
{
    /// <summary>
    /// 支付宝菜单业务
    /// </summary>
    [DataContract]
    public class AlipayMenuBusiness : AlipayMenuService
    {
        /// <summary>
        /// 创建支付宝服务窗菜单
        /// </summary>
        /// <param name="alipayMenu">菜单设置</param>
        public AopResponse CreateMenu(AlipayMenu alipayMenu)
        {
            string requestContent = ObjectFactory.JsonSerialize(alipayMenu);
            Logger.GetRoot().Info($"创建支付宝服务窗菜单：{requestContent}");

            IAopClient alipayClient = new DefaultAopClient(AlipayConfig.ServerUrl, AlipayConfig.AppID, AlipayConfig.MerchantPrivateKey, true);
            AlipayMobilePublicMenuAddRequest request = new AlipayMobilePublicMenuAddRequest();

            request.BizContent = requestContent;
            // The response is returned whatever its code, so a rejected menu shows only in the
            // returned object and the logged body.
            AlipayMobilePublicMenuAddResponse response = alipayClient.Execute<AlipayMobilePublicMenuAddResponse>(request);

            Logger.GetRoot().Info($"创建支付宝服务窗菜单的应答结果：{response.Body}");

            return response;
        }

        /// <summary>
        /// 更新支付宝服务窗菜单
        /// </summary>
        /// <param name="alipayMenu">菜单设置</param>
        public AopResponse UpdateMenu(AlipayMenu alipayMenu)
        {
            string requestContent = ObjectFactory.JsonSerialize(alipayMenu);
            Logger.GetRoot().Info($"创建支付宝服务窗菜单：{requestContent}");

            IAopClient alipayClient = new DefaultAopClient(AlipayConfig.ServerUrl, AlipayConfig.AppID, AlipayConfig.MerchantPrivateKey, true);
            AlipayMobilePublicMenuUpdateRequest request = new AlipayMobilePublicMenuUpdateRequest();
            request.BizContent = requestContent;
            AlipayMobilePublicMenuUpdateResponse response = alipayClient.Execute<AlipayMobilePublicMenuUpdateResponse>(request);

            Logger.GetRoot().Info($"创建支付宝服务窗菜单的应答结果：{response.Body}");

            return response;
        }

        /// <summary>
        /// 查询支付宝服务窗菜单
        /// </summary>
        /// <returns>支付宝服务窗菜单对象</returns>
        public AlipayMenu GetMenu()
        {
            IAopClient alipayClient = new DefaultAopClient(AlipayConfig.ServerUrl, AlipayConfig.AppID, AlipayConfig.MerchantPrivateKey, true);
            AlipayMobilePublicMenuGetRequest request = new AlipayMobilePublicMenuGetRequest();

            AlipayMobilePublicMenuGetResponse response = alipayClient.Execute<AlipayMobilePublicMenuGetResponse>(request);

            Logger.GetRoot().Info($"查询支付宝服务窗菜单的应答结果：{response.Body}");

            // ToString("D") renders an enum member as its integer in decimal text, so codes are
            // compared as number strings. The no-menu code maps to null.
            if (response.Code == AlipayGlobalCode.NoSetMenu.ToString("D"))
            {
                return null;
            }
            else if (response.Code != AlipayGlobalCode.Success.ToString("D"))
            {
                // Any other non-success code throws, with the response attached to the exception.
                throw new AlipayResponseException(response.Msg, response);
            }

            // A success with empty menu content also gives null, so null means no menu in both
            // cases.
            if (string.IsNullOrEmpty(response.MenuContent))
            {
                return null;
            }

            try
            {
            return ObjectFactory.JsonDeserialize<AlipayMenu>(response.MenuContent);
            }
            catch (Exception ex)
            {
                // Content that cannot be parsed is wrapped together with the full response body
                // for diagnosis.
                throw new HttpResponseException($"查询到的支付宝服务窗菜单无法解析，请检查：\r\n{response.Body}", ex);
            }
        }
    }
}
