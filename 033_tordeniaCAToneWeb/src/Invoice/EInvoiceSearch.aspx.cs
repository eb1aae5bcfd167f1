/*
 * Searches electronic invoice records and shows them a page at a time. The filters are area, order
 * number, licence plate, invoice code and number, issue date range and status. On the first
 * request, Page_Load fills the status and area lists, resets the filters and runs a search. After
 * that, search, reset and pager postbacks all go through LoadOrderList, which uses GetCondition to
 * turn the controls into an EInvoiceModel filter before calling the invoice service. Row binding
 * decides which action links each invoice shows, and the Get* helpers format row values for
 * display.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;
using tordenia.Util;

namespace tordenia.CATone.Web.Invoice
{
    public class EInvoiceSearch : PageBase
    {
        protected HtmlGenericControl divList4Admin;
        protected BreadcrumbNav breadcrumbNav;
        protected DropDownList ddlAreaList;
        protected TextBox txtOrderNo;
        protected TextBox txtLicensePlate;
        protected TextBox txtEInvoiceCode;
        protected TextBox txtEInvoiceNumber;
        protected TextBox txtBeginDate;
        protected TextBox txtEndDate;
        protected DropDownList ddlStatus;
        protected LinkButton btnSearch;
        protected LinkButton btnReset;
        protected TordeniaGridView gvOrderList;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Shown to every user on the first request.
                this.divList4Admin.Visible = true;

                this.LoadStatusList();
                this.LoadAreaList();
                this.txtBeginDate.Attributes.Add("readonly", "true");
                this.txtEndDate.Attributes.Add("readonly", "true");

                // Reset runs after both lists are filled because it selects the first area and
                // status "1". The first load therefore lists today's invoices with status "1".
                this.ResetSearchConditions();

                this.LoadOrderList();
            }
            else
            {
                if (Request.Form.Count > 0)
                {
                    string eventTarget = Request.Form["__EVENTTARGET"];
                    if (this.gvOrderList.PageNavigator.ID.Equals(eventTarget))
                    {
                        this.LoadOrderList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                    }
                }
            }
        }

        protected void LoadStatusList()
        {
            try
            {
                // The empty value means no status filter; GetCondition then leaves Status at -1.
                ddlStatus.Items.Add(new ListItem("所有", ""));
                ddlStatus.Items.Add(new ListItem("待开票", "0"));
                ddlStatus.Items.Add(new ListItem("已开票", "1"));
                ddlStatus.Items.Add(new ListItem("开票超时", "2"));
                ddlStatus.Items.Add(new ListItem("已红冲", "3"));
                ddlStatus.Items.Add(new ListItem("红冲中", "4"));
                ddlStatus.Items.Add(new ListItem("开票中", "9"));
                ddlStatus.Items.Add(new ListItem("已关闭", "10"));
                ddlStatus.Items.Add(new ListItem("已拆分", "11"));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载状态列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载状态列表");
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.LoadOrderList();
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            this.ResetSearchConditions();
            this.LoadOrderList();
        }

        protected void OrderList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType != DataControlRowType.DataRow)
            {
                return;
            }

            EInvoiceModel model = e.Row.DataItem as EInvoiceModel;
            LinkButton lbtnUpdate = (LinkButton)e.Row.FindControl("lnkUpdate");
            LinkButton lbtnInvoiceRed = (LinkButton)e.Row.FindControl("invoiceRed");
            HyperLink lnkDownload = (HyperLink)e.Row.FindControl("lnkDownload");
            // Updating the result is offered only for status 2 or 9, the timed-out and in-progress
            // states in LoadStatusList. The click runs client script with the invoice ID and
            // returns false to cancel the postback.
            if (model != null && (model.Status == 2 || model.Status == 9))
            {
                lbtnUpdate.OnClientClick = "updateEInvoiceOpenResult('" + model.EInvoiceID + "');return false;";
            }
            else
            {
                lbtnUpdate.Visible = false;
            }
            // The red reversal link appears only for status 1 combined with PlatformType 6.
            if (model != null && (model.Status == 1 && model.PlatformType == 6))
            {
                lbtnInvoiceRed.OnClientClick = "InvoiceRed('" + model.EInvoiceID + "');return false;";
            }
            else
            {
                lbtnInvoiceRed.Visible = false;
            }

            // The download link is turned on only when a URL exists; otherwise it keeps the
            // visibility set in the markup.
            if (model != null && !string.IsNullOrEmpty(model.URL))
            {
                lnkDownload.Visible = true;
                lnkDownload.NavigateUrl = model.URL;
            }
        }

        protected void LoadAreaList()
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
                // The "-1" placeholder at index 0 means no area was chosen, which GetCondition
                // treats as no area filter.
                this.ddlAreaList.Items.Insert(0, new ListItem("请选择场区", "-1"));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载车场列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载车场列表");
            }
        }


        protected void ResetSearchConditions()
        {
            this.ddlAreaList.SelectedIndex = 0;

            // Both dates default to today, so the default search covers a single day.
            this.txtBeginDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            this.txtEndDate.Text = this.txtBeginDate.Text;
            this.txtOrderNo.Text = "";
            this.txtLicensePlate.Text = "";
            this.txtEInvoiceCode.Text = "";
            this.txtEInvoiceNumber.Text = "";
            this.ddlStatus.SelectedValue = "1";
        }

        protected void LoadOrderList(int newPageNo = 1)
        {
            EInvoiceModel condition = this.GetCondition();
            try
            {
                CAToneInvoiceWebService ws = ObjectFactory.GetWebService<CAToneInvoiceWebService>();
                // The offset is (newPageNo - 1) times the page size, so page 1 starts at row 0.
                DBQueryFormat dbQueryFormat = new DBQueryFormat((newPageNo - 1) * Config.MaxRowCountInPage, Config.MaxRowCountInPage);
                ResResult res = ws.GetEInvoiceList(condition, dbQueryFormat);
                this.gvOrderList.PageNavigator.TotalRowCount = res.Total;
                this.gvOrderList.PageNavigator.PageNo = newPageNo;
                this.gvOrderList.PageNavigator.Url = AppUtil.ResolveUrl("~/Invoice/EInvoiceSearch.aspx");

                this.gvOrderList.DataSource = res.List;
                this.gvOrderList.DataBind();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载电子发票记录列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载电子发票记录列表");
            }
        }

        protected EInvoiceModel GetCondition()
        {
            EInvoiceModel model = new EInvoiceModel();
            // A value of -1 means "not filtered" for both AreaID and Status.
            model.AreaID = -1;
            model.Status = -1;
            if (this.ddlAreaList.SelectedValue != "" && this.ddlAreaList.SelectedValue != "-1")
            {
                model.AreaID = int.Parse(this.ddlAreaList.SelectedValue);
            }
            else if (this.UserInfo.UserType != UserType.Admin_System)
            {
                model.AdminUserID = this.UserInfo.UserID;
            }

            if (!string.IsNullOrEmpty(this.txtBeginDate.Text.Trim()))
            {
                model.OpenTimeStart = DateUtil.FromShort(this.txtBeginDate.Text.Trim());
            }

            if (!string.IsNullOrEmpty(this.txtEndDate.Text.Trim()))
            {
                // The end bound moves to midnight at the start of the day after the chosen end
                // day, so the whole end day is covered.
                model.OpenTimeEnd = DateUtil.FromShort(this.txtEndDate.Text.Trim()).AddDays(1);
            }
            // The text filters are passed trimmed, even when they are empty.
            model.EInvoiceCode = this.txtEInvoiceCode.Text.Trim();
            model.EInvoiceNumber = this.txtEInvoiceNumber.Text.Trim();
            model.OrderNos = this.txtOrderNo.Text.Trim();
            model.LicensePlate = this.txtLicensePlate.Text.Trim();
            if (this.ddlStatus.SelectedValue != "")
            {
                model.Status = int.Parse(this.ddlStatus.SelectedValue);
            }

            return model;
        }

        /// <summary>
        /// Joins the distinct order numbers of an invoice's goods with commas in first-seen order,
        /// so A, B, A gives "A,B". A null or non-array value gives null.
        /// </summary>
        protected string GetOrderNos(object objGoods)
        {
            if (objGoods == null)
                return null;

            EInvoiceGoodsModel[] goods = objGoods as EInvoiceGoodsModel[];
            if (goods == null)
            {
                return null;
            }

            System.Text.StringBuilder strOrderNos = new System.Text.StringBuilder();

            Hashtable ht = new Hashtable();
            foreach (EInvoiceGoodsModel item in goods)
            {
                if (ht.Contains(item.OrderNo))
                    continue;

                if (strOrderNos.Length > 0)
                {
                    strOrderNos.Append(",");
                }
                strOrderNos.Append(item.OrderNo);

                ht.Add(item.OrderNo, item.OrderNo);
            }

            return strOrderNos.ToString();
        }

        /// <summary>
        /// Produces the same distinct, comma-joined list as GetOrderNos, but over each item's Model
        /// value.
        /// </summary>
        protected string GetLicensePlates(object objGoods)
        {
            if (objGoods == null)
                return null;

            EInvoiceGoodsModel[] goods = objGoods as EInvoiceGoodsModel[];
            if (goods == null)
            {
                return null;
            }

            System.Text.StringBuilder strLicensePlates = new System.Text.StringBuilder();

            Hashtable ht = new Hashtable();
            foreach (EInvoiceGoodsModel item in goods)
            {
                if (ht.Contains(item.Model))
                    continue;

                if (strLicensePlates.Length > 0)
                {
                    strLicensePlates.Append(",");
                }
                strLicensePlates.Append(item.Model);

                ht.Add(item.Model, item.Model);
            }

            return strLicensePlates.ToString();
        }

        /// <summary>
        /// 1 shows as notified, 0 as not notified, and any other value as a failed notification.
        /// </summary>
        protected string GetNoticeResult(int noticeResult)
        {
            return (noticeResult == 1) ? "已通知" : (noticeResult == 0 ? "未通知" : "通知失败");
        }
    }
}
