/*
 * A car information search page. On first load it hides the toolbar header on iPad and mobile
 * clients, sends any user who is not of type VRU, VRSU or VRSCU a message and a redirect to the
 * default page, and then fills the area dropdown. VRU users get the whole cached area list, while
 * other users get only the areas cached for their user ID.
 */
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.Car
{
    public class SearchCarInfo : PageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected AreaSelector ucAreaSelector;
        protected DropDownList ddlAreaList;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (this.ClientSystem == ClientSystem.IPad || this.ClientSystem == ClientSystem.Mobile)
                {
                    ucPageHeader.Visible = false;
                }

                if (base.UserInfo.UserType != UserType.VRU && base.UserInfo.UserType != UserType.VRSU && base.UserInfo.UserType != UserType.VRSCU)
                {
                    tordenia.Util.ClientScript.ShowAndRedirect("非法用户！", AppUtil.ResolveUrl("~/Default.aspx"));
                }

                LoadAreaList();
            }
        }

        /// <summary>
        /// 加载场区列表
        /// </summary>
        private void LoadAreaList()
        {
            try
            {
                // The source of the list depends on user type: the full cache for VRU, the
                // per-user cache for the others.
                List<AreaParamsModel> list = null;
                //云端终端功能：用户使用场区列表
                if (this.UserInfo.UserType == UserType.VRU)
                {
                    list = AppUtil.GetAreaListFromCache();
                }
                else
                {
                    list = AppUtil.GetAreaListFromCache(this.UserInfo.UserID);
                }
                ddlAreaList.DataSource = list;
                ddlAreaList.DataTextField = "AreaNo";
                ddlAreaList.DataValueField = "AreaID";
                ddlAreaList.DataBind();
                // The empty-valued "select a park" item is added unless exactly one area exists. A
                // user with a single area therefore has it preselected, while zero or several
                // areas start on the prompt.
                if (list == null || list.Count != 1)
                {
                    ddlAreaList.Items.Insert(0, new ListItem("请选择车场", ""));
                }
            }
            catch (Exception ex)
            {
                // A load failure is logged and shown as a client message instead of surfacing as
                // an error page.
                Logger.GetRoot().Error("无法加载车场列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载车场列表");
            }
        }

    }
}
