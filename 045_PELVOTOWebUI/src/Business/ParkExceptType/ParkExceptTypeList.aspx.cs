/*
 * Code-behind for a page derived from PageBase whose load handler is empty, so it adds no
 * server-side logic.
 */
using PELVOTO.WebUI.Base;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkExceptType
{
    /// <summary>
    /// 异常类型管理
    /// </summary>
    public partial class ParkExceptTypeList : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
