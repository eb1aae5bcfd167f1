/*
 * Searches for cars currently recorded inside a parking area and shows the results in a grid for
 * administrators. On the first request, an admin gets the area list, the credential-type list,
 * default search values and an initial search. Other users only get the mobile toolbar setting and
 * the markup defaults. Every search goes through LoadList, which checks the conditions with
 * CheckCondition and then sends the area, credential type, search text and a whole-day time range
 * to the car web service. Pager postbacks are recognised in Page_Load and sent back into LoadList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using tordenia.Util;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Car
{
    public class RemoteOpening : AdminPageBase
    {
        protected TordeniaToolbar ucPageHeader;
        /// <summary>
        /// For admins, divPageList is hidden and divPageList4Admin is shown on the first request;
        /// for other users, both keep the visibility set in the markup.
        /// </summary>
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
                // Mobile clients get the toolbar's bottom bar, and this check runs for every user,
                // admin or not.
                if (ClientSystem == ClientSystem.Android || ClientSystem == ClientSystem.IPhone)
                {
                    this.ucPageHeader.ShowBottom = true;
                }

                if (AppUtil.IsAdmin)
                {
                    this.ucPageHeader.Visible = false;
                    this.divPageList.Visible = false;
                    this.divPageList4Admin.Visible = true;

                    this.LoadAreaList();
                    this.LoadCredentialType();
                    // The readonly attribute only blocks typing in the browser; the server still
                    // reads whatever date text is posted back.
                    this.txtChargeTimeStart.Attributes.Add("readonly", "true");
                    this.txtChargeTimeEnd.Attributes.Add("readonly", "true");

                    // Resetting before the first LoadList fills both date boxes and selects the
                    // first area, so CheckCondition passes on the initial load when at least one
                    // area exists.
                    this.ResetSearchConditions();
                    this.LoadList();
                }
            }
            else
            {
                // A pager click posts back with __EVENTTARGET set to the navigator's ID and the
                // page number in __EVENTARGUMENT; a non-numeric argument makes int.Parse throw.
                if (Request.Form.Count > 0)
                {
                    string eventTarget = Request.Form["__EVENTTARGET"];
                    if (this.gvPageList.PageNavigator.ID.Equals(eventTarget))
                    {
                        this.LoadList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                    }
                }
            }
        }

        private void LoadList(int newPageNo = 1)
        {
            // Failed conditions have already shown their messages in CheckCondition, so the grid
            // is left as it was.
            if (!this.CheckCondition())
            {
                return;
            }

            try
            {
                string type = this.ddlCredentialType.SelectedValue;
                string numberStr = this.txtSearchNo.Text;

                // CheckCondition has already rejected an empty area value; the value is the AreaID
                // bound in LoadAreaList.
                int areaID = int.Parse(this.ddlAreaList.SelectedValue);
                // The dates are padded to whole-day bounds: a start day D and an end day E become
                // "D 00:00:00" and "E 23:59:59", so records on both end days are included.
                string timeStart = this.txtChargeTimeStart.Text.Trim() + " 00:00:00";
                string timeEnd = this.txtChargeTimeEnd.Text.Trim()+ " 23:59:59";

                CAToneCarWebService ws = ObjectFactory.GetWebService<CAToneCarWebService>();
                ResResult res = ws.GetParkInInfo(areaID, type,numberStr,timeStart,timeEnd);

                // A service error is logged with its message, but the user sees only a generic
                // alert and the grid keeps its previous rows.
                if (res.ErrCode != 0)
                {
                    Logger.GetRoot().Error(string.Format("无法加载车场场内车记录列表: {0}", res.ErrMsg));
                    tordenia.Util.ClientScript.ShowMessage("无法加载车场场内车记录列表");
                    return;
                }

                // Export is offered only when the search returned at least one row.
                if (res.List != null && res.List.Length > 0)
                {
                    this.btnExport.Visible = true;
                }
                else
                {
                    this.btnExport.Visible = false;
                }

                // The navigator's total comes from res.Total, the count reported by the service,
                // not from the length of the returned list.
                this.gvPageList.PageNavigator.TotalRowCount = res.Total;
                this.gvPageList.DataSource = res.List;
                this.gvPageList.DataBind();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载车场场内车记录列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载车场场内车记录列表");
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.LoadList();
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            this.ResetSearchConditions();
            this.LoadList();
        }

        protected void List_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
            }
        }

        protected void List_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Del")
                {
                }
            }
            catch (Exception ex)
            {
                tordenia.Util.ClientScript.ShowMessage("操作失败");

                Logger.GetRoot().Error("操作车场场内车记录失败：", ex);
            }
        }

        /// <summary>
        /// System administrators get every cached area, while any other user gets only the areas
        /// cached for their user ID. No placeholder item is inserted, so the first area is the
        /// default selection. On failure, only an alert is shown.
        /// </summary>
        private void LoadAreaList()
        {
            try
            {
                List<AreaParamsModel> areaParamsList = null;
                if (this.UserInfo.UserType == UserType.Admin_System)
                {
                    areaParamsList = AppUtil.GetAreaListFromCache();
                }
                else
                {
                    areaParamsList = AppUtil.GetAreaListFromCache(this.UserInfo.UserID);
                }
                this.ddlAreaList.DataSource = areaParamsList;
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
        /// The values "1" and "2" are what LoadList sends as the credential type. The items are
        /// added only on the first request and are kept across postbacks by view state.
        /// </summary>
        private void LoadCredentialType()
        {
            this.ddlCredentialType.Items.Add(new ListItem("车牌号", "1"));
            this.ddlCredentialType.Items.Add(new ListItem("停车卡卡号", "2"));
        }

        /// <summary>
        /// Every check runs even after one has failed, so an empty area and two empty dates produce
        /// three separate messages.
        /// </summary>
        private bool CheckCondition()
        {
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
        /// Sets a default range from one month ago to today and selects the first entry in both
        /// lists, so it must run after those lists are filled. Export stays hidden until a load
        /// returns rows.
        /// </summary>
        private void ResetSearchConditions()
        {
            this.btnExport.Visible = false;
            this.txtSearchNo.Text = "";
            this.ddlAreaList.SelectedIndex = 0;
            this.ddlCredentialType.SelectedIndex = 0;
            this.txtChargeTimeStart.Text = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
            this.txtChargeTimeEnd.Text = DateTime.Now.ToString("yyyy-MM-dd");
        }
    }
}
