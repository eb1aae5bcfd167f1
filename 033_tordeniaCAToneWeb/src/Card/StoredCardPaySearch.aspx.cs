/*
 * Lists stored-card top-up orders in one of two ways. Admin users get a filterable, paged grid
 * with per-row refund links. Other users get a hand-built HTML list of their own top-ups with
 * e-invoice actions. On the first request, Page_Load fills the area, status and pay-type
 * drop-downs, resets the filters, binds page 1 and marks the stored-card totals as viewed. Later
 * postbacks from the grid pager, and the search and reset buttons, call LoadOrderList. That method
 * turns the filter controls into an OrderModel through GetOrderCondition and sends it to the order
 * web service. A request carrying orderNo skips all list loading.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using tordenia.CATone.WSModel;
using tordenia.CATone.Web.Controls;
using tordenia.Util;
using tordenia.CATone.Common;
using tordenia.CATone.WSProxy;
using System.Collections.Generic;

namespace tordenia.CATone.Web.Card
{
    public partial class StoredCardPaySearch : PageBase
    {
        #region 事件方法...
        protected void Page_Load(object sender, EventArgs e)
        {
            // With an orderNo query value, the page loads no lists on any request, postback or
            // not. For those two client systems it only hides the header.
            if (!String.IsNullOrEmpty(Request.QueryString["orderNo"]))
            {
                if (ClientSystem == ClientSystem.NtalkerClient || ClientSystem == ClientSystem.ECSClient)
                {
                    ucPageHeader.Visible = false;
                }
                return;
            }
            // First GET only; on postbacks the drop-downs and grid keep their contents through
            // view state and are not rebuilt here.
            if (!base.IsPostBack)
            {
                if (ClientSystem == ClientSystem.NtalkerClient || ClientSystem == ClientSystem.ECSClient)
                {
                    ucPageHeader.ShowBottom = true;
                }
                // Admins see the filterable grid (divOrderList4Admin) and never the simple list.
                // Other users see the reverse.
                if (AppUtil.IsAdmin)
                {
                    ucPageHeader.Visible = false;
                    divOrderList.Visible = false;
                    divOrderList4Admin.Visible = true;
                    LoadAreaList();
                    LoadOrderStatusList();
                    LoadPayTypeList();
                    // The readonly attribute stops the browser accepting typed text in the date
                    // boxes. GetOrderCondition still reads whatever value is posted back.
                    txtChargeTimeStart.Attributes.Add("readonly", "true");
                    txtChargeTimeEnd.Attributes.Add("readonly", "true");
                    // Must run after the three Load*List calls. It selects index 0 and set values
                    // in those drop-downs, so their items must already exist.
                    ResetSearchConditions();
                    LoadOrderList();
                    MarkViewedTotalCount();
                }
                else
                {
                    divOrderList.Visible = true;
                    divOrderList4Admin.Visible = false;
                    LoadSimpleOrderList();
                }
            }
            else
            {   //处理模板分页
                // The grid's page navigator posts back with __EVENTTARGET set to its own ID and
                // __EVENTARGUMENT set to the page number. That number is parsed and passed to
                // LoadOrderList as newPageNo. Other postbacks, such as the search button, fall
                // through to their click handlers.
                if(Request.Form.Count > 0){
                    string eventTarget = Request.Form["__EVENTTARGET"];
                    //管理网站table的分页
                    if (AppUtil.IsAdmin && gvOrderList.PageNavigator.ID.Equals(eventTarget))
                    {
                        LoadOrderList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                    }
                    
                }
            }
        }

        /// <summary>
        /// Item values are the enum's integer as a decimal string, via ToString("D").
        /// GetOrderCondition parses them back into PayType. The leading prompt item has an empty
        /// value, which GetOrderCondition turns into PayType 0.
        /// </summary>
        protected void LoadPayTypeList()
        {
            try
            {
                ddlPayType.Items.Add(new ListItem("请选择支付方式", ""));
                ddlPayType.Items.Add(new ListItem("微信支付", ((int)PayType.Wxpay).ToString("D")));
                ddlPayType.Items.Add(new ListItem("支付宝支付", ((int)PayType.Alipay).ToString("D")));
                ddlPayType.Items.Add(new ListItem("微信支付P", ((int)PayType.WxPayP).ToString("D")));
                ddlPayType.Items.Add(new ListItem("支付宝支付P", ((int)PayType.AlipayP).ToString("D")));
                ddlPayType.Items.Add(new ListItem("主扫支付P", ((int)PayType.Microscan).ToString("D")));

                ddlPayType.Items.Add(new ListItem("建设银行龙支付", ((int)PayType.CCBAPi).ToString("D")));
                ddlPayType.Items.Add(new ListItem("建设银行微信支付", ((int)PayType.CCBWeixin).ToString("D")));
                ddlPayType.Items.Add(new ListItem("建设银行支付宝支付", ((int)PayType.CCBAliPay).ToString("D")));
                ddlPayType.Items.Add(new ListItem("建设银行银联支付", ((int)PayType.CCBUnionPay).ToString("D")));

                ddlPayType.Items.Add(new ListItem("银联在线支付", ((int)PayType.UmsPay).ToString("D")));

                ddlPayType.Items.Add(new ListItem("银联全民付", ((int)PayType.UmsBPPay).ToString("D")));
                ddlPayType.Items.Add(new ListItem("农业银行主扫支付", ((int)PayType.AbcPay).ToString("D")));
                ddlPayType.Items.Add(new ListItem("杭州银行主扫支付", ((int)PayType.HzbankPay).ToString("D")));
                ddlPayType.Items.Add(new ListItem("交通银行主扫支付", ((int)PayType.BocomPay).ToString("D")));
                ddlPayType.Items.Add(new ListItem("招商银行支付", ((int)PayType.BocomPay).ToString("D")));
                ddlPayType.Items.Add(new ListItem("威富通支付", ((int)PayType.WftWxPay).ToString("D")));
                ddlPayType.Items.Add(new ListItem("通联支付", ((int)PayType.AllinpayPay).ToString("D")));
                ddlPayType.Items.Add(new ListItem("招商银行聚合支付", ((int)PayType.CMBScanPay).ToString("D")));
                ddlPayType.Items.Add(new ListItem("工商银行聚合支付", ((int)PayType.ICBCScanPay).ToString("D")));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载支付方式", ex);
                // On failure the drop-down keeps whatever items were added before the exception;
                // the error is logged and a message is shown.
                tordenia.Util.ClientScript.ShowMessage("无法加载支付方式");
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            LoadOrderList();
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            ResetSearchConditions();
            LoadOrderList();
        }

        /// <summary>
        /// For each data row of the admin grid, decides whether to show the refund link. It reads
        /// values already bound into the row's template controls (trade time, status, pay type,
        /// area ID, order number).
        /// </summary>
        protected void OrderList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows carry none of these controls and are skipped.
            if (e.Row.RowType != DataControlRowType.DataRow)
            {
                return;
            }
            try
            {
                Literal lblOrderNo = (Literal)e.Row.FindControl("lblOrderNo");
                Literal lblAreaID = (Literal)e.Row.FindControl("lblAreaId");
                Label lblTradeTime = (Label)e.Row.FindControl("lblTradeTime");
                Label lblStatus = (Label)e.Row.FindControl("lblStatus");
                Label lblStatusName = (Label)e.Row.FindControl("lblStatusName");
                Label lblPayType = (Label)e.Row.FindControl("lblPayType");
                LinkButton lblRefund = (LinkButton)e.Row.FindControl("lblRefund");
                string tradeTime = lblTradeTime.Text;
                string status = lblStatus.Text;
                string payType = lblPayType.Text;
                // Hidden first, so every early return below leaves the row without a refund link.
                lblRefund.Visible = false;
                if (tradeTime == "" || status == "")
                {
                    return;
                }

                // Area owners skip this check. For any other user type, the row's area must be
                // found in the cache and its UserID must equal the current user's ID. Otherwise no
                // refund link is shown. For example, a row for area 7 owned by user 12 shows
                // nothing to user 30.
                if (this.UserInfo.UserType!=UserType.AreaOwner)
                {
                    AreaParamsModel areaParam = AppUtil.GetAreaFromCache(int.Parse(lblAreaID.Text));
                    if (areaParam == null || areaParam.UserID != UserInfo.UserID)
                    {
                        return;
                    }
                }

                DateTime now = DateTime.Now;
                DateTime dtTime = Convert.ToDateTime(tradeTime);
                // TimeSpan.Days counts whole days and drops the remainder. A trade 365 days and 20
                // hours old gives Days = 365 and still qualifies; at 366 days it no longer does.
                // Pay type and status are compared against enum names as bound into the labels.
                // Only BePaid or Issued orders of the listed pay types get the link.
                if (((now - dtTime).Days <= 365)
                    &&
                    (payType == PayType.Wxpay.ToString()
                    || payType == PayType.Alipay.ToString()
                    || payType == PayType.WxPayP.ToString()
                    || payType == PayType.AlipayP.ToString()
                    || payType == PayType.Microscan.ToString()
                    || payType == PayType.ChinapayPay.ToString()
                    || payType == PayType.UmsPay.ToString()
                    || payType == PayType.UmsBPPay.ToString()
                    || payType == PayType.LakalaPay.ToString()
                    || payType == PayType.CCBAPi.ToString()
                    || payType == PayType.CCBWeixin.ToString()
                    || payType == PayType.CCBAliPay.ToString()
                    || payType == PayType.CCBUnionPay.ToString()
                    || payType == PayType.CMBPay.ToString()
                    || payType == PayType.FuiouWxalipay.ToString()
                    || payType == PayType.HzbankPay.ToString()
                    || payType == PayType.BocomPay.ToString()
                    || payType == PayType.WftWxPay.ToString()
                    || payType == PayType.AllinpayPay.ToString()
                    || payType == PayType.CMBScanPay.ToString()
                    || payType == PayType.ICBCScanPay.ToString()
                    )  && (status == OrderStatus.BePaid.ToString() || status == OrderStatus.Issued.ToString()))
                {
                    lblRefund.Visible = true;
                    // The client handler receives the order number, area ID and the status label's
                    // client ID, so the script can act on the right order and find that row's
                    // status label. Because the handler's result is returned, a false result stops
                    // the LinkButton's postback.
                    lblRefund.OnClientClick = "return refund('" + lblOrderNo.Text + "','" + lblAreaID.Text + "','" + lblStatusName.ClientID + "')";
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, with no message to the user; the affected row just shows
                // no refund link.
                Logger.GetRoot().Error("加载退款按钮时出现错误", ex);
            }
        }

        #endregion

        #region 私有方法...
        /// <summary>
        /// Super admins get every cached area. Any other user gets only the areas cached under
        /// their own user ID. Each area is listed by AreaNo, with AreaID as the value, which
        /// GetOrderCondition parses as an int.
        /// </summary>
        protected void LoadAreaList()
        {
            try
            {
                List<AreaParamsModel> areaList = null;
                if (this.UserInfo.UserType == UserType.SuperAdmin)
                {
                    areaList = AppUtil.GetAreaListFromCache();
                }
                else
                {
                    areaList = AppUtil.GetAreaListFromCache(this.UserInfo.UserID);
                }

                ddlAreaList.DataSource = areaList;
                ddlAreaList.DataTextField = "AreaNo";
                ddlAreaList.DataValueField = "AreaID";
                ddlAreaList.DataBind();

                // The prompt item is added only when the list is null or has zero or several
                // areas. With exactly one area there is no prompt. ResetSearchConditions'
                // SelectedIndex = 0 then selects that area, so the search is always scoped to it.
                if (areaList == null || areaList.Count != 1)
                {
                    ddlAreaList.Items.Insert(0, new ListItem("请选择车场", ""));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载车场列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载车场列表");
            }
        }

        /// <summary>
        /// Values are integer strings of OrderStatus, matching GetOrderCondition's parse. BePaid is
        /// preselected, as ResetSearchConditions also does.
        /// </summary>
        protected void LoadOrderStatusList()
        {
            try
            {
                ddlOrderStatusList.Items.Add(new ListItem("请选择状态", ""));
                ddlOrderStatusList.Items.Add(new ListItem(Constants.GetOrderStatusName(OrderStatus.ToBePaid), ((int)OrderStatus.ToBePaid).ToString("D")));
                ddlOrderStatusList.Items.Add(new ListItem(Constants.GetOrderStatusName(OrderStatus.BePaid), ((int)OrderStatus.BePaid).ToString("D")));
                ddlOrderStatusList.Items.Add(new ListItem(Constants.GetOrderStatusName(OrderStatus.PrePaid), ((int)OrderStatus.PrePaid).ToString("D")));
                ddlOrderStatusList.Items.Add(new ListItem(Constants.GetOrderStatusName(OrderStatus.Cancelled), ((int)OrderStatus.Cancelled).ToString("D")));
                ddlOrderStatusList.Items.Add(new ListItem(Constants.GetOrderStatusName(OrderStatus.Refund), ((int)OrderStatus.Refund).ToString("D")));
                ddlOrderStatusList.Items.Add(new ListItem(Constants.GetOrderStatusName(OrderStatus.Issued), ((int)OrderStatus.Issued).ToString("D")));
                ddlOrderStatusList.SelectedValue = ((int)OrderStatus.BePaid).ToString("D");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载订单状态列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载订单状态列表");
            }
        }

        /// <summary>
        /// Both dates are set to today, so the default search covers today from the start date
        /// through 23:59:59, the time GetOrderCondition appends to the end date. The status filter
        /// returns to BePaid, not to the empty prompt.
        /// </summary>
        protected void ResetSearchConditions()
        {
            txtOrderNo.Text = "";
            ddlAreaList.SelectedIndex = 0;
            txtChargeTimeStart.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txtChargeTimeEnd.Text = txtChargeTimeStart.Text;
            txtWorkStationNo.Text = "";
            ddlOrderStatusList.SelectedValue = ((int)OrderStatus.BePaid).ToString("D");
            ddlPayType.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the non-admin list as raw HTML, one block per top-up order of the current user,
        /// and writes it into divOrderList. A failed or empty service call leaves rd null or empty,
        /// and the divEmpty placeholder is shown instead.
        /// </summary>
        protected void LoadSimpleOrderList()
        {
            WSModel.ResultData[] rd = null;
            try
            {
                CAToneOrderWebService WSOrder = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult rtn = WSOrder.GetSimpleSCardOrderList(this.UserID.ToString());

                rd = rtn.List;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法获取充值记录列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法获取充值记录列表");
            }

            string html = "";
            bool refresh_flag = false;
            // The foreach below casts each ResultData element to SimpleOrderModel, so an element
            // of another type throws InvalidCastException outside the try.
            if (rd != null && rd.Length > 0)
            {
                string strProcessLoadingScript = string.Empty;
                foreach (SimpleOrderModel rds in rd)
                {
                    // Produces a nested script: it opens the loading overlay, then after 200 ms
                    // evaluates a showPayInfo call held as a string. For order "A1" in area 5 the
                    // inner part is showPayInfo(\"A1\",5). That explains the triple escaping of
                    // the quotes.
                    strProcessLoadingScript = string.Format(
                        "processLoading.open(\"加载中...\");setTimeout(\"{0}\",200);",
                        string.Format(
                        "showPayInfo(\\\"{0}\\\",{1})", rds.OrderNo, rds.AreaID
                        )
                        );
                    string operationLink = null;
                    string operationText = null;
                    string operationResult = null;
                    string barCodeText = HttpUtility.HtmlEncode(rds.BarCode);
                    string arrowDiv = null;
                    var areaModel = AppUtil.GetAreaFromCache(rds.AreaID);

                    // The e-invoice state picks at most one action. Issued orders get a link to
                    // show the invoice. Orders awaiting an application get an "open invoice" link
                    // and a selection checkbox. Pending-check or failed invoices get a script link
                    // that queries the result. Any other state gets no action.
                    if (rds.CanOpenEInvoice && rds.EInvoiceStatus == (int)ApplyStatus.Invoiced)
                    {
                        operationLink = AppUtil.ResolveUrl("~/Invoice/EInvoiceFile.aspx", string.Format("a={0}&id={1}", rds.AreaID, rds.EInvoiceID));
                        operationText = "展示发票";
                    }
                    else if (rds.CanOpenEInvoice && rds.EInvoiceStatus == (int)ApplyStatus.ApplyInvoice)
                    {
                        operationLink = AppUtil.ResolveUrl("~/Invoice/OpenEInvoice.aspx", string.Format("orderNos={0}&areaID={1}&type={2}", rds.OrderNo, rds.AreaID, (int)ChargeType.CardCharge));
                        operationText = "开票";
                        // Any one order still awaiting an invoice keeps btnCombineEInvoice visible
                        // at the end.
                        refresh_flag = true;
                        // Runs before the loading overlay in the link's onclick and sets the
                        // hidden hdRefresh field to 'yes'.
                        operationResult = "$('#hdRefresh').val('yes');";
                        string encodedOrderNo = HttpUtility.HtmlEncode(rds.OrderNo);
                        // Replaces the plain barcode with a hidden checkbox plus a label bound to
                        // it by the "rd_" + order number id. All checkboxes share the name
                        // divOrderList.ClientID + "_rd" and carry the area ID as an attribute, so
                        // client script can collect the selected orders and their areas. The order
                        // number and barcode are HTML-encoded.
                        barCodeText = "<label class=\"am-checkbox-inline am-checkbox-inline-icon\" style=\"display:none;\"><span class=\"am-checkbox am-checkbox-mini\"><input type=\"checkbox\" id=\"rd_" + encodedOrderNo + "\" name=\"" + divOrderList.ClientID + "_rd\" areaID=\"" + rds.AreaID + "\" value=\"" + encodedOrderNo + "\" /><span class=\"am-icon icon-check\"></span></span></label><label class=\"am-checkbox-inline am-checkbox-inline-text\" style=\"margin-left:0px;\" for=\"rd_" + encodedOrderNo + "\">" + HttpUtility.HtmlEncode(rds.BarCode) + "</label>";
                    }
                    else if (rds.CanOpenEInvoice && (rds.EInvoiceStatus == (int)ApplyStatus.InvoicingWaitCheck || rds.EInvoiceStatus == (int)ApplyStatus.InvoiceFailed))
                    {
                        operationLink = "javascript:updateEInvoiceOpenResult(this, " + rds.AreaID + ",\"" + rds.EInvoiceID + "\");";
                        operationText = "查询发票";
                    }

                    // No invoice action, a car park missing from the cache, or
                    // RechargeCardInvoiceType 1, gives only the details arrow. Otherwise a
                    // drop-down holds details and the action.
                    if (operationText == null || areaModel == null || areaModel.RechargeCardInvoiceType == 1)
                    {
                        arrowDiv = string.Format("<div class=\"am-list-arrow\" onclick='{0}'><span class=\"am-icon-angle-right am-fr\"></span></div>", strProcessLoadingScript);
                    }
                    else
                    {
                        // The extra red-reversal item needs both the area's invoice account and
                        // the area's owner-side setting enabled, and the order's invoice already
                        // issued. It passes the e-invoice ID to cardRed.
                        if (areaModel.EInvoiceAccount.EnableInvoiceRed && areaModel.CarOwnerRedInvoiceIsEnabled && rds.CanOpenEInvoice && rds.EInvoiceStatus == (int)ApplyStatus.Invoiced)
                        {
                            arrowDiv = string.Format("<div class=\"am-dropdown\" data-am-dropdown><div class=\"am-dropdown-toggle\" data-am-dropdown-toggle><div class=\"am-list-arrow\"><span class=\"am-icon-angle-right am-fr\"></span></div></div><ul class=\"am-dropdown-content\"><li><a href='javascript:void(0);' onclick='{0}'><span>详情</span></a></li><li><a href='javascript:void(0);' onclick='cardRed({4})'><span>发票红冲</span></a></li><li><a href='{1}' onclick=\"{3}processLoading.open('加载中...');\"><span>{2}</span></a></li></ul></div>", strProcessLoadingScript, operationLink, operationText, operationResult, rds.EInvoiceID);
                        }
                        else
                        {
                            arrowDiv = string.Format("<div class=\"am-dropdown\" data-am-dropdown><div class=\"am-dropdown-toggle\" data-am-dropdown-toggle><div class=\"am-list-arrow\"><span class=\"am-icon-angle-right am-fr\"></span></div></div><ul class=\"am-dropdown-content\"><li><a href='javascript:void(0);' onclick='{0}'><span>详情</span></a></li><li><a href='{1}' onclick=\"{3}processLoading.open('加载中...');\"><span>{2}</span></a></li></ul></div>", strProcessLoadingScript, operationLink, operationText, operationResult);
                        }
                    }

                    html += "<div class=\"am-list am-list-flat am-list-flat-chip\">";
                    // N2 formats the amount with two decimals and group separators in the current
                    // culture, for example 1234.5 becomes "1,234.50".
                    html += string.Format("<div class=\"am-list-item\" style='font-weight:bold' ><div class=\"am-list-content\"><div class=\"am-list-label\">{0}</div></div><div class=\"am-list-extra am-ft-ellipsis\" >{1}元</div></div>", barCodeText, rds.Amount.ToString("N2"));
                    html += string.Format("<div class=\"am-list-item\" ><div class=\"am-list-content\"><div class=\"am-list-label\">{2}</div></div><div class=\"am-list-extra am-ft-ellipsis\" >{0}&nbsp;&nbsp;{1}</div>{3}</div>",
                        rds.TradeTime.ToString("yyyy.MM.dd"),
                        rds.TradeTime.ToString("HH:mm"),
                        HttpUtility.HtmlEncode(rds.AreaName), arrowDiv);

                    html += "</div>";
                }
                // The whole list is built as one string and assigned once, after the loop.
                divOrderList.InnerHtml = html;
                divOrderList.Visible = true;
            }
            else
            {
                divEmpty.Visible = true;
            }

            // Hides the combine-invoice toolbar item unless at least one listed order is awaiting
            // an invoice. This also hides it when the list is empty.
            if (!refresh_flag)
            {
                btnCombineEInvoice.Visible = false;
            }
        }

        /// <summary>
        /// Fetches the admin grid data for the current filters and binds page newPageNo, which
        /// defaults to 1. GetOrderCondition runs before the try, so an exception while building the
        /// filter is not caught here.
        /// </summary>
        protected void LoadOrderList(int newPageNo = 1)
        {
            OrderModel order_condition = GetOrderCondition();

            try
            {
                CAToneOrderWebService WSOrder = ObjectFactory.GetWebService<CAToneOrderWebService>();
                // Super admins pass 0 in place of a user ID. All other user types pass their own
                // UserID.
                ResResult rtn = WSOrder.GetOrderList((this.UserInfo.UserType == UserType.SuperAdmin?0: this.UserInfo.UserID), order_condition);

                // The page number and navigator URL are set before DataBind, so the grid renders
                // the requested page from the returned list.
                gvOrderList.PageNavigator.PageNo = newPageNo;
                gvOrderList.PageNavigator.Url = AppUtil.ResolveUrl("~/Card/StoredCardPaySearch.aspx", null);

                gvOrderList.DataSource = rtn.List;
                gvOrderList.DataBind();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载充值记录列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载充值记录列表");
                return;
            }
        }

        /// <summary>
        /// Converts the filter controls into the OrderModel sent to GetOrderList, restricted to
        /// card-charge orders. Empty drop-down selections map to fixed values: area -1, status -1
        /// and pay type 0. Text filters are trimmed. NoticeParkResult is always set to 99.
        /// </summary>
        protected OrderModel GetOrderCondition()
        {
            var orderModel = new OrderModel();
            orderModel.ChargeType = ChargeType.CardCharge;
            orderModel.NoticeParkResult = 99;
            orderModel.OrderNo = txtOrderNo.Text.Trim();
            if (ddlAreaList.SelectedValue != "")
            {
                orderModel.AreaID = int.Parse(ddlAreaList.SelectedValue);
            }
            else
            {
                orderModel.AreaID = -1;
            }
            orderModel.BarCode = txtCardNo.Text.Trim();
            if (!String.IsNullOrEmpty(txtChargeTimeStart.Text.Trim()))
            {
                // The start date is read as a short date. The end date gets " 23:59:59" appended
                // and is read in long form, so a search from D to D covers all of day D.
                orderModel.TradeTimeStart = DateUtil.FromShort(txtChargeTimeStart.Text.Trim());
            }
            if (!String.IsNullOrEmpty(txtChargeTimeEnd.Text.Trim()))
            {
                orderModel.TradeTimeEnd = DateUtil.FromLong(txtChargeTimeEnd.Text.Trim() + " 23:59:59");
            }
            orderModel.WorkStationNo = txtWorkStationNo.Text.Trim();
            if (ddlOrderStatusList.SelectedValue != "")
            {
                orderModel.Status = (OrderStatus)int.Parse(ddlOrderStatusList.SelectedValue);
            }
            else
            {
                orderModel.Status = (OrderStatus)(-1);
            }

            if (ddlPayType.SelectedValue != "")
            {
                orderModel.PayType = (PayType)int.Parse(ddlPayType.SelectedValue);
            }
            else
            {
                orderModel.PayType = 0;
            }

            return orderModel;
        }

        /// <summary>
        /// Tells the totals service that stored-card totals have been viewed. Super admins pass
        /// null for the area list. Area owners pass the IDs of their cached areas, and nothing is
        /// sent if they have none. Other user types send nothing. Failures are only logged and do
        /// not affect the page.
        /// </summary>
        private void MarkViewedTotalCount()
        {
            try
            {
                var ws = ObjectFactory.GetWebService<CAToneTotalInfoWebService>();
                if (this.UserInfo.UserType == UserType.SuperAdmin)
                {
                    ws.MarkViewedTotalInfo(null, TotalInfoType.StoredCard);
                }
                else if (this.UserInfo.UserType == UserType.AreaOwner)
                {
                    var areaList = AppUtil.GetAreaListFromCache(this.UserInfo.UserID);
                    if (areaList != null && areaList.Count > 0)
                    {
                        var areaIDs = new List<int>();
                        foreach (var item in areaList)
                        {
                            areaIDs.Add(item.AreaID);
                        }
                        ws.MarkViewedTotalInfo(areaIDs.ToArray(), TotalInfoType.StoredCard);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("标识统计信息失败", ex);
            }
        }
        #endregion
    }
}
