/*
 * Base page that adds a read-only WorkMode, read from ParkContext.Current on every get rather than
 * stored per page.
 */
using System.Web;
using TordeNia.Web.Handlers;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Base
{
    /// <summary>
    /// 页面基类。
    /// </summary>
    public class PageBase: TordeNia.Web.BasePages.PageBase
    {
        #region 旧版部分
        
        private int _workMode=0;
        /// <summary>
        /// 工作状态：0为:正常模式,1为:不计费模式,2为:断网模式,3为:夜间模式
        /// </summary>
        protected int WorkMode
        {
            get
            {
                return ParkContext.Current.WorkMode;
            }
        }

        #endregion
    }
}
