/*
 * Lists vehicle entry and exit records for an admin page. The records can be filtered by a search
 * number, a car park, and entry and exit date ranges, and are paged through the grid's own page
 * navigator. On first load the page fills the car park list, makes the four date boxes read-only,
 * resets the filters to today's exit date and loads page 1. Later postbacks from the navigator
 * reload the requested page. Every load rebuilds the filter model from the current controls, so
 * searching, resetting, deleting and paging all use the same conditions.
 */
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace tordenia.CATone.Web.Car
{
    public partial class ParkInOutSearch : AdminPageBase
    {
        #region 页面加载

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                #region 初始化页面

                // Must run before ResetSearchConditions, which selects index 0 of this list. With
                // exactly one car park there is no placeholder item, so index 0 is that car park.
                LoadAreaList();

                // Read-only is added as an HTML attribute rather than through the ReadOnly
                // property. Posted values are therefore still accepted on postback and read by
                // GetCarInOutModelCondition.
                txtInTimeStart.Attributes.Add("readonly", "true");
                txtInTimeEnd.Attributes.Add("readonly", "true");
                txtOutTimeStart.Attributes.Add("readonly", "true");
                txtOutTimeEnd.Attributes.Add("readonly", "true");

                ResetSearchConditions();

                LoadParkInOutList();

                #endregion
            }
            else
            {
                // 当页面中存在一个以上 GridView和分页控件导致回发时,不会引发Gridview等控件的事件.需要添加Request[__EVENTTARGET]的判断
                if (Request.Form.Count > 0)
                {
                    // __EVENTTARGET names the control that caused the postback, and
                    // __EVENTARGUMENT carries the requested page number. Only postbacks whose
                    // target equals the navigator's ID reload the list here.
                    string uniqueID = Request.Form["__EVENTTARGET"];
                    if (gvOrderList.PageNavigator.ID.Equals(uniqueID))
                    {
                        LoadParkInOutList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                    }
                }
            }
        }
        #endregion

        #region 加载数据

        /// <summary>
        /// 加载车辆进出列表
        /// </summary>
        /// <param name="newPageNo">加载目标页,默认为1</param>
        private void LoadParkInOutList(int newPageNo = 1)
        {
            // The model is built before the try, so an exception while reading the filter controls
            // is not handled by this method's catch.
            CarInOutModel model = GetCarInOutModelCondition();

            try
            {
                // The offset is computed in long because the cast applies to newPageNo - 1 before
                // the multiplication. For example, page 3 with MaxRowCount 20 gives offset 40 and
                // count 20.
                DBQueryFormat qf = new DBQueryFormat((long)(newPageNo - 1) * gvOrderList.PageNavigator.MaxRowCount,
                    gvOrderList.PageNavigator.MaxRowCount);

                CAToneCarWebService s = ObjectFactory.GetWebService<CAToneCarWebService>();

                ResResult res = s.GetCarInOutList(model, qf);

                // On a non-zero ErrCode the grid, the navigator and the export button keep their
                // previous state.
                if (res.ErrCode != 0)
                {
                    Logger.GetRoot().Error(string.Format("无法加载车辆进出记录列表: {0}", res.ErrMsg));
                    Util.ClientScript.ShowMessage("无法加载车辆进出记录列表");
                    return;
                }


                // Export is offered only when the page just loaded has at least one row.
                if (res.List != null && res.List.Length > 0)
                {
                    btnExport.Visible = true;
                }
                else
                {
                    btnExport.Visible = false;
                }

                // Navigator state changes only after a successful call, so a failed load leaves
                // the previous page number and total in place.
                gvOrderList.PageNavigator.PageNo = newPageNo;

                gvOrderList.PageNavigator.TotalRowCount = res.Total;
                gvOrderList.PageNavigator.Url = AppUtil.ResolveUrl("~/Car/ParkInOutSearch.aspx", null, false, false);
                gvOrderList.DataSource = res.List;
                gvOrderList.DataBind();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载车辆进出记录列表", ex);
                Util.ClientScript.ShowMessage("无法加载车辆进出记录列表");
            }
        }
        #endregion

        #region 搜索.重置条件
        /// <summary>
        /// A search always restarts at page 1.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            LoadParkInOutList();
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            ResetSearchConditions();

            LoadParkInOutList();
        }
        #endregion

        #region GridView事件

        protected void List_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
            }
        }

        /// <summary>
        /// Only the "Del" command is handled. CommandArgument must be "areaId,noticeId", for
        /// example "12,345" gives AreaID 12 and NoticeID 345. A missing part or a non-numeric part
        /// throws, and the catch shows the generic failure message.
        /// </summary>
        protected void List_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Del")
                {
                    string[] strs = e.CommandArgument.ToString().Split(',');

                    int AreaID = Convert.ToInt32(strs[0]);
                    int NoticeID = Convert.ToInt32(strs[1]);

                    CAToneCarWebService s = ObjectFactory.GetWebService<CAToneCarWebService>();
                    tordenia.CATone.WSModel.ResResult rr = s.DeleteOutPark(AreaID, NoticeID);

                    if (rr.ErrCode == 0)
                    {
                        Util.ClientScript.ShowMessage("删除成功");
                        // After a successful delete the list returns to page 1, not to the current
                        // page.
                        LoadParkInOutList();
                    }
                    else
                    {
                        Util.ClientScript.ShowMessage("删除失败：" + rr.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Util.ClientScript.ShowMessage("操作失败");

                Logger.GetRoot().Error("操作车辆进出记录失败：", ex);
            }
        }
        #endregion

        #region 加载车场
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void LoadAreaList()
        {
            try
            {
                List<AreaParamsModel> list = null;

                // Admins see every cached car park; other users see only the car parks cached for
                // their user ID.
                if (UserInfo.UserType == UserType.Admin)
                {
                    // 如果是管理员
                    list = AppUtil.GetAreaListFromCache();
                }
                else
                {
                    // 如果是操作员
                    list = AppUtil.GetAreaListFromCache(UserInfo.UserID);
                }

                ddlAreaList.DataSource = list;
                ddlAreaList.DataTextField = "AreaNo";
                ddlAreaList.DataValueField = "AreaID";
                ddlAreaList.DataBind();

                // The empty-valued placeholder is added when the list is null or has zero or
                // several entries. A single car park is left preselected, so it filters by
                // default.
                if (list == null || list.Count != 1)
                {
                    ddlAreaList.Items.Insert(0, new ListItem("请选择车场", ""));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载车场列表", ex);
                Util.ClientScript.ShowMessage("无法加载车场列表");
            }
        }
        #endregion

        #region 查询条件
        /// <summary>
        /// A selected car park takes precedence. With no car park selected, non-admin users are
        /// limited by their UserID, and admins get no car park filter at all.
        /// </summary>
        protected CarInOutModel GetCarInOutModelCondition()
        {
            CarInOutModel model = new CarInOutModel();

            UserModel user = UserUtil.GetUserInfo();

            // 输入的编号
            model.SearchNo = txtSearchNo.Text.Trim();

            // 车场编号
            if (ddlAreaList.SelectedValue != "")
            {
                model.AreaID = int.Parse(ddlAreaList.SelectedValue);
            }
            else if (user != null && user.UserType != UserType.Admin)
            {
                model.UserID = user.UserID;
            }

            // 进场时间
            if (!string.IsNullOrEmpty(txtInTimeStart.Text.Trim()))
            {
                // The entry-time range is sent as ChargeTimeStart and ChargeTimeEnd. Start days
                // parse as short dates, while end days get " 23:59:59" appended so the whole end
                // day is included.
                model.ChargeTimeStart = DateUtil.FromShort(txtInTimeStart.Text.Trim());
            }
            if (!string.IsNullOrEmpty(txtInTimeEnd.Text.Trim()))
            {
                model.ChargeTimeEnd = DateUtil.FromLong(txtInTimeEnd.Text.Trim() + " 23:59:59");
            }

            // 离场时间
            if (!string.IsNullOrEmpty(txtOutTimeStart.Text.Trim()))
            {
                model.OutTimeStart = DateUtil.FromShort(txtOutTimeStart.Text.Trim());
            }
            if (!string.IsNullOrEmpty(txtOutTimeEnd.Text.Trim()))
            {
                model.OutTimeEnd = DateUtil.FromLong(txtOutTimeEnd.Text.Trim() + " 23:59:59");
            }

            return model;
        }

        private void ResetSearchConditions()
        {
            btnExport.Visible = false;
            txtSearchNo.Text = "";
            ddlAreaList.SelectedIndex = 0;

            // Only the exit range is defaulted, to today for both ends. The entry-date boxes are
            // not cleared here, so their values survive a reset.
            txtOutTimeStart.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txtOutTimeEnd.Text = txtOutTimeStart.Text;
        }
        #endregion

        #region 其他

        /// <summary>
        /// Returns an empty string both for a date DateUtil treats as empty and when formatting
        /// throws.
        /// </summary>
        protected string FormatDateTime(DateTime datetime)
        {
            try
            {
                return DateUtil.IsEmpty(datetime) ? "" : DateUtil.Format(datetime);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #endregion

    }
}
