/*
 * Searches intercom call records by area, request date range, caller type, device name and status,
 * and shows them in a paged grid. Page_Load fills the filter lists and sets default conditions
 * through ResetSearchConditions, then loads page 1. After that, the grid's page navigator posts
 * back a page number. GetConditions turns the controls into a query model that also carries the
 * current user's type and ID, and LoadIntercomList sends it with a paging format to the intercom
 * record service. GetStatusName and CalcTime are protected helpers that page markup can use to
 * show a record's status and call duration.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using tordenia.os.CATone;
using tordenia.os.CATone.IntercomRecord;
using tordenia.os.Util;
using IntercomRecordModel = tordenia.CATone.WSModel.IntercomRecordModel;
using DBQueryFormat = tordenia.CATone.WSModel.DBQueryFormat;
using ObjectFactory = tordenia.Util.ObjectFactory;
using Logger = tordenia.Util.Logger;
using IntercomStatus = tordenia.CATone.WSModel.IntercomStatus;

namespace tordenia.CATone.Web.Intercom
{
    public partial class IntercomRecordSearch : AdminPageBase
    {
        /// <summary>
        /// Four user types are listed: super admin, area admin, area operator and intercom admin.
        /// </summary>
        private UserType[] CurrentAdminAccessRights = { UserType.SuperAdmin, UserType.AreaAdmin, UserType.AreaOperator ,UserType.IntercomAdmin};

        public IntercomRecordSearch()
        {
            // Assigning in the constructor sets AdminAccessRights before any page event of the
            // request runs.
            this.AdminAccessRights = this.CurrentAdminAccessRights;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.LoadAreaList();
                this.LoadRequestSource();
                this.LoadStatusList();
                // The date boxes are rendered read-only, so the browser does not let their text be
                // typed in directly.
                this.txtRequestDateTimeStart.Attributes.Add("readonly", "true");
                this.txtRequestDateTimeEnd.Attributes.Add("readonly", "true");

                // Defaults are applied before the first load, so the first list covers the last
                // seven days and all other filters.
                this.ResetSearchConditions();
                this.LoadIntercomList();
            }
            else if(Request.Form.Count > 0)
            {
                var eventTarget = Request.Form["__EVENTTARGET"];
                //下一页
                if (this.gvIntercomList.PageNavigator.ID.Equals(eventTarget))
                {
                    // __EVENTARGUMENT holds the target page number when the grid's page navigator
                    // raised the postback.
                    this.LoadIntercomList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                }
            }
        }

        protected void LoadStatusList()
        {
            try
            {
                // The empty "all" value makes GetConditions skip the status filter. The other
                // values are the text of IntercomStatus members, which GetConditions parses with
                // int.Parse, so they must be integer text.
                this.ddlStatus.Items.Add(new ListItem("全部", ""));
                this.ddlStatus.Items.Add(new ListItem("完成", IntercomStatus.OK.ToString()));
                this.ddlStatus.Items.Add(new ListItem("呼叫中", IntercomStatus.Calling.ToString()));
                this.ddlStatus.Items.Add(new ListItem("接通中", IntercomStatus.Connecting.ToString()));
                this.ddlStatus.Items.Add(new ListItem("通话中", IntercomStatus.Saying.ToString()));
                this.ddlStatus.Items.Add(new ListItem("呼叫失败", IntercomStatus.CallFailed.ToString()));
                this.ddlStatus.Items.Add(new ListItem("忽略", IntercomStatus.Ignore.ToString()));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载状态列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载状态列表");
            }
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.LoadIntercomList();
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            this.ResetSearchConditions();
            this.LoadIntercomList();
        }


        protected void IntercomList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
            }
        }

        protected void LoadAreaList()
        {
            try
            {
                // Intercom admins see only the areas in their intercom admin rights, labelled by
                // area name. Other users see cached areas labelled by area number.
                if (this.UserInfo.UserType == UserType.IntercomAdmin)
                {
                    //根据AdminID查询管理员可见的区域
                    var caToneIntercomAdminRightWebService = ObjectFactory.GetWebService<CAToneIntercomAdminRightWebService>();
                    var resResult = caToneIntercomAdminRightWebService.GetIntercomAdminRightList(this.UserInfo.UserID);
                    // On a service error the list is left unbound with no placeholder, and the
                    // service's message is shown.
                    if (resResult.ErrCode != 0)
                    {
                        Logger.GetRoot().Error("无法加载场区列表: " + resResult.ErrMsg);
                        tordenia.Util.ClientScript.ShowMessage(resResult.ErrMsg);
                    }
                    else
                    {
                        this.ddlAreaList.DataSource = resResult.List;
                        this.ddlAreaList.DataTextField = "AreaName";
                        this.ddlAreaList.DataValueField = "AreaID";
                        this.ddlAreaList.DataBind();
                        // The placeholder is added unless exactly one area is returned, so a
                        // single area is preselected.
                        if (resResult.List == null || resResult.List.Length != 1)
                        {
                            this.ddlAreaList.Items.Insert(0, new ListItem("请选择场区", ""));
                        }
                    }
                }
                else
                {
                    List<AreaParamsModel> listAreaList = null;
                    if (this.UserInfo.UserType == UserType.SuperAdmin)
                    {
                        listAreaList = AppUtil.GetAreaListFromCache();
                    }
                    else
                    {
                        listAreaList = AppUtil.GetAreaListFromCache(this.UserInfo.UserID);
                    }
                    this.ddlAreaList.DataSource = listAreaList;
                    this.ddlAreaList.DataTextField = "AreaNo";
                    this.ddlAreaList.DataValueField = "AreaID";
                    this.ddlAreaList.DataBind();
                    if (listAreaList == null || listAreaList.Count != 1)
                    {
                        this.ddlAreaList.Items.Insert(0, new ListItem("请选择场区", ""));
                    }
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法加载场区列表", e);
                tordenia.Util.ClientScript.ShowMessage("无法加载场区列表");
            }
        }

        protected void LoadRequestSource()
        {
            try
            {
                // Empty means any caller. The values 1 and 2 are sent as RequestSource.
                this.ddlRequestSource.Items.Add(new ListItem("全部", ""));
                this.ddlRequestSource.Items.Add(new ListItem("设备", "1"));
                this.ddlRequestSource.Items.Add(new ListItem("终台", "2"));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载呼叫方列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载呼叫方列表");
            }
        }

        /// <summary>
        /// 重置搜索条件
        /// </summary>
        protected void ResetSearchConditions()
        {
            var now = DateTime.Now;
            // Index 0 is the placeholder when there is one, or the only area otherwise.
            this.ddlAreaList.SelectedIndex = 0;
            // The range covers seven calendar days including today. For example, if today is day
            // 10, the start is day 4 and the end is day 10.
            this.txtRequestDateTimeStart.Text = now.AddDays(-6).ToString("yyyy-MM-dd");
            this.txtRequestDateTimeEnd.Text = now.ToString("yyyy-MM-dd");
            this.txtDeviceName.Text = "";
            // The empty value selects the "all" entry.
            this.ddlRequestSource.SelectedValue = "";
            this.ddlStatus.SelectedIndex = 0;
        }

        protected void LoadIntercomList(int newPageNo = 1)
        {
            //获取查询条件
            var cond = this.GetConditions();
            try
            {
                // Page size comes from the grid's page navigator. For example, page 2 with 15 rows
                // per page reads from offset 15 and takes 15 rows.
                var dbQueryFormat = new DBQueryFormat((newPageNo - 1) * this.gvIntercomList.PageNavigator.MaxRowCount, this.gvIntercomList.PageNavigator.MaxRowCount);
                var caToneIntercomRecordWebService = ObjectFactory.GetWebService<CAToneIntercomRecordWebService>();
                var resResult = caToneIntercomRecordWebService.GetIntercomRecordList(cond, dbQueryFormat);
                // A non-zero ErrCode leaves the grid as it was and shows the service's message.
                if (resResult.ErrCode != 0)
                {
                    Logger.GetRoot().Error("无法加载对讲记录列表: " + resResult.ErrMsg);
                    tordenia.Util.ClientScript.ShowMessage(resResult.ErrMsg);
                    return;
                }
                //绑定页码组件参数
                this.gvIntercomList.PageNavigator.TotalRowCount = resResult.Total;
                this.gvIntercomList.PageNavigator.PageNo = newPageNo;
                this.gvIntercomList.PageNavigator.Url = AppUtil.ResolveUrl("~/Intercom/IntercomRecordSearch.aspx");

                //绑定列表
                this.gvIntercomList.DataSource = resResult.List;
                this.gvIntercomList.DataBind();

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载对讲记录列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载对讲记录列表");
                return;
            }
        }

        protected string GetStatusName(int status)
        {
            // The status code is turned into a display name by IntercomRecordUtil.
            return IntercomRecordUtil.GetIntercomStatusName(status);
        }

        protected string CalcTime(int status, DateTime startTime, DateTime endTime)
        {
            // 计算对讲的时长
            if (status == IntercomStatus.OK || status == IntercomStatus.Saying)
            {
                return tordenia.os.Util.DateUtil.CalcTime(startTime, endTime);
            }
            else
            {

                return string.Empty;
            }
        }

        protected IntercomRecordModel GetConditions()
        {
            var queryModel = new IntercomRecordModel();
            // No area selected is sent as AreaID -1.
            if (ddlAreaList.SelectedValue != "")
            {
                queryModel.AreaID = int.Parse(ddlAreaList.SelectedValue);
            }
            else
            {
                queryModel.AreaID = -1;
            }
            if (!string.IsNullOrEmpty(this.txtRequestDateTimeStart.Text.Trim()))
            {
                // The start is read as a short date, the date the box holds.
                queryModel.RequestDateTimeStart = tordenia.Util.DateUtil.FromShort(this.txtRequestDateTimeStart.Text.Trim());
            }
            if (!string.IsNullOrEmpty(this.txtRequestDateTimeEnd.Text.Trim()))
            {
                // " 23:59:59" is added so that records from anywhere in the end day match. For
                // example, an end of day 10 becomes 23:59:59 on day 10.
                queryModel.RequestDateTimeEnd = tordenia.Util.DateUtil.FromLong(this.txtRequestDateTimeEnd.Text.Trim()+" 23:59:59");
            }
            if (this.ddlRequestSource.SelectedValue != "")
            {
                queryModel.RequestSource = int.Parse(this.ddlRequestSource.SelectedValue);
            }
            // DeviceName is always set, possibly to an empty string, unlike the filters around it.
            queryModel.DeviceName = this.txtDeviceName.Text.Trim();
            if (this.ddlStatus.SelectedValue != "")
            {
                queryModel.Status = int.Parse(this.ddlStatus.SelectedValue);
            }

            // The viewer's user type and ID go into the query along with the filters.
            queryModel.SearchUserType = this.UserInfo.UserType;
            queryModel.SearchUserID = this.UserInfo.UserID;

            return queryModel;
        }
    }
}
