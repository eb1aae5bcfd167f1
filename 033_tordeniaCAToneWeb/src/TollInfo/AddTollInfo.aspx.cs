/*
 * Shows administrators a paged grid of application users and ticks the rows whose ids appear in a
 * text box. On the first request it loads page 1. On a postback raised by the grid's page
 * navigator, it reloads the page number carried in the form. Non-admin users are sent to the
 * default page before any loading happens.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;
using tordenia.Util;
using tordenia.CATone.Common;



namespace tordenia.CATone.Web.TollInfo
{
    public partial class AddTollInfo : AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Non-admin users are redirected, and none of the loading branches run for them.
            if (UserInfo.UserType != WSModel.UserType.Admin)
            {
                AppUtil.GotoDefaultPage();
            }
            else if (!IsPostBack)
            {
                LoadSysUserList();
            }
            else if (Request.Form.Count > 0)
            {
                string eventName = Request.Form["__EVENTTARGET"];
                // Only postbacks from the grid's own page navigator reload the list, and
                // `__EVENTARGUMENT` then holds the target page number.
                if (gvSysUserList.PageNavigator.ID.Equals(eventName))
                {
                    LoadSysUserList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                }
            }
        }


        protected void LoadSysUserList(int newPageNo = 1)
        {
            gvSysUserList.IsClearSelectedItems = true;
            try
            {
                // The offset is (page − 1) × rows per page, so page 3 with 20 rows per page starts
                // at row 40 and takes 20.
                DBQueryFormat df = new DBQueryFormat((newPageNo - 1) * Config.MaxRowCountInPage, Config.MaxRowCountInPage);
                var userService = ObjectFactory.GetWebService<CAToneUserWebService>();
                var result = userService.GetAppUserList(null, df);
                // An ErrCode of 0 means success, and any other code is logged and shown to the
                // user.
                if (result.ErrCode == 0)
                {
                    gvSysUserList.PageNavigator.TotalRowCount = result.Total;
                    gvSysUserList.PageNavigator.PageNo = newPageNo;
                    gvSysUserList.PageNavigator.Url = AppUtil.ResolveUrl("~/TollInfo/AddTollInfo.aspx");
                    gvSysUserList.DataSource = result.List;
                    gvSysUserList.DataBind();
                }
                else
                {
                    Logger.GetRoot().Error(result.ErrMsg);
                    Util.ClientScript.ShowMessage(result.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载用户列表", ex);
                Util.ClientScript.ShowMessage("无法加载用户列表");
            }
        }
        protected void AppUserList_RowCommand(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                HtmlInputCheckBox cbItem = (HtmlInputCheckBox)e.Row.FindControl("cbCheckedItem");
                HtmlInputCheckBox cbAll = (HtmlInputCheckBox)e.Row.FindControl("cbCheckedAll");
                // Wrapping both sides in commas forces whole-id matches: in ",3,12," the search
                // ",1," fails while ",12," succeeds.
                string s = "," + txtSelectUserIdEd.Text + ",";
                if (s.IndexOf("," + cbItem.Value + ",") >= 0)
                {
                    cbItem.Checked = true;
                }
            }
        }
    }
}
