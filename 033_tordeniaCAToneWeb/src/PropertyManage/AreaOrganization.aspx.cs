/*
 * Page for the area organization view. Its load handler is empty, so the page adds no server-side
 * logic beyond what PageBase provides.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using tordenia.Util;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using Newtonsoft.Json;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.PropertyManage
{
    /// <summary>
    /// 车场组织机构管理
    /// </summary>
    public class AreaOrganization : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            #region
            #endregion
        }
    }
}
