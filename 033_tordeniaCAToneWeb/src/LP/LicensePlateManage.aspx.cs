/*
 * Lists license plate bindings page by page for admins, with filters on plate text and a date
 * range. On first load, admins see the admin list, read-only date boxes preset to today and page
 * 1; non-admins only get the other list container. A postback from the grid's page navigator
 * reloads the page number sent in __EVENTARGUMENT, while the search and reset buttons reload page
 * 1. Each grid row's unbind link gets a client-side deleteLicensePlate call built from that row's
 * OpenId and plate.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;
using tordenia.Util;


namespace tordenia.CATone.Web.LP
{
    public class LicensePlateManage : AdminPageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected HtmlGenericControl divList;
        protected HtmlGenericControl divList4Admin;
        protected BreadcrumbNav breadcrumbNav;
        protected TextBox txtLicensePlate;
        protected TextBox txtStartTime;
        protected TextBox txtEndTime;
        protected LinkButton btnSearch;
        protected LinkButton btnReset;
        protected LinkButton btnExport;
        protected TordeniaGridView gvList;
        protected NoRecord divEmpty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //手机端或微信端，显示底部菜单
                if (this.ClientSystem == Util.ClientSystem.MobilePhone || this.ClientSystem == Util.ClientSystem.WeiXin)
                {
                    ucPageHeader.ShowBottom = true;
                }

                // Admins get the admin list container with its filters; other users get the plain
                // list container and no data is loaded here.
                if (AppUtil.IsAdmin)
                {
                    ucPageHeader.Visible = false;
                    divList.Visible = false;
                    divList4Admin.Visible = true;

                    #region 默认加载参数
                    // The date boxes are marked read-only so users cannot type into them directly.
                    txtStartTime.Attributes.Add("readonly", "true");
                    txtEndTime.Attributes.Add("readonly", "true");
                    // Reset must run before LoadList so the first query uses today's dates.
                    this.ResetSearchConditions();
                    #endregion

                    LoadList();
                }
                else
                {
                    divList.Visible = true;
                    divList4Admin.Visible = false;
                }
            }
            else
            {
                // Paging arrives as an ordinary postback whose __EVENTTARGET is the navigator's
                // ID; other postbacks fall through to their button handlers.
                if (Request.Form.Count > 0)
                {
                    string postBackElement = Request.Form["__EVENTTARGET"];
                    if (gvList.PageNavigator.ID.Equals(postBackElement))
                    {
                        // int.Parse is outside any try block, so a non-numeric __EVENTARGUMENT
                        // throws out of Page_Load.
                        LoadList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                    }
                }
            }
        }
        protected void LoadList(int newPageNo = 1)
        {
            LicensePlateModel searchCondition = new LicensePlateModel();

            if (txtLicensePlate.Text != "")
            {
                searchCondition.LicensePlate = txtLicensePlate.Text;
            }
            if (!string.IsNullOrEmpty(txtStartTime.Text.Trim()))
                searchCondition.StartTime = DateUtil.FromShort(txtStartTime.Text.Trim());

            if (!string.IsNullOrEmpty(txtEndTime.Text.Trim()))
                searchCondition.EndTime = DateUtil.FromLong(txtEndTime.Text.Trim() + " 23:59:59");

            try
            {
                // The first row skips (page - 1) pages of rows: with MaxRowCount 20, page 3 starts
                // at row 40 and takes 20 rows.
                DBQueryFormat format = new DBQueryFormat((newPageNo - 1) * gvList.PageNavigator.MaxRowCount, gvList.PageNavigator.MaxRowCount);
                LicensePlateWebService webService = ObjectFactory.GetWebService<LicensePlateWebService>();

                ResResult result = webService.GetLicensePlateListOfPage(format, searchCondition);
                // On a service error the grid keeps its previous contents and the export button
                // state is left unchanged.
                if (result.ErrCode != 0)
                {
                    tordenia.Util.ClientScript.ShowMessage("无法获取车牌绑定列表");
                    return;
                }
                // Export is shown only when the current page has rows.
                if (result.List != null && result.List.Length > 0)
                {
                    btnExport.Visible = true;
                }
                else {
                    btnExport.Visible = false;
                }
                gvList.IsClearSelectedItems = true;

                gvList.PageNavigator.TotalRowCount = result.Total;
                gvList.PageNavigator.PageNo = newPageNo;
                gvList.PageNavigator.Url = AppUtil.ResolveUrl("~/LP/LicensePlateManage.aspx", null, false, false);

                gvList.DataSource = result.List;
                gvList.DataBind();             
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法获取车牌绑定列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法获取车牌绑定列表");
            }
        }
        /// <summary>
        /// Clears the plate filter, hides export and sets both dates to today's yyyy-MM-dd, so a
        /// reload shows a single day.
        /// </summary>
        protected void ResetSearchConditions()
        {
            btnExport.Visible = false;
            txtLicensePlate.Text = "";
            txtStartTime.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txtEndTime.Text = txtStartTime.Text;
        }

        /// <summary>
        /// Only data rows carry the OpenId, plate and unbind controls; other row types return
        /// early.
        /// </summary>
        protected void List_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType != DataControlRowType.DataRow)
            {
                return;
            }
            try {
                Literal lblOpenId = (Literal)e.Row.FindControl("lblOpenId");
                Literal lblLicensePlate = (Literal)e.Row.FindControl("lblLicensePlate");
                LinkButton lblUnBind = (LinkButton)e.Row.FindControl("lblUnBind");

                // Both values are JavaScript-string encoded so quotes or backslashes in them
                // cannot break the inline handler; the handler's return value decides whether the
                // postback proceeds.
                lblUnBind.OnClientClick = "return deleteLicensePlate('" + HttpUtility.JavaScriptStringEncode(lblOpenId.Text) + "','" + HttpUtility.JavaScriptStringEncode(lblLicensePlate.Text) + "')";          
            }
            catch(Exception ex)
            {
                // An exception while wiring a row, such as a missing control, is only logged.
                tordenia.Util.Logger.GetRoot().Error("删除绑定车牌时出现时出现错误", ex);
            }
        }
  /// <summary>
  /// Search always restarts at page 1 with the current filters.
  /// </summary>
  protected void btnSearch_Click(object sender, EventArgs e)
        {
            LoadList();
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            this.ResetSearchConditions();
            this.LoadList();
        }
        protected void btnExport_Click(object sender, EventArgs e)
        {
     
        }
    }
}
