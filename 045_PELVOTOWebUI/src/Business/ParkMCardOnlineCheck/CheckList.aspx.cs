/*
 * Blocks the check list page on load unless the base page's IsAccess check passes for "11020904".
 */
using System;

namespace PELVOTO.WebUI.Business.ParkMCardOnlineCheck
{
    public class CheckList : TordeNia.CardSystem.Role.WebUI.BasePage
    {
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender,EventArgs e)
        {
            // A failed check throws HTTP 401, which stops the page before it renders.
            if (!this.IsAccess("11020904")) { throw new System.Web.HttpException(401, "没有权限"); }
        }
    }
}
