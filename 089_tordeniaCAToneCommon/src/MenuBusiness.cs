/*
 * Moves menus between a local Menu.config file, the WeChat menu service and the Alipay menu
 * service. Reads from the file or from WeChat pass each top-level and child URL through
 * WXMenu.GetUrl. Publishing works on a clone, so the caller's menu keeps its plain URLs while the
 * copy gets each non-empty URL wrapped together with a "from" marker for the target client. For
 * Alipay, the WeChat-shaped menu is converted to an AlipayMenu before sending, and a menu read
 * from Alipay is converted back, so callers only handle WXMenu. Service replies are reduced to a
 * ResResult code and message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.CATone.WSModel;
using tordenia.WXServices.Menu;
using tordenia.WXServices;
using tordenia.Util;
using tordenia.AlipayServices.Menu;
using tordenia.AlipayServices;
using System.Runtime.Serialization;
using System.IO;

namespace tordenia.CATone.Common
{
    [DataContract]
    public class MenuBusiness:MenuService
    {
        /// <summary>
        /// The whole file is read as UTF-8, and File.ReadAllText throws if it is missing. A null
        /// result, or a menu with no button list, is returned untouched without URL conversion.
        /// </summary>
        public WXMenu GetMenuFromConfig()
        {
            string content = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Menu.config"),Encoding.UTF8);
            WXMenu wxMenu = ObjectFactory.JsonDeserialize<WXMenu>(content);
            if (wxMenu == null || wxMenu.Menus == null)
            {
                return wxMenu;
            }
            foreach (WXMenuButton btn in wxMenu.Menus)
            {
                btn.Url = WXMenu.GetUrl(btn.Url);
                if (btn.SubButtons != null)
                {
                    foreach (WXMenuButton child in btn.SubButtons)
                    {
                        child.Url = WXMenu.GetUrl(child.Url);
                    }
                }
            }
            return wxMenu;
        }

        /// <summary>
        /// Overwrites Menu.config with indented JSON, which GetMenuFromConfig can read back.
        /// </summary>
        public void SaveMenuToConfig(WXMenu wxMenu)
        {
            string obj = ObjectFactory.JsonSerializeWithFormat<WXMenu>(wxMenu);
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Menu.config"),obj,Encoding.UTF8);
        }

        #region WX Menu
        public ResResult CreateMenuFromWX(WXMenu wxMenu)
        {
            // A null menu, a null button list and an empty list are all rejected with an exception
            // before any remote call.
            if(wxMenu == null || wxMenu.Menus == null || wxMenu.Menus.Count == 0)
            {
                throw new Exception("菜单不能空");
            }




            // The marker carries the numeric client value, so a link opened from the WeChat menu
            // can report it came from WeChat.
            string pb = "from=" + ((int)ClientSystem.Wechat).ToString();

            // The clone is rewritten instead of wxMenu, so the same object can still be saved to
            // Menu.config with unwrapped URLs after publishing.
            WXMenu clone = wxMenu.Clone();
            foreach (WXMenuButton btn in clone.Menus)
            {
                if (!string.IsNullOrEmpty(btn.Url))
                {
                    btn.Url = WXMenu.CreateWXUrl(btn.Url, pb, false);
                }

                if (btn.SubButtons != null)
                {
                    foreach (WXMenuButton child in btn.SubButtons)
                    {
                        if (!string.IsNullOrEmpty(child.Url))
                        {
                            child.Url = WXMenu.CreateWXUrl(child.Url, pb, false);
                        }
                    }
                }
            }

            WXMenuService wxMenuService = ObjectFactory.GetService<WXMenuService>();
            WXResponseBase wxResBase = wxMenuService.CreateMenuFromWX(clone);
            // The WeChat error code and message are passed through unchanged.
            return new ResResult(wxResBase.ErrCode, wxResBase.ErrMsg);
        }

        public ResResult DeleteMenuFromWX()
        {
            WXMenuService wxMenuService = ObjectFactory.GetService<WXMenuService>();
            WXResponseBase wxResBase = wxMenuService.DeleteMenuFromWX();
            return new ResResult(wxResBase.ErrCode, wxResBase.ErrMsg);

        }


        /// <summary>
        /// Same URL conversion as GetMenuFromConfig, applied to the menu currently held by WeChat.
        /// </summary>
        public WXMenu GetMenuFromWX()
        {
            WXMenuService wxMenuService = ObjectFactory.GetService<WXMenuService>();
            WXMenu wxMenu = wxMenuService.GetMenuFromWX();
            if (wxMenu == null || wxMenu.Menus == null)
            {
                return wxMenu;
            }
            foreach (WXMenuButton btn in wxMenu.Menus)
            {
                btn.Url = WXMenu.GetUrl(btn.Url);
                if (btn.SubButtons != null)
                {
                    foreach (WXMenuButton child in btn.SubButtons)
                    {
                        child.Url = WXMenu.GetUrl(child.Url);
                    }
                }
            }
            return wxMenu;
        } 
        #endregion

        #region Alipay Menu
        public ResResult PublishMenuToAlipay(WXMenu wxMenu)
        {

            if(wxMenu == null || wxMenu.Menus == null || wxMenu.Menus.Count == 0)
            {
                throw new Exception("菜单不能空");
            }

            AlipayMenuService alipayMenuService = ObjectFactory.GetService<AlipayMenuService>();

            /**
             * 获取将菜单中的url重定向到支付宝，后面便于获取支付宝的用户信息。同时得到不同客户端，跳到微信后，后续需要的不同参数
             **/
            string pb = "from=" + ((int)ClientSystem.Alipay).ToString();

            // The clone is rewritten with Alipay URL wrapping; the caller's menu is not modified.
            WXMenu clone = wxMenu.Clone();
            foreach (WXMenuButton btn in clone.Menus)
            {
                if (!string.IsNullOrEmpty(btn.Url))
                {
                    btn.Url = AlipayMenu.CreateUrl(btn.Url, pb, false);
                }

                if (btn.SubButtons != null)
                {
                    foreach (WXMenuButton child in btn.SubButtons)
                    {
                        if (!string.IsNullOrEmpty(child.Url))
                        {
                            child.Url = AlipayMenu.CreateUrl(child.Url, pb, false);
                        }
                    }
                }
            }

            /**
             * 如果原来有菜单，当前是更新，否则创建。
             **/
            AlipayMenu alipayMenu = alipayMenuService.GetMenu();

            // Update versus create is chosen by whether GetMenu returned any existing menu at all.
            Aop.Api.AopResponse ar = null;

            ResResult res = new ResResult();
            if (alipayMenu != null)
            {
                ar = alipayMenuService.UpdateMenu(GetAlipayMenu(clone));
            }
            else
            {
                ar = alipayMenuService.CreateMenu(GetAlipayMenu(clone));
            }

            // Success means the response code string equals the numeric Success value as text.
            // Anything else, including no response, gives ErrCode 1, with the message taken from
            // the response or left null.
            if (ar != null && ar.Code == ((int)AlipayGlobalCode.Success).ToString())
            {
                res.ErrCode = 0;
                res.ErrMsg = ar.Msg;
            }
            else
            {
                res.ErrCode = 1;
                res.ErrMsg = ar != null ? ar.Msg : null;
            }

            return res;
        }


        public WXMenu GetMenuFromAlipay()
        {
            AlipayMenuService alipayMenuService = ObjectFactory.GetService<AlipayMenuService>();
            AlipayMenu alipayMenu = alipayMenuService.GetMenu();
            // Unlike GetMenuFromWX, this returns null both when no menu exists and when it has no
            // buttons.
            if (alipayMenu == null || alipayMenu.Menus == null)
            {
                return null;
            }

            foreach (AlipayMenuButton btn in alipayMenu.Menus)
            {
                btn.Url = AlipayMenu.GetUrl(btn.Url);
                if (btn.SubButtons != null)
                {
                    foreach (AlipayMenuButton child in btn.SubButtons)
                    {
                        child.Url = AlipayMenu.GetUrl(child.Url);
                    }
                }
            }
            return GetWXMenu(alipayMenu);
        }

        public static AlipayMenu GetAlipayMenu(WXMenu wxMenu)
        {
            if (wxMenu == null)
            {
                return null;
            }
            return new AlipayMenu()
            {
                Menus = GetAlipayMenus(wxMenu.Menus)
            };
        }

        /// <summary>
        /// Recursive conversion in which every button becomes an Alipay "link" button. A null or
        /// empty list yields null rather than an empty list, so leaf buttons end up with SubButtons
        /// null.
        /// </summary>
        static List<AlipayMenuButton> GetAlipayMenus(List<WXMenuButton> wxMenuButtons)
        {
            if (wxMenuButtons == null || wxMenuButtons.Count == 0)
            {
                return null;
            }

            List<AlipayMenuButton> btns = new List<AlipayMenuButton>();

            AlipayMenuButton btn;
            foreach (WXMenuButton wx in wxMenuButtons)
            {

                btn = new AlipayMenuButton();
                btn.ButtonType = "link";
                btn.Name = wx.Name;
                btn.Url = wx.Url;
                btn.SubButtons = GetAlipayMenus(wx.SubButtons);
                btns.Add(btn);
            }
            return btns;
        }




        public static WXMenu GetWXMenu(AlipayMenu alipayMenu)
        {
            if (alipayMenu == null)
            {
                return null;
            }
            return new WXMenu()
            {
                Menus = GetWXMenus(alipayMenu.Menus)
            };
        }

        /// <summary>
        /// Reverse of GetAlipayMenus. Only buttons without children get the WeChat view type;
        /// parent buttons keep an unset ButtonType. Empty child lists become null here as well.
        /// </summary>
        static List<WXMenuButton> GetWXMenus(List<AlipayMenuButton> alipayMenuButtons)
        {
            if (alipayMenuButtons == null || alipayMenuButtons.Count == 0)
            {
                return null;
            }

            List<WXMenuButton> btns = new List<WXMenuButton>();

            WXMenuButton btn;
            foreach (AlipayMenuButton wx in alipayMenuButtons)
            {

                btn = new WXMenuButton();
                if (wx.SubButtons == null || wx.SubButtons.Count == 0)
                {
                    btn.ButtonType = WXMenuType.view.ToString();
                }
                btn.Name = wx.Name;
                btn.Url = wx.Url;
                btn.SubButtons = GetWXMenus(wx.SubButtons);
                btns.Add(btn);
            }
            return btns;
        }
        #endregion


    }
}
