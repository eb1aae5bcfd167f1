/*
 * Declares menu operations on WXMenu: loading and saving it in configuration, creating, reading
 * and deleting it through the WX methods, and publishing or reading it through the Alipay methods.
 */
using tordenia.WXServices.Menu;
using tordenia.CATone.WSModel;

namespace tordenia.CATone.Common
{
    public interface MenuService
    {
        WXMenu GetMenuFromConfig();

        void SaveMenuToConfig(WXMenu wxMenu);

        ResResult CreateMenuFromWX(WXMenu wxMenu);

        ResResult DeleteMenuFromWX();

        WXMenu GetMenuFromWX();

        ResResult PublishMenuToAlipay(WXMenu wxMenu);

        WXMenu GetMenuFromAlipay();
    }
}
