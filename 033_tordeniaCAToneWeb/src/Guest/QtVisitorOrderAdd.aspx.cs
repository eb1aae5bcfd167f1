/*
 * Visitor order page whose code-behind only captures the area from the "a" query value and, for
 * two client systems, shows the header's bottom section. Both happen only on the first GET.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using tordenia.CATone.WSModel;
using tordenia.CATone.Common;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;
using tordenia.Util;
using System.Drawing.Drawing2D;


namespace tordenia.CATone.Web.Guest
{
    public partial class QtVisitorOrderAdd : PageBase
    {
        protected string AreaId { get; set; }

        #region 事件方法
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!String.IsNullOrEmpty(Request.QueryString["a"]))
                {
                    // AreaId is an ordinary property, not kept in view state, so it is null on
                    // postbacks and whenever "a" is absent or empty.
                    AreaId = Convert.ToString(Request.QueryString["a"]);
                }

                if (ClientSystem == ClientSystem.NtalkerClient ||
                    ClientSystem == ClientSystem.ECSClient)
                {
                    ucPageHeader.ShowBottom = true;
                }

            }
        }
        #endregion
    }
}
