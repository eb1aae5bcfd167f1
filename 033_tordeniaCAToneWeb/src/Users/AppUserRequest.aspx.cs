/*
 * On first load, chooses how the user picks an area and which request-input section is visible. In
 * admin mode, any user who is not resident, staff or system is sent back to AdminMain. Admin mode
 * always shows the area drop-down and the admin input section. Outside admin mode, resident, staff
 * and system users get the drop-down, and everyone else gets the area selector control; either way
 * the regular input section is shown. LoadAreaList fills the drop-down, adding a placeholder
 * unless exactly one area comes back.
 */
namespace tordenia.CATone.Web.Users
{
    using tordenia.CATone.Common;
    using tordenia.CATone.WSModel;
    using tordenia.CATone.WSProxy;
    using tordenia.CATone.Web.Controls;
    using tordenia.os.Util;
    using tordenia.Util;
    using ObjectFactory = tordenia.Util.ObjectFactory;
    using ResResult = tordenia.CATone.WSModel.ResResult;
    using Logger = tordenia.Util.Logger;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class AppUserRequest : PageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected AreaSelector ucAreaSelector;
        protected HtmlGenericControl divAreaList;
        protected DropDownList ddlAreaList;
        protected HtmlGenericControl divAreaSelector;
        protected HtmlGenericControl divInputRequestUser4Admin;
        protected HtmlGenericControl divInputRequestUser;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // The header is hidden for the Winform, CaExtender and CaSwingClient clients and
                // shown for all others.
                if (this.ClientSystem == ClientSystem.Winform
                    || this.ClientSystem == ClientSystem.CaExtender
                    || this.ClientSystem == ClientSystem.CaSwingClient)
                {
                    this.ucPageHeader.Visible = false;
                }
                UserModel loginUser = UserUtil.GetUserInfo();
                if (AppUtil.IsAdmin)
                {
                    if (loginUser.UserType != UserType.RESIDENT
                        && loginUser.UserType != UserType.STAFF
                        && loginUser.UserType != UserType.SYSTEM)
                    {
                        // Response.Redirect with one argument ends the request, so the visibility
                        // settings below are not applied for these users.
                        Response.Redirect(AppUtil.ResolveUrl("~/AdminMain.aspx"));
                    }
                    this.divAreaList.Visible = true;
                    this.ucAreaSelector.Visible = false;
                    this.divAreaSelector.Visible = false;
                    this.LoadAreaList();
                    this.divInputRequestUser4Admin.Visible = true;
                    this.divInputRequestUser.Visible = false;
                }
                else
                {
                    // Resident, staff and system users pick from the bound drop-down. Other users
                    // get the selector control, which is given the base page's UserID, Mobile and
                    // ParkID.
                    if (loginUser.UserType == UserType.RESIDENT 
                        || loginUser.UserType == UserType.STAFF 
                        || loginUser.UserType == UserType.SYSTEM)
                    {
                        this.divAreaList.Visible = true;
                        this.ucAreaSelector.Visible = false;
                        this.divAreaSelector.Visible = false;
                        this.LoadAreaList();
                    }
                    else
                    {
                        this.divAreaList.Visible = false;
                        this.ucAreaSelector.Visible = true;
                        this.divAreaSelector.Visible = true;
                        this.ucAreaSelector.UserID = this.UserID.ToString();
                        this.ucAreaSelector.Mobile = this.Mobile;
                        this.ucAreaSelector.ParkID = this.ParkID;
                    }
                    this.divInputRequestUser4Admin.Visible = false;
                    this.divInputRequestUser.Visible = true;
                }
            }
        }

        /// <summary>
        /// Same area lookup as the barcode page: every area for system users, and only the user's
        /// own areas for everyone else. Failures only show a message; no section is hidden.
        /// </summary>
        protected void LoadAreaList()
        {
            try
            {
                UserModel loginUser = UserUtil.GetUserInfo();
                CAToneAreaWebService svc = ObjectFactory.GetWebService<CAToneAreaWebService>();
                ResResult result = null;
                if (loginUser.UserType == UserType.SYSTEM)
                {
                    result = svc.GetAllArea(string.Empty);
                }
                else
                {
                    // User info is fetched again here rather than reusing loginUser.
                    result = svc.GetAreaListByUserId(UserUtil.GetUserInfo().UserID);
                }
                if (result.ErrCode == ErrorCode.OK)
                {
                    this.ddlAreaList.DataSource = result.List;
                    this.ddlAreaList.DataTextField = "AreaNo";
                    this.ddlAreaList.DataValueField = "AreaID";
                    this.ddlAreaList.DataBind();
                    // A single area stays preselected. Zero areas, several areas or a null list
                    // get a placeholder with an empty value at index 0. For example, three areas
                    // give four items, with the placeholder selected.
                    if (result.List == null || result.List.Length != 1)
                    {
                        this.ddlAreaList.Items.Insert(0, new ListItem("请选择分区", ""));
                    }
                }
                else
                {
                    tordenia.Util.ClientScript.ShowMessage(string.Format("无法加载分区列表: {0}", result.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载分区列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载分区列表");
            }
        }
    }
}
