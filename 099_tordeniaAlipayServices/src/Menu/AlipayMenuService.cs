using Aop.Api;

namespace tordenia.AlipayServices.Menu
{
    /// <summary>
    /// 自定义菜单事件消息服务。
    /// </summary>
    /// <remarks>
    /// 开发指导详见 <see href="https://docs.open.alipay.com/api_2/alipay.mobile.public.menu.update/" />
    /// </remarks>
    public interface AlipayMenuService
    {
        /// <summary>
        /// Create and update hand back the raw platform response, so callers must read its code to
        /// know the outcome.
        /// </summary>
        AopResponse CreateMenu(AlipayMenu alipayMenu);
        AopResponse UpdateMenu(AlipayMenu alipayMenu);
        AlipayMenu GetMenu();
    }
}
