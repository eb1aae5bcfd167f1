/*
 * Admin page that searches approval records for monthly cards applied for online. Records can be
 * filtered by plate, name, mobile and parking area. On first load it fills the area list, clears
 * the filters, and preselects the area given in the "areaId" query string if there is one, then
 * loads page 1. Postbacks from the grid's page navigator load the requested page. The search and
 * reset buttons reload page 1 from the filter model built by
 * GetMonthlyCardOnlinePayModelCondition. GetStateName and CanCancelApprove turn a numeric approval
 * status into display text and a yes/no flag.
 */
using System;
using System.Collections.Generic;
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

namespace tordenia.CATone.Web.Card
{
    /// <summary>
    /// 月卡在线办理审批记录查询
    /// </summary>
    public class MonthlyCardOnlinePaySearch : AdminPageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected HtmlGenericControl divPageList;
        protected HtmlGenericControl divPageList4Admin;
        protected BreadcrumbNav breadcrumbNav;
        protected TextBox txtLicensePlate;
        protected TextBox txtName;
        protected TextBox txtMobile;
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
                if (ClientSystem == ClientSystem.Mobile || ClientSystem == ClientSystem.Touch)
                {
                    this.ucPageHeader.ShowBottom = true;
                }
                // Only admins get the filters filled and the list loaded on first load.
                if (AppUtil.IsAdmin)
                {
                    this.ucPageHeader.Visible = false;
                    divPageList.Visible = false;
                    divPageList4Admin.Visible = true;

                    LoadAreaList();
                    ResetSearchConditions();

                    string areaId = Request.QueryString["areaId"];
                    if (!String.IsNullOrEmpty(areaId))
                    {
                        // This runs outside any try. If the value is not among the bound areas,
                        // ASP.NET's SelectedValue setter throws.
                        this.ddlAreaList.SelectedValue = areaId;
                    }
                    LoadList();
                }
            }
            else if (Request.Form.Count > 0)
            {
                // Only the grid navigator's postback is handled. Its event argument must be an
                // integer page number.
                string eventTarget = Request.Form["__EVENTTARGET"];
                if (gvPageList.PageNavigator.ID.Equals(eventTarget))
                {
                    int newPageNo = Int32.Parse(Request.Form["__EVENTARGUMENT"]);
                    LoadList(newPageNo);
                }
            }
        }

        /// <summary>
        /// 加载月卡在线办理审批记录列表（分页）
        /// </summary>
        private void LoadList(int newPageNo = 1)
        {
            // The filter model is built outside the try block. An exception while reading the
            // filters is therefore not caught here.
            MonthlyCardOnlinePayModel model = GetMonthlyCardOnlinePayModelCondition();
            try
            {
                CAToneCardWebService cardService = ObjectFactory.GetWebService<CAToneCardWebService>();
                // The page number becomes an offset and a row count. With 10 rows per page, page 3
                // gives offset 20 and count 10.
                DBQueryFormat queryFormat = new DBQueryFormat((newPageNo - 1) * this.gvPageList.PageNavigator.MaxRowCount, this.gvPageList.PageNavigator.MaxRowCount);

                // The area id is passed both on its own and inside the model.
                ResResult result = cardService.GetMonthlyCardOnlinePayList(model.AreaID, model, queryFormat);
                // A service error is logged and shown to the user with its message, and the grid
                // is left unchanged.
                if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error("获取月卡在线办理审批记录时出现错误：" + result.ErrMsg);
                    tordenia.Util.ClientScript.ShowMessage("获取月卡在线办理审批记录时出现错误：" + result.ErrMsg);
                    return;
                }

                // The row count is set to 10 only after the query. The query itself used whatever
                // MaxRowCount held before this line.
                this.gvPageList.PageNavigator.MaxRowCount = 10;
                this.gvPageList.PageNavigator.PageNo = newPageNo;
                this.gvPageList.PageNavigator.TotalRowCount = result.Total;
                // The navigator builds its page links from this URL.
                this.gvPageList.PageNavigator.Url = AppUtil.ResolveUrl("~/Card/MonthlyCardOnlinePaySearch.aspx");

                this.gvPageList.DataSource = result.List;
                this.gvPageList.DataBind();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载云端月卡在线办理审批记录", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载云端月卡在线办理审批记录");
            }
        }

        /// <summary>
        /// 搜索按钮点击事件
        /// </summary>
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
        /// 月卡列表数据绑定
        /// </summary> 
        protected void PageList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
        }

        protected void PageList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
        }
        #endregion

        #region 数据加载
        /// <summary>
        /// 加载停车场列表
        /// </summary>
        private void LoadAreaList()
        {
            try
            {
                List<AreaParamsModel> areaParamsList = null;
                if (UserInfo.UserType == tordenia.CATone.WSModel.UserType.AdminSuper)
                {
                    areaParamsList = AppUtil.GetAreaListFromCache();
                }
                else
                {
                    areaParamsList = AppUtil.GetAreaListFromCache(UserInfo.UserID);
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
        #endregion
        #region 查询条件
        /// <summary>
        /// 获取搜索条件
        /// </summary>
        protected MonthlyCardOnlinePayModel GetMonthlyCardOnlinePayModelCondition()
        {
            MonthlyCardOnlinePayModel model = new MonthlyCardOnlinePayModel();
            model.Name = this.txtName.Text.Trim();
            model.Mobile = this.txtMobile.Text.Trim();
            model.LicensePlate = this.txtLicensePlate.Text.Trim();
            if (this.ddlAreaList.SelectedValue != "")
            {
                // An empty area selection gives AreaID 0.
                model.AreaID = Convert.ToInt32(ddlAreaList.SelectedValue);
            }
            else {
                model.AreaID =0;
            }
            return model;
        }

        /// <summary>
        /// 重置搜索条件
        /// </summary>
        private void ResetSearchConditions()
        {
            this.txtLicensePlate.Text = "";
            this.txtMobile.Text = "";
            this.txtName.Text = "";
            // Reset clears the three text filters and selects the first area in the list.
            this.ddlAreaList.SelectedIndex = 0;
        }
        #endregion

        #region 状态显示
        /// <summary>
        /// 查看办理状态
        /// </summary>
        public string GetStateName(int status)
        {
           
            string okState = "";
            // Status 0, 1 and 2 map to not approved, approved and rejected. Any other value yields
            // an empty string.
            switch (status.ToString())
            {
                case "0":
                    okState = "未审批";
                    break;
                case "1":
                    okState = "已审批通过";
                    break;
                case "2":
                    okState = "已审批未通过";
                    break;
          }
            return okState;
        }

        /// <summary>
        /// Returns true only for status 0.
        /// </summary>
        protected bool CanCancelApprove(int status)
        {
            //状态变为未审批才能撤销审批结果
            return status == 0;
        }
        #endregion
    }
}
