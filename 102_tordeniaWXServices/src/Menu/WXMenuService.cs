/*
 * Declares menu operations: load or save a WXMenu in config, and create, delete or read it
 * remotely.
 */
using System.Web;

namespace tordenia.WXServices.Menu
{
    public interface WXMenuService
    {
        WXMenu GetMenuFromConfig();

        void SaveMenuToConfig(WXMenu wxMenu);

        WXResponseBase CreateMenuFromWX(WXMenu wxMenu);

        WXResponseBase DeleteMenuFromWX();

        WXMenu GetMenuFromWX();

        WXMenu GetMenuConfigsFromWX();
    }
}
