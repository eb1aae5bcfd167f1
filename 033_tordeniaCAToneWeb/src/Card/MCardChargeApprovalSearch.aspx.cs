/*
 * An admin search page for monthly-card cross-year extension approvals. On first load for an admin
 * it swaps the toolbar and normal list for the admin list, fills the area dropdown, resets the
 * filters, applies any areaId from the query string and loads page 1; non-admins get nothing
 * loaded. On postback only a pager click reloads a page directly, while the search and reset
 * buttons reload page 1 through their handlers. LoadList reads the filters via
 * GetMCardChargeApprovalModelCondition, asks the card web service for one page of rows and binds
 * the grid. GetStateName and CanCancelApprove are helpers for the grid markup.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.CATone.Web.Card
{
    public class MCardChargeApprovalSearch : AdminPageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected HtmlGenericControl divPageList;
        protected HtmlGenericControl divPageList4Admin;
        protected BreadcrumbNav breadcrumbNav;
        protected TextBox txtSearchNo;
        protected DropDownList ddlAreaList;
        protected LinkButton btnSearch;
        protected LinkButton btnReset;
        protected Label lblAmount;
        protected TordeniaGridView gvPageList;
        protected NoRecord divEmpty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (this.ClientSystem == ClientSystem.IPad || this.ClientSystem == ClientSystem.Mobile)
                {
                    ucPageHeader.ShowBottom = true;
                }

                if (AppUtil.IsAdmin)
                {
                    ucPageHeader.Visible = false;
                    divPageList.Visible = false;
                    divPageList4Admin.Visible = true;
                    LoadAreaList();
                    ResetSearchConditions();

                    // An areaId from the query string overrides the reset selection and must match
                    // one of the bound AreaID values. It is applied before LoadList, so the first
                    // list is already filtered by that area.
                    string areaId = Request.QueryString["areaId"];
                    if (!string.IsNullOrEmpty(areaId))
                    {
                        ddlAreaList.SelectedValue = areaId;
                    }

                    LoadList();
                }
            }
            else
            {
                // The pager posts back with __EVENTTARGET set to its own ID and the target page
                // number in __EVENTARGUMENT. Other postbacks, such as button clicks, are left to
                // their event handlers.
                if (Request.Form.Count > 0)
                {
                    string eventTarget = Request.Form["__EVENTTARGET"];
                    //点击翻页按钮后才重新加载列表
                    if (gvPageList.PageNavigator.ID.Equals(eventTarget))
                    {
                        LoadList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                    }
                }
            }
        }

        /// <summary>
        /// 加载月卡跨年延期审批列表
        /// </summary>
        private void LoadList(int newPageNo = 1)
        {
            MCardChargeApprovalModel condition = GetMCardChargeApprovalModelCondition();

            try
            {
                var ds = ObjectFactory.GetWebService<CAToneCardWebService>();
                // Rows to skip and rows to take. With a page size of 10, page 3 gives an offset of
                // (3 - 1) * 10 = 20 and a count of 10.
                DBQueryFormat query = new DBQueryFormat((newPageNo - 1) * gvPageList.PageNavigator.MaxRowCount, gvPageList.PageNavigator.MaxRowCount);
                // The area ID is passed both on its own and inside the condition. An empty area
                // selection arrives here as 0.
                ResResult resResult = ds.GetMCardChargeApprovalList(condition.AreaID,condition, query);
                
                // A non-zero ErrCode is logged and shown together with the service message, and
                // the grid is not rebound.
                if (resResult.ErrCode != 0)
                {
                    Logger.GetRoot().Error("获取月卡跨年延期审批记录列表时出现错误：" + resResult.ErrMsg);
                    tordenia.Util.ClientScript.ShowMessage("获取月卡跨年延期审批记录列表时出现错误："+resResult.ErrMsg);
                    return;
                }
                // Pager state is written only after a successful call: a page size of 10, the
                // current page, the total row count used to work out the page links, and the URL
                // those links point to.
                gvPageList.PageNavigator.MaxRowCount =10;
                gvPageList.PageNavigator.PageNo = newPageNo;
                gvPageList.PageNavigator.TotalRowCount = resResult.Total;
                gvPageList.PageNavigator.Url = AppUtil.ResolveUrl("~/Card/MCardChargeApprovalSearch.aspx");
                gvPageList.DataSource = resResult.List;
                gvPageList.DataBind();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载云端跨年延期审批列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载跨年延期审批列表");
            }
        }

        /// <summary>
        /// 查询记录
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Searching always restarts at page 1 with the current filter values.
            LoadList();
        }

        /// <summary>
        /// 重置查询条件
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Resetting blanks the card number and selects the first dropdown item before
            // reloading page 1.
            ResetSearchConditions();
            LoadList();
        }

        protected void PageList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
        }

        protected void PageList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
        }

        /// <summary>
        /// 加载场区列表
        /// </summary>
        private void LoadAreaList()
        {
            // Unlike the car search page, no placeholder item is inserted. When areas exist, the
            // first one is therefore the default selection.
            try
            {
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
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载车场列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载车场列表");
            }
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        protected MCardChargeApprovalModel GetMCardChargeApprovalModelCondition()
        {
            MCardChargeApprovalModel condition = new MCardChargeApprovalModel();
            condition.CardNo = txtSearchNo.Text.Trim();
            // An empty selection, as when no areas were bound, becomes AreaID 0. Otherwise the
            // selected AreaID text is converted to an integer.
            if (ddlAreaList.SelectedValue != "")
                condition.AreaID = Convert.ToInt32(ddlAreaList.SelectedValue);
            else
                condition.AreaID = 0;

            return condition;
        }

        /// <summary>
        /// 重置查询条件
        /// </summary>
        private void ResetSearchConditions()
        {
            this.txtSearchNo.Text = "";
            // Index 0 is the first bound area, because this page's dropdown has no blank item.
            this.ddlAreaList.SelectedIndex = 0;

        }
        /// <summary>
        /// Maps status codes 0, 1 and 2 to the unused, used and cancelled labels. Any other code,
        /// for example 5, falls to the default case and yields an empty string.
        /// </summary>
        public string GetStateName(int status)
        {
            string strStateName = "";
            //  0未使用，1已使用，2取消
            switch (status.ToString())
            {
                case "0":
                    {
                        strStateName = "未使用";
                        break;
                    }
                case "1":
                    {
                        strStateName = "已使用";
                        break;
                    }
                case "2":
                    {
                        strStateName = "取消";
                        break;
                    }
                default:
                    break;
            }
            return strStateName;
        }
        /// <summary>
        /// Returns true only for status 0, the code that GetStateName labels as unused.
        /// </summary>
        protected bool CanCancelApprove(int status)
        {
            //只有未使用的，才能取消审批
            return (status==0)?true:false;
        }
    }
}
