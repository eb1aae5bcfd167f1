/*
 * Backs the system monitor configuration page for system administrators. Monitor settings are read
 * with AppUtil.GetSysMonItemValue and shown as text or as check box attribute text, some with
 * fixed defaults. A grid lists subsystems from the subsystem web service one page at a time,
 * filtered by code, name and the auto-reboot choice, and the admin can delete the selected rows.
 * Paging arrives as a post back targeting the grid's page navigator, while search and a delete
 * without errors reload from page 1.
 */
using System;
using System.Web.UI.WebControls;
using tordenia.Util;
using tordenia.CATone.WSModel;
using tordenia.CATone.Common;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Sys
{
    public class SysMonitorConfig : AdminPageBase
    {
        protected BreadcrumbNav breadcrumbNav;
        protected TextBox txtSubSystemCode, txtUserName;
        protected DropDownList ddlAutoRebootSiteList;
        protected LinkButton btnSearch, btnDelete;
        protected TordeniaGridView gvSubSystemList;
        #region
        // Class Members
        protected string MonSystemType
        {
            get { return AppUtil.GetSysMonItemValue("MonSystemType"); }
        }
        /// <summary>
        /// 获取系统编号
        /// </summary>
        protected string MonSystemCode
        {
            get { return AppUtil.GetSysMonItemValue("MonSystemCode"); }
        }
        /// <summary>
        /// 获取系统名
        /// </summary>
        protected string MonSystemName
        {
            get { return AppUtil.GetSysMonItemValue("MonSystemName"); }
        }
        protected string MonMainSystemAddr
        {
            get 
            {
                string val = AppUtil.GetSysMonItemValue("MonMainSystemAddr");
                if (string.IsNullOrEmpty(val))
                {
                    // A null or empty stored address falls back to a fixed default address.
                    val = "http://app.parking.example";
                }
                return val; 
            }
        }

        protected string MonComPassword
        {
            get
            {
                string val = AppUtil.GetSysMonItemValue("MonComPassword");
                if (string.IsNullOrEmpty(val))
                {
                    // A null or empty stored value falls back to a fixed default.
                    val = "YOUR_MON_COM_PASSWORD";
                }
                return val;
            }
        }

        protected string MonTcpService
        {
            // Checked only when the stored value is exactly "1".
            get { return ("1".Equals(AppUtil.GetSysMonItemValue("MonTcpService")) ? "checked=\"checked\"" : ""); }
        }

        protected string MonRebootTimeForSubSite
        {
            get { return AppUtil.GetSysMonItemValue("MonRebootTimeForSubSite"); }
        }

        protected string MonRebootIntervalForSubSite
        {
            get
            {
                string val = AppUtil.GetSysMonItemValue("MonRebootIntervalForSubSite");
                // Zero counts as unset, so both "" and "0" show as 7, while any other text, such
                // as "abc", is passed through unchanged.
                if (string.IsNullOrEmpty(val) || val == "0")
                {
                    val = "7";
                }
                return val;
            }
        }
        #endregion

        #region
        // Event Handler
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every request does the admin check; the first one fills the filter list. The subsystem
            // list loads only when MonSystemType is "1".
            if (UserInfo.UserType != UserType.ADMIN_SYSTEM)
            {
                Logger.GetRoot().Error(string.Format("无权使用系统监控配置：{0}", UserInfo.UserID));
                AppUtil.GotoDefaultPage();
                // Returns right after the redirect call, so a non-admin request never loads the
                // lists.
                return;
            }

            if (!IsPostBack)
            {
                LoadAutoRebootSiteList();

                if (MonSystemType == "1")
                {
                    LoadSubSystemList();
                }
            }
            else if (Request.Form.Count > 0)
            {
                // __EVENTTARGET and __EVENTARGUMENT are the standard ASP.NET post back fields.
                // When the target is the page navigator, the argument is parsed with int.Parse as
                // the page number to load.
                string eventTarget = Request.Form["__EVENTTARGET"];
                if (gvSubSystemList.PageNavigator.ID.Equals(eventTarget))
                {
                    LoadSubSystemList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                }
            }
        }

        protected void LoadAutoRebootSiteList()
        {
            try
            {
                // The empty first value means no filter: GetCondition leaves AutoRebootSite unset
                // for it, "1" means true and "2" means false.
                ddlAutoRebootSiteList.Items.Add(new ListItem("请选择", ""));
                ddlAutoRebootSiteList.Items.Add(new ListItem("是", "1"));
                ddlAutoRebootSiteList.Items.Add(new ListItem("否", "2"));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载是否自动重启子系统网站列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载是否自动重启子系统网站列表");
            }
        }
        protected void LoadSubSystemList(int newPageNo = 1)
        {
            gvSubSystemList.IsClearSelectedItems = true;

            try
            {
                CAToneSubSystemInfoWebService ws = ObjectFactory.GetWebService<CAToneSubSystemInfoWebService>();
                SubSystemInfoModel condition = GetCondition();

                // The offset is (page - 1) times the page size, worked out in long; for example,
                // page 3 with 20 rows per page starts at row 40 and takes 20 rows.
                DBQueryFormat queryRange = new DBQueryFormat((long)(newPageNo - 1) * (long)gvSubSystemList.PageSize, gvSubSystemList.PageSize);
                ResResult resResult = ws.GetSubSystemInfoList(condition, queryRange);
                if (resResult.ErrCode == 0)
                {
                    // AutoID is set as the row key, and btnDelete_Click parses each selected value
                    // with long.Parse as the ID to delete.
                    gvSubSystemList.DataKeyNames = new string[] { "AutoID" };
                    gvSubSystemList.PageNavigator.TotalRowCount = resResult.Total;
                    gvSubSystemList.PageNavigator.PageNo = newPageNo;
                    // The navigator points at this page, so its post back lands in Page_Load and
                    // is sent on to LoadSubSystemList.
                    gvSubSystemList.PageNavigator.Url = AppUtil.ResolveUrl("~/sys/SysMonitorConfig.aspx");

                    gvSubSystemList.DataSource = resResult.List;
                    gvSubSystemList.DataBind();
                }
                else
                {
                    Logger.GetRoot().Error(resResult.ErrMsg);
                    tordenia.Util.ClientScript.ShowMessage(resResult.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载子系统列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载子系统列表");
            }
        }

        protected void SubSystemList_RowCommand(Object sender, GridViewRowEventArgs e)
        {
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // A new search always starts at page 1 with the current filter values.
            LoadSubSystemList();
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // 获取选中的项
            string[] selValues = gvSubSystemList.GetSelectedValues();
            // Starts as null so that, if every delete succeeds, it stays empty and the list is
            // reloaded. Appending to null works because string concatenation treats null as empty,
            // so two failures A and B give "A;B;".
            string showMsg = null;
            try
            {
                UserModel userInfo = UserInfo;
                CAToneSubSystemInfoWebService ws = ObjectFactory.GetWebService<CAToneSubSystemInfoWebService>();
                if (selValues != null && selValues.Length > 0)
                {
                    // Each selected ID is deleted by its own call. A failed call is logged and
                    // added to the message but the loop goes on, whereas an exception, such as a
                    // non-numeric value in long.Parse, ends the loop and replaces the collected
                    // messages.
                    foreach (string val in selValues)
                    {
                        ResResult resInfo = ws.DeleteSubSystemInfo(long.Parse(val), userInfo.UserID);
                        if (resInfo.ErrCode != 0)
                        {
                            Logger.GetRoot().Error(resInfo.ErrMsg);
                            showMsg += (resInfo.ErrMsg + ";");
                        }
                    }
                }
                else
                {
                    showMsg = "请选择子系统";
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("删除子系统时出现错误", ex);
                showMsg = "删除子系统时出现错误: " + ex.Message;
            }

            // When there is any message, even after some deletes succeeded, it is shown and the
            // list is not reloaded.
            if (!string.IsNullOrEmpty(showMsg))
            {
                tordenia.Util.ClientScript.ShowMessage(showMsg);
            }
            else
            {
                LoadSubSystemList();
            }
        }
        #endregion

        #region
        // Private Methods
        private SubSystemInfoModel GetCondition()
        {
            SubSystemInfoModel resultModel = new SubSystemInfoModel();
            // A blank or whitespace-only box leaves Code or Name unset so it does not filter;
            // otherwise the trimmed text is used.
            if (!string.IsNullOrEmpty(txtSubSystemCode.Text.Trim()))
            {
                resultModel.Code = txtSubSystemCode.Text.Trim();
            }

            if (!string.IsNullOrEmpty(txtUserName.Text.Trim()))
            {
                resultModel.Name = txtUserName.Text.Trim();
            }

            // For example, "1" sets AutoRebootSite to true, "2" sets it to false and "" leaves it
            // unset.
            string status = ddlAutoRebootSiteList.SelectedValue;
            if (status != "")
            {
                resultModel.AutoRebootSite = (status == "1");
            }
            return resultModel;
        }
        #endregion
    }
}
