/*
 * Admin page that lists remote gate-opening records for one parking area. Records are filtered by
 * credential type (plate number or parking card number), credential value and an inclusive date
 * range. On first load it fills the area and credential drop-downs, sets default dates from one
 * month back to today, and loads the list. Later postbacks from the grid's page navigator, the
 * search button and the reset button each reload the list through LoadList. LoadList runs only
 * after CheckCondition accepts the area and both dates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using tordenia.Util;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Car
{
    /// <summary>
    /// 远程开闸记录
    /// </summary>
    public class RemoteOpeningList : AdminPageBase
    {
        /// <summary>
        /// Protected fields are the page controls; they are used by name below.
        /// </summary>
        protected TordeniaToolbar ucPageHeader;
        protected HtmlGenericControl divPageList;
        protected HtmlGenericControl divPageList4Admin;
        protected BreadcrumbNav breadcrumbNav;
        protected DropDownList ddlCredentialType;
        protected TextBox txtSearchNo;
        protected DropDownList ddlAreaList;
        protected TextBox txtChargeTimeStart;
        protected TextBox txtChargeTimeEnd;
        protected LinkButton btnSearch;
        protected LinkButton btnReset;
        protected LinkButton btnExport;
        protected Label lblAmount;
        protected TordeniaGridView gvPageList;
        protected NoRecord divEmpty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Mobile and touch clients get the header's bottom bar.
                if (ClientSystem == ClientSystem.Mobile || ClientSystem == ClientSystem.Touch)
                {
                    this.ucPageHeader.ShowBottom = true;
                }
                // Only admins get the admin list view, the filled filters and an initial load.
                // Other users get no data on first load.
                if (AppUtil.IsAdmin)
                {
                    this.ucPageHeader.Visible = false;
                    divPageList.Visible = false;
                    divPageList4Admin.Visible = true;

                    LoadAreaList();
                    LoadCredentialType();
                    // The date boxes are read-only in the browser, so dates cannot be typed in by
                    // hand.
                    this.txtChargeTimeStart.Attributes.Add("readonly", "true");
                    this.txtChargeTimeEnd.Attributes.Add("readonly", "true");
                    // Reset must run before LoadList, because CheckCondition rejects an empty area
                    // or empty dates.
                    ResetSearchConditions();
                    LoadList();
                }
            }
            else if (Request.Form.Count > 0)
            {
                // Only postbacks raised by the grid's page navigator are handled here. Its event
                // argument is the page number, and a non-numeric argument throws from Int32.Parse
                // outside any catch.
                string eventTarget = Request.Form["__EVENTTARGET"];
                if (gvPageList.PageNavigator.ID.Equals(eventTarget))
                {
                    int newPageNo = Int32.Parse(Request.Form["__EVENTARGUMENT"]);
                    LoadList(newPageNo);
                }
            }

        }
        /// <summary>
        /// 加载远程开闸记录列表（分页）
        /// </summary>
        private void LoadList(int newPageNo = 1)
        {
            // CheckCondition shows its own messages, so failing here just leaves the grid as it
            // was.
            if (!CheckCondition())
            {
                return;
            }
            try
            {
                string credentialType = ddlCredentialType.SelectedValue;
                string credentialValue = txtSearchNo.Text;
                // The area value cannot be empty here, because CheckCondition rejects that case.
                int areaId = int.Parse(ddlAreaList.SelectedValue);
                // The time-of-day suffixes make both days inclusive: a day D becomes "D 00:00:00"
                // to "D 23:59:59".
                string chargeTimeStart = this.txtChargeTimeStart.Text.Trim() + " 00:00:00";
                string chargeTimeEnd = this.txtChargeTimeEnd.Text.Trim() + " 23:59:59";
                CAToneCarWebService carService = ObjectFactory.GetWebService<CAToneCarWebService>();


                // The service is called with the area, credential filter and the two time strings.
                ResResult result = carService.GetParkInInfo(areaId, credentialType, credentialValue, chargeTimeStart, chargeTimeEnd);
                // A non-zero ErrCode is logged and shown, and the grid keeps its previous rows.
                if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error(string.Format("无法加载远程开闸记录列表: {0}", result.ErrMsg));
                    tordenia.Util.ClientScript.ShowMessage("无法加载远程开闸记录列表");
                    return;
                }
                // Export is offered only when the current result has rows.
                if (result.List != null && result.List.Length > 0)
                {
                    btnExport.Visible = true;
                }
                else
                {
                    btnExport.Visible = false;
                }
                // The navigator is given the service's total count, and the grid is bound to the
                // returned rows.
                this.gvPageList.PageNavigator.TotalRowCount = result.Total;
                gvPageList.DataSource = result.List;
                gvPageList.DataBind();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载远程开闸记录列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载远程开闸记录列表");
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            LoadList();
        }

        /// <summary>
        /// 重置按钮单击事件
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            ResetSearchConditions();
            LoadList();
        }
        #region 数据绑定
        /// <summary>
        /// Data rows are recognised here, but nothing is changed on them.
        /// </summary>
        protected void List_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
            }
        }

        /// <summary>
        /// 行点击事件
        /// </summary>
        protected void List_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                // A "Del" command is recognised, but no action is taken for it.
                if (e.CommandName == "Del")
                {
                }
            }
            catch (Exception ex)
            {
                tordenia.Util.ClientScript.ShowMessage("操作失败");
                Logger.GetRoot().Error("操作远程开闸记录失败：", ex);
            }
        }
        #endregion


        #region private methods
        /// <summary>
        /// 加载场区列表
        /// </summary>
        private void LoadAreaList()
        {
            try
            {
                List<AreaParamsModel> areaParamsList = null;
                // A super admin sees every cached area; any other user sees only the areas cached
                // for their user id.
                if (UserInfo.UserType == tordenia.CATone.WSModel.UserType.AdminSuper)
                {
                    areaParamsList = AppUtil.GetAreaListFromCache();
                }
                else
                {
                    areaParamsList = AppUtil.GetAreaListFromCache(UserInfo.UserID);
                }

                this.ddlAreaList.DataSource = areaParamsList;
                // The drop-down shows AreaNo and posts back AreaID, which LoadList parses as an
                // int.
                this.ddlAreaList.DataTextField = "AreaNo";
                this.ddlAreaList.DataValueField = "AreaID";
                this.ddlAreaList.DataBind();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载车场列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载车场列表");
            }
        }

        /// <summary>
        /// 加载证件类型
        /// </summary>
        private void LoadCredentialType()
        {
            // The values "1" (plate) and "2" (card number) are passed unchanged to the service as
            // the credential type.
            this.ddlCredentialType.Items.Add(new ListItem("车牌号", "1"));
            this.ddlCredentialType.Items.Add(new ListItem("停车卡卡号", "2"));
        }
        /// <summary>
        /// 检查查询条件
        /// </summary>
        private bool CheckCondition()
        {
            // All three checks run, so each missing condition shows its own message before false
            // is returned.
            bool result = true;
            if (this.ddlAreaList.SelectedValue == "")
            {
                tordenia.Util.ClientScript.ShowMessage("请选择停车场");
                result = false;
            }
            if (string.IsNullOrEmpty(this.txtChargeTimeStart.Text.Trim()))
            {
                tordenia.Util.ClientScript.ShowMessage("请选择入场时间开始范围");
                result = false;
            }
            if (string.IsNullOrEmpty(this.txtChargeTimeEnd.Text.Trim()))
            {
                tordenia.Util.ClientScript.ShowMessage("请选择入场时间结束范围");
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 重置搜索条件
        /// </summary>
        private void ResetSearchConditions()
        {
            this.btnExport.Visible = false;
            this.txtSearchNo.Text = "";
            // Selects the first area and the plate-number credential type.
            this.ddlAreaList.SelectedIndex = 0;
            this.ddlCredentialType.SelectedIndex = 0;
            // The default range runs from one month before today to today, both as yyyy-MM-dd.
            this.txtChargeTimeStart.Text = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
            this.txtChargeTimeEnd.Text = DateTime.Now.ToString("yyyy-MM-dd");
        }
        #endregion
    }
}
