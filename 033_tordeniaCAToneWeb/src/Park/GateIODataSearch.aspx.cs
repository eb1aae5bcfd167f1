/*
 * Searches gate in/out records by area, card number, user name, mobile, gate name, direction and a
 * date range, showing them page by page. With an orderNo query value, the page only hides its
 * header on mobile or WeiXin and skips all list setup. Otherwise the organization tree is
 * configured on every request, admins get the filter panel and page 1 on first load, and pager
 * postbacks reload the requested page. GetCondition turns the current control values into the
 * service condition that LoadOrderList sends with a page size of 10.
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

namespace tordenia.CATone.Web.Park
{
    public class GateIODataSearch : PageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected HtmlGenericControl divGateIOList;
        protected HtmlGenericControl divGateIOList4Admin;
        protected BreadcrumbNav breadcrumbNav;
        protected OrganizationTree organizationTree;
        protected TextBox txtCardNo;
        protected TextBox txtUserName;
        protected TextBox txtMobile;
        protected TextBox txtGateName;
        protected DropDownList ddlIOFlag;
        protected TextBox txtBeginDate;
        protected TextBox txtEndDate;
        protected LinkButton btnSearch;
        protected LinkButton btnReset;
        protected TordeniaGridView gvOrderList;
        protected NoRecord divEmpty;

        public int CurrentUserId
        {
            get
            {
                return this.UserID;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["orderNo"]))
            {
                if (this.ClientSystem == ClientSystem.MobilePhone || this.ClientSystem == ClientSystem.WeiXin)
                {
                    ucPageHeader.Visible = false;
                }
            }
            else
            {
                // This sits outside the IsPostBack check, so the tree gets its user and view mode
                // on every request, including the postbacks that read its selection.
                organizationTree.UserInfo = this.UserInfo;
                // The tree uses multi-select over the organization when organizations are enabled,
                // otherwise a plain area list.
                if (AppUtil.EnableOrganization)
                {
                    organizationTree.ViewMode = OrganizationTreeViewMode.MultSelectArea;
                }
                else
                {
                    organizationTree.ViewMode = OrganizationTreeViewMode.OnlyAreaList;
                }
                if (!IsPostBack)
                {
                    //手机端或微信端，显示底部菜单
                    if (ClientSystem == Util.ClientSystem.MobilePhone || ClientSystem == Util.ClientSystem.WeiXin)
                    {
                        ucPageHeader.ShowBottom = true;
                    }
                    if (AppUtil.IsAdmin)
                    {
                        ucPageHeader.Visible = false;
                        divGateIOList.Visible = false;
                        divGateIOList4Admin.Visible = true;

                        // Only the plain area-list mode is filled here; with organizations enabled
                        // this page does not call LoadAreaList.
                        if (!AppUtil.EnableOrganization)
                        {
                            organizationTree.LoadAreaList();
                        }
                        // The direction items must exist before ResetSearchConditions sets
                        // SelectedIndex to 0, which points at the placeholder.
                        this.LoadIOFlagList();
                       
                        txtBeginDate.Attributes.Add("readonly", "true");
                        txtEndDate.Attributes.Add("readonly", "true");
                        ResetSearchConditions();
                        LoadOrderList();
                    }
                    else
                    {
                        divGateIOList.Visible = true;
                        divGateIOList4Admin.Visible = false;
                    }
                }
                else
                {
                    if (Request.Form.Count > 0)
                    {
                        string postBackElement = Request.Form["__EVENTTARGET"];
                        if (gvOrderList.PageNavigator.ID.Equals(postBackElement))
                        {
                            // Other postbacks fall through to the search or reset handlers, which
                            // reload page 1.
                            LoadOrderList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                        }
                    }
                }
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            LoadOrderList();
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            this.ResetSearchConditions();
            LoadOrderList();
        }

  protected void OrderList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
        }

        /// <summary>
        /// The placeholder has an empty value, which GetCondition treats as no direction filter;
        /// entry is 1 and exit is 0.
        /// </summary>
        protected void LoadIOFlagList()
        {
            try
            {
                this.ddlIOFlag.Items.Add(new ListItem("请选择进出类型", ""));
               
                this.ddlIOFlag.Items.Add(new ListItem("进场", "1"));
                this.ddlIOFlag.Items.Add(new ListItem("出场", "0"));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载进出类型列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载进出类型列表");
            }
        }

        #region 列表
        /// <summary>
        /// Clears the tree and text filters, puts both dates on today and selects the placeholder
        /// direction, so a reset search covers today's records in any direction.
        /// </summary>
        protected void ResetSearchConditions()
        {
            organizationTree.ClearValue();

            txtBeginDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txtEndDate.Text = txtBeginDate.Text;

            txtMobile.Text = "";
            txtUserName.Text = "";
            txtCardNo.Text = "";
            txtGateName.Text = "";
            this.ddlIOFlag.SelectedIndex = 0;
        }

        /// <summary>
        /// Page size is fixed at 10 and the service gets the page number itself; TotalRowCount
        /// comes from result.Total so the navigator can count pages.
        /// </summary>
        protected void LoadOrderList(int newPageNo = 1)
        {
            // The condition is built outside the try block, so any exception while reading the
            // filters is not caught here.
            GateInOutCondition currentCondition = this.GetCondition();
            try
            {
                CAToneGateInOutWebService webService = ObjectFactory.GetWebService<CAToneGateInOutWebService>();
                ResResult result = webService.GetList(currentCondition, 10, newPageNo);

                gvOrderList.PageNavigator.TotalRowCount = result.Total;
                gvOrderList.PageNavigator.PageNo = newPageNo;
                gvOrderList.PageNavigator.Url = AppUtil.ResolveUrl("~/Park/GateIODataSearch.aspx", null, false, false);

                gvOrderList.DataSource = result.List;
                gvOrderList.DataBind();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载通道进出记录列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载通道进出记录列表");
            }
        }

        /// <summary>
        /// Empty date boxes leave the dates unset, while the text filters are always passed
        /// trimmed, possibly as empty strings.
        /// </summary>
        protected GateInOutCondition GetCondition()
        {
            GateInOutCondition condition = new GateInOutCondition();

            // AreaId is set to -1 and the areas come from the tree's selection in AreaIDs instead.
            condition.AreaId = -1;
            condition.AreaIDs =  organizationTree.SelectedValue;

            if (!string.IsNullOrEmpty(txtBeginDate.Text.Trim()))
                condition.BeginIODate = DateUtil.FromShort(txtBeginDate.Text.Trim());

            // The end date is parsed as a short date with no end-of-day time appended.
            if (!string.IsNullOrEmpty(txtEndDate.Text.Trim()))
                condition.EndIODate = DateUtil.FromShort(txtEndDate.Text.Trim());

            condition.UserName = txtUserName.Text.Trim();
            condition.CardNo = txtCardNo.Text.Trim();
            condition.Mobile = txtMobile.Text.Trim();
            condition.GateName = txtGateName.Text.Trim();
            // An empty selection leaves IOFlag at its default; "1" or "0" is parsed into the flag.
            if (this.ddlIOFlag.SelectedValue != "")
            {
                condition.IOFlag = Int32.Parse(this.ddlIOFlag.SelectedValue);
            }

            return condition;
        }
        #endregion
    }
}
