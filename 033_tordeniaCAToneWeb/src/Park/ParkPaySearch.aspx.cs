/*
 * Runs a search page for parking-fee payment orders with two views chosen in Page_Load. Admin
 * users get a filtered, paged grid: the search controls feed GetOrderCondition, LoadOrderList
 * sends that condition plus a page window to CAToneOrderWebService, and the pager posts back the
 * page number, which Page_Load reads from the form. Other users get a card list built as raw HTML
 * by LoadSimpleOrderList, with per-order invoice actions and a paid total from SumAmount.
 * btnExport_Click reruns the same condition without paging and writes every match into an NPOI
 * .xls workbook. OrderList_RowDataBound decides per grid row whether a refund button is shown.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;
using DateUtil = tordenia.Util.DateUtil;
using NPOIUtil = tordenia.os.Util.NPOIUtil;

namespace tordenia.CATone.Web.Park
{
    /// <summary>
    /// 查找停车缴费
    /// </summary>
    public class ParkPaySearch : PageBase
    {
        /// <summary>
        /// Page header toolbar; hidden for admins and, on the order-number view, for the two app
        /// handler client systems.
        /// </summary>
        protected TordeniaToolbar ucPageHeader;
        protected TordeniaToolbarMenuItem btnSyncPayRecord;
        /// <summary>
        /// Merge-invoice button; LoadSimpleOrderList hides it when no listed order is still waiting
        /// for an invoice.
        /// </summary>
        protected TordeniaToolbarMenuItem btnCombineEInvoice;
        protected TordeniaToolbarMenuItem btnCancelCombineEInvoice;
        protected TordeniaToolbarMenuItem btnSureCombineEInvoice;
        /// <summary>
        /// Card-list container for non-admin users; LoadSimpleOrderList writes its whole markup
        /// into InnerHtml.
        /// </summary>
        protected HtmlGenericControl divOrderList;
        /// <summary>
        /// Container of the admin grid view; Page_Load shows exactly one of this and divOrderList
        /// on first load.
        /// </summary>
        protected HtmlGenericControl divOrderList4Admin;
        protected BreadcrumbNav breadcrumbNav;
        protected TextBox txtCardNo;
        protected TextBox txtOrderNo;
        /// <summary>
        /// Area selector whose SelectedValue becomes condition.AreaIDs; its view mode is set on
        /// every request, postbacks included, before any branching on IsPostBack.
        /// </summary>
        protected OrganizationTree organizationTree;
        protected TextBox txtChargeTimeStart;
        protected TextBox txtChargeTimeEnd;
        protected TextBox txtWorkStationNo;
        protected DropDownList ddlOrderStatusList;
        protected DropDownList ddlPayType;
        protected DropDownList ddlNoticeParkResultList;
        protected LinkButton btnSearch;
        protected LinkButton btnReset;
        protected LinkButton btnExport;
        /// <summary>
        /// Shared total label: filled from the server-side sum in LoadOrderList, or computed
        /// locally in SumAmount for the card list.
        /// </summary>
        protected Label lblAmount;
        /// <summary>
        /// Paged admin grid; its PageNavigator's MaxRowCount sets the page size and its ID is
        /// matched against __EVENTTARGET on postback.
        /// </summary>
        protected TordeniaGridView gvOrderList;
        protected NoRecord divEmpty;

        #region Load
        /// <summary>
        /// 加载菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // An orderNo in the query string skips all list loading; only the header may be
            // hidden, so none of the search controls are initialised on that path.
            if (!string.IsNullOrEmpty(Request.QueryString["orderNo"]))
            {
                //非运营商或运营商的车场用户        
                if (this.ClientSystem == ClientSystem.AppHandler || this.ClientSystem == ClientSystem.AppParkHandler)
                {
                    ucPageHeader.Visible = false;
                }
            }
            else
            {
                // The tree needs the current user before its view mode is set or LoadAreaList is
                // called.
                this.organizationTree.UserInfo = this.UserInfo;
                if (AppUtil.EnableOrganization)
                {
                    this.organizationTree.ViewMode = OrganizationTreeViewMode.MultSelectArea;
                }
                else
                {
                    this.organizationTree.ViewMode = OrganizationTreeViewMode.OnlyAreaList;
                }

                // Dropdowns and default conditions are filled only on the first request; later
                // postbacks keep their items and selections.
                if (!IsPostBack)
                {
                    //非运营商或运营商的车场用户        
                    if (this.ClientSystem == ClientSystem.AppHandler || this.ClientSystem == ClientSystem.AppParkHandler)
                    {
                        this.ucPageHeader.ShowBottom = true;
                    }
                    
                    //如果是运营商登陆
                    if (AppUtil.IsAdmin)
                    {
                        this.ucPageHeader.Visible = false;
                        this.divOrderList.Visible = false;
                        this.divOrderList4Admin.Visible = true;

                        // With organizations on, the tree uses MultSelectArea mode and this area
                        // list load is skipped.
                        if (!AppUtil.EnableOrganization)
                        {
                            this.organizationTree.LoadAreaList();
                        }

                        // Dropdowns must be filled before ResetSearchConditions, which selects
                        // values inside them; selecting a value not yet in the list would throw.
                        this.LoadOrderStatusList();
                        this.LoadPayTypeList();
                        this.LoadNoticeParkResultList();
                        //页面init导致事件不生效，在page_load中绑定
                        this.txtChargeTimeStart.Attributes.Add("readonly", "true");
                        this.txtChargeTimeEnd.Attributes.Add("readonly", "true");
                        
                        // The first load shows today's paid orders, because the reset sets both
                        // dates to today and the status to Paid.
                        this.ResetSearchConditions();
                        this.LoadOrderList();

                        //标识总计数据
                        MarkViewedTotalCount();
                    }
                    else
                    {
                        this.divOrderList.Visible = true;
                        this.divOrderList4Admin.Visible = false;

                        //展示集合卡（停车缴费、消费记录）
                        this.LoadSimpleOrderList();
                    }
                }
                else
                {
                    // Handles paging by hand: a postback whose __EVENTTARGET equals the pager ID
                    // carries the new page number in __EVENTARGUMENT, for example "3" loads page
                    // 3.
                    if (Request.Form.Count > 0)
                    {
                        string eventTarget = Request.Form["__EVENTTARGET"];

                        if (AppUtil.IsAdmin && gvOrderList.PageNavigator.ID.Equals(eventTarget))
                        {
                            // A non-numeric argument makes Int32.Parse throw here, outside any try
                            // block in this method.
                            this.LoadOrderList(Int32.Parse(Request.Form["__EVENTARGUMENT"]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 加载支付方式
        /// </summary>
        protected void LoadPayTypeList()
        {
            // Each item's value is the enum's numeric form from ToString("D"), which
            // GetOrderCondition parses back with int.Parse and casts to PayType; the first item's
            // empty value means no pay-type filter.
            try
            {
                ddlPayType.Items.Add(new ListItem("请选择支付方式", ""));
                ddlPayType.Items.Add(new ListItem("微信支付", PayType.WxPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("微信无感支付", PayType.NoInductiveWxPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("支付宝支付", PayType.AliPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("微信支付P", PayType.PWxPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("支付宝支付P", PayType.PAliPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("主扫支付P", PayType.ZSPPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("建设银行无感支付", PayType.CCBPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("建设银行龙支付", PayType.CCBLongPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("建设银行微信支付", PayType.CCBWxPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("建设银行支付宝支付", PayType.CCBAliPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("建设银行银联支付", PayType.CCBSpecialPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("银联无感支付", PayType.UnionInductive.ToString("D")));
                ddlPayType.Items.Add(new ListItem("银联在线支付", PayType.UnionPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("银联全民付", PayType.UnionAllPeoplePay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("农业银行无感支付", PayType.ABCPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("农业银行主扫支付", PayType.ABCWxAliPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("杭州银行主扫支付", PayType.BOHPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("交通银行扫码支付", PayType.BOComPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("中国银行支付", PayType.BOCPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("招商银行支付", PayType.CMBPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("通联统一支付", PayType.AllinpayPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("威富通支付", PayType.SwiftPassPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("万集ETC支付", PayType.WJPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("招商银行聚合支付", PayType.CMBJHPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("工商银行聚合支付", PayType.ICBCJHPay.ToString("D")));
                ddlPayType.Items.Add(new ListItem("储值卡支付", PayType.SVCPay.ToString("D")));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载支付方式", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载支付方式");
            }
        }

        /// <summary>
        /// 加载通知车场结果列表
        /// </summary>
        protected void LoadNoticeParkResultList()
        {
            try
            {
                // The placeholder carries "99" instead of an empty string so GetOrderCondition can
                // int.Parse every selection; codes 0 to 8 are the values shown with their labels.
                ddlNoticeParkResultList.Items.Add(new ListItem("请选择通知车场结果", "99"));
                ddlNoticeParkResultList.Items.Add(new ListItem("未通知", "0"));
                ddlNoticeParkResultList.Items.Add(new ListItem("通知成功", "1"));
                ddlNoticeParkResultList.Items.Add(new ListItem("通知失败", "2"));
                ddlNoticeParkResultList.Items.Add(new ListItem("自动退款中", "3"));
                ddlNoticeParkResultList.Items.Add(new ListItem("自动退款成功", "4"));
                ddlNoticeParkResultList.Items.Add(new ListItem("自动退款失败", "5"));
                ddlNoticeParkResultList.Items.Add(new ListItem("自动开票中", "6"));
                ddlNoticeParkResultList.Items.Add(new ListItem("自动开票成功", "7"));
                ddlNoticeParkResultList.Items.Add(new ListItem("自动开票失败", "8"));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载通知车场结果列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载通知车场结果列表");
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // A new search always restarts from page 1 so the pager cannot point past the new
            // result count.
            this.LoadOrderList(1);
        }

        /// <summary>
        /// 重置查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Resets first so LoadOrderList reads the default conditions through
            // GetOrderCondition.
            this.ResetSearchConditions();

            this.LoadOrderList(1);
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnExport_Click(object sender, EventArgs e)
        {
            //查询条件
            OrderModel condition = this.GetOrderCondition();

            try
            {
                CAToneOrderWebService ws = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult result = ws.GetOrderList(UserInfo.UserType == UserType.admin ? 0 : UserInfo.UserID, condition);

                // An empty or null list shows a message and creates no workbook.
                if (result.List == null || result.List.Length == 0)
                {
                    tordenia.Util.ClientScript.ShowMessage("没有可导出数据");
                    return;
                }

                #region 导出信息

                //生成报表信息
                #region 获取数据

                string title = "停车缴费记录表";
                string amountLabel = "实收总金额：";
                // Thirteen columns; the row loop below must write cells in this same order.
                var colHeaders = new string[]
                    {
                        "订单号",
                        "所属车场",
                        "车牌/卡号",
                        "入场时间",
                        "停车时长",
                        "应收金额",
                        "会员优惠",
                        "小票优惠",
                        "实付金额",
                        "缴费人",
                        "缴费时间",
                        "状态",
                        "通知车场结果"
                    };


                //每个页签的最大数据行
                int MAX_DATA_ROW_COUNT = 65500;

                //当前页签数据行开始下标
                int sheetDataRowStartIndex = 0;

                //当前页签数
                int currSheetNo = 0;

                //每个页签数据行开始下标
                int rowStartIndex = 2;

                //工作簿
                IWorkbook workbook = new HSSFWorkbook();
                //页签
                ISheet sheet = null;

                //总金额
                decimal totalAmount = 0;

                //设置列属性及样式
                ICellStyle cellStyle = workbook.CreateCellStyle();
                cellStyle.BorderTop = BorderStyle.Thin;
                cellStyle.BorderBottom = BorderStyle.Thin;
                cellStyle.BorderRight = BorderStyle.Thin;
                cellStyle.BorderLeft = BorderStyle.Thin;
                cellStyle.WrapText = true;

                ResultData[] data = result.List;

                for (int i = 0; i < data.Length; i++)
                {
                    // Starts a new sheet on the first row and whenever i reaches 65,500 times the
                    // sheets made so far; for 70,000 orders, i = 0 opens sheet1 with 65,500 rows
                    // and i = 65,500 opens sheet2 with the remaining 4,500.
                    if (i == 0 || i >= MAX_DATA_ROW_COUNT * currSheetNo)
                    {
                        currSheetNo++;

                        //本位置作为初始下标，因为for循环会加1,
                        rowStartIndex = 2;

                        //标题样式
                        ICellStyle s1 = workbook.CreateCellStyle();
                        s1.CloneStyleFrom(cellStyle);
                        s1.Alignment = HorizontalAlignment.Center;
                        s1.VerticalAlignment = VerticalAlignment.Center;
                        HSSFFont f1 = (HSSFFont)workbook.CreateFont();
                        //黑色，居中显示
                        f1.Color = 8;
                        f1.FontName = "宋体";
                        // NPOI font heights are in twentieths of a point, so 400 gives a 20-point
                        // title and 289 about a 14.5-point header.
                        f1.FontHeight = 400;

                        s1.SetFont(f1);

                        //表头样式
                        ICellStyle s2 = workbook.CreateCellStyle();
                        s2.CloneStyleFrom(s1);

                        HSSFFont f2 = (HSSFFont)workbook.CreateFont();
                        //普通的黑色，居中显示
                        f2.Color = 8;
                        f2.FontName = "宋体";
                        f2.FontHeight = 289;

                        s2.SetFont(f2);

                        //选中行的背景色，也是边框颜色
                        s1.FillBackgroundColor = HSSFColor.Red.Index;

                        //初始化页签
                        sheet = workbook.CreateSheet("sheet" + currSheetNo);
                        IRow miniRow = sheet.CreateRow(0);
                        IRow headRow = sheet.CreateRow(1);

                        // Every title cell gets style s1 so the merged title range has borders
                        // across all 13 columns, not just on its first cell.
                        for (int j = 0; j < colHeaders.Length; j++)
                        {
                            ICell miniData = miniRow.CreateCell(j, CellType.String);
                            miniData.SetCellValue("");

                            miniData.CellStyle = s1;

                            ICell headData = headRow.CreateCell(j, CellType.String);
                            headData.SetCellValue(colHeaders[j]);

                            headData.CellStyle = s2;
                        }

                        // The title is merged over row 0 from column 0 to column 12, and the text
                        // goes into cell 0, the cell a merged region displays.
                        sheet.AddMergedRegion(new CellRangeAddress(0, 0,
                            0, colHeaders.Length - 1));

                        ICell title1 = sheet.GetRow(0).GetCell(0);
                        title1.SetCellValue(title);

                    }

                    // rowStartIndex was reset to 2 when the sheet was created, so each sheet's
                    // first data row lands right under its header.
                    IRow row = sheet.CreateRow(rowStartIndex);
                    // Each result entry is cast to OrderModel; the cell order below matches
                    // colHeaders.
                    OrderModel model = (OrderModel)data[i];

                    //设置单元格内容
                    int cellIndex = 0;
                    string areaName = AppUtil.GetAreaName(model.AreaID);
                    string date = DateUtil.Format(model.InDate);
                    string status = Constants.GetOrderStatusName(model.Status);

                    NPOIUtil.CreateCell(row, cellIndex++, model.OrderNo, cellStyle);
                    NPOIUtil.CreateCell(row, cellIndex++, areaName, cellStyle);
                    NPOIUtil.CreateCell(row, cellIndex++, model.BarCode, cellStyle);
                    NPOIUtil.CreateCell(row, cellIndex++, date, cellStyle);
                    NPOIUtil.CreateCell(row, cellIndex++, model.GiveParkTime, cellStyle);
                    // Money columns are written as text built by string concatenation, not as
                    // numeric cells.
                    NPOIUtil.CreateCell(row, cellIndex++, "" + model.Receivable, cellStyle);
                    NPOIUtil.CreateCell(row, cellIndex++, "" + model.ScoreMoney, cellStyle);
                    NPOIUtil.CreateCell(row, cellIndex++, "" + model.ShoppingMoney, cellStyle);
                    NPOIUtil.CreateCell(row, cellIndex++, "" + model.Amount, cellStyle);
                    // The 缴费人 column is filled from WorkStationNo.
                    NPOIUtil.CreateCell(row, cellIndex++, model.WorkStationNo, cellStyle);
                    NPOIUtil.CreateCell(row, cellIndex++, model.TradeTimeStr2, cellStyle);
                    NPOIUtil.CreateCell(row, cellIndex++, status, cellStyle);
                    NPOIUtil.CreateCell(row, cellIndex++, Constants.GetNoticeParkResultDesc(model.NoticeParkResult), cellStyle);

                    // Only Paid, Success and AliSuccess orders add to the total; for orders of 10
                    // Paid, 5 WaitingPay and 3 Success the total is 13.
                    if (model.Status == OrderStatus.Paid || model.Status == OrderStatus.Success || model.Status == OrderStatus.AliSuccess)
                    {
                        totalAmount = totalAmount + model.Amount;
                    }

                    rowStartIndex++;
                }

                //最后一个sheet标题栏添加总金额
                ISheet lastSheet = workbook.GetSheetAt(0);

                ICellStyle amountStyle = workbook.CreateCellStyle();
                amountStyle.CloneStyleFrom(cellStyle);
                amountStyle.Alignment = HorizontalAlignment.Center;
                amountStyle.VerticalAlignment = VerticalAlignment.Center;
                amountStyle.WrapText = false;
                HSSFFont amountFont = (HSSFFont)workbook.CreateFont();
                //红色，居中显示
                amountFont.Color = 10;
                amountFont.FontName = "宋体";
                amountFont.FontHeight = 289;

                amountStyle.SetFont(amountFont);

                // Creates five styled cells to the right of the headers, columns 13 to 17 of row
                // 1, so the label area is bordered.
                for (int i = 0; i < 5; i++)
                {
                    ICell amountCell = lastSheet.GetRow(1).CreateCell(colHeaders.Length + i, CellType.String);
                    amountCell.CellStyle = amountStyle;
                }

                sheet.AddMergedRegion(new CellRangeAddress(1, 1,
                    colHeaders.Length, colHeaders.Length + 4));

                // The label reads "实收总金额：" followed by the decimal total, for example
                // 实收总金额：125.50.
                ICell title12 = lastSheet.GetRow(1).GetCell(colHeaders.Length);
                title12.SetCellValue(amountLabel + totalAmount);

                //设置自动列宽
                for (int i = 0; i < currSheetNo; i++)
                {
                    ISheet sheet1 = workbook.GetSheetAt(i);

                    for (int j = 0; j < colHeaders.Length; j++)
                    {
                        sheet1.AutoSizeColumn(j, true);
                        sheet1.AutoSizeColumn(j, true);
                    }
                }
                #endregion

                #region 创建文件

                //创建文件
                NPOIUtil.ExportExcel(title, workbook);

                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure during the fetch or workbook build is logged and reported with a
                // single message, and nothing is exported.
                Logger.GetRoot().Error("导出缴费记录列表失败", ex);
                tordenia.Util.ClientScript.ShowMessage("导出载缴费记录列表失败");
            }
        }

        /// <summary>
        /// 加载订单行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OrderList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows are skipped; only data rows can carry a refund button.
            if (e.Row.RowType != DataControlRowType.DataRow) return;

            try
            {
                Literal lblOrderNo = (Literal)e.Row.FindControl("lblOrderNo");
                Literal lblAreaId = (Literal)e.Row.FindControl("lblAreaId");
                Label lblTradeTime = (Label)e.Row.FindControl("lblTradeTime");
                Label lblStatus = (Label)e.Row.FindControl("lblStatus");
                Label lblStatusName = (Label)e.Row.FindControl("lblStatusName");
                Label lblPayType = (Label)e.Row.FindControl("lblPayType");
                LinkButton lblRefund = (LinkButton)e.Row.FindControl("lblRefund");
                string tradeTime = lblTradeTime.Text;
                string lblStatusText = lblStatus.Text;
                string lblPayTypeText = lblPayType.Text;
                // The button starts hidden, so every early return below leaves the row without a
                // refund action.
                lblRefund.Visible = false;
                // Rows missing a trade time or a status cannot be checked and keep the button
                // hidden.
                if (tradeTime == "" || lblStatusText == "")
                {
                    return;
                }
                AreaParamsModel _area;
                // Users who are neither admin nor ConvergeNode see the button only for areas they
                // own, judged by the cached area's UserID; a missing area hides it.
                if (UserInfo.UserType != UserType.admin && UserInfo.UserType != UserType.ConvergeNode)
                {
                    // A non-numeric area ID makes Int32.Parse throw; the catch below logs it and
                    // the button stays hidden.
                    _area = AppUtil.GetAreaFromCache(Int32.Parse(lblAreaId.Text));
                    if (_area == null || _area.UserID != UserInfo.UserID)
                    {
                        return;
                    }
                }
                #region 判断是否超过退款期限
                DateTime dateNow = DateTime.Now;
                // Convert.ToDateTime parses the label text with the current culture's rules.
                DateTime tradeTime1 = Convert.ToDateTime(tradeTime);
                TimeSpan dateTime = dateNow - tradeTime1;
                // TimeSpan.Days counts whole days only, so an order 365 days and 23 hours old
                // still passes this check.
                if (dateTime.Days > 365)
                {
                    return;
                }
                #endregion
                #region 已支付及特定支付方式的可退款
                // The label holds the enum name, so it is compared with ToString() names rather
                // than the numeric "D" form; pay types not listed here, such as SVCPay, WJPay and
                // ABCWxAliPay, never get the button.
                if (lblPayTypeText != PayType.WxPay.ToString()
                    && lblPayTypeText != PayType.AliPay.ToString()
                    && lblPayTypeText != PayType.PWxPay.ToString()
                    && lblPayTypeText != PayType.PAliPay.ToString()
                    && lblPayTypeText != PayType.ZSPPay.ToString()
                    && lblPayTypeText != PayType.UnionInductive.ToString()
                    && lblPayTypeText != PayType.UnionPay.ToString()
                    && lblPayTypeText != PayType.UnionAllPeoplePay.ToString()
                    && lblPayTypeText != PayType.CCBPay.ToString()
                    && lblPayTypeText != PayType.CCBLongPay.ToString()
                    && lblPayTypeText != PayType.CCBWxPay.ToString()
                    && lblPayTypeText != PayType.CCBAliPay.ToString()
                    && lblPayTypeText != PayType.CCBSpecialPay.ToString()
                    && lblPayTypeText != PayType.ABCPay.ToString()
                    && lblPayTypeText != PayType.NoInductiveWxPay.ToString()
                    && lblPayTypeText != PayType.BOHPay.ToString()
                    && lblPayTypeText != PayType.BOComPay.ToString()
                    && lblPayTypeText != PayType.BOCPay.ToString()
                    && lblPayTypeText != PayType.CMBPay.ToString()
                    && lblPayTypeText != PayType.AllinpayPay.ToString()
                    && lblPayTypeText != PayType.SwiftPassPay.ToString()
                    && lblPayTypeText != PayType.CMBJHPay.ToString()
                    && lblPayTypeText != PayType.ICBCJHPay.ToString()
                    )
                {
                    return;
                }

                // Only Paid and Success orders qualify; AliSuccess, although counted in totals
                // elsewhere, does not get the button here.
                if (lblStatusText != OrderStatus.Paid.ToString() && lblStatusText != OrderStatus.Success.ToString())
                {
                    return;
                }
                #endregion

                lblRefund.Visible = true;

                // Produces onclick code like return refund('orderNo','areaId','clientId'): the
                // order number and area ID are JavaScript-escaped, and the third argument is the
                // ClientID of the row's status-name label.
                lblRefund.OnClientClick = "return refund('" + HttpUtility.JavaScriptStringEncode(lblOrderNo.Text) + "','" + $"{HttpUtility.JavaScriptStringEncode(lblAreaId.Text)}','{lblStatusName.ClientID}')";
                
            }
            catch (Exception ex)
            {
                // Errors are only logged with no message to the user, so one bad row does not stop
                // the grid from rendering.
                Logger.GetRoot().Error("加载退款按钮时出现错误", ex);
            }
        }
        #endregion
        #region 数据方法
        /// <summary>
        /// 加载订单状态
        /// </summary>
        protected void LoadOrderStatusList()
        {
            try
            {
                // The empty-valued first item maps to OrderStatus.Default in GetOrderCondition,
                // meaning no status filter.
                ddlOrderStatusList.Items.Add(new ListItem("请选择状态", ""));
                ddlOrderStatusList.Items.Add(new ListItem(Constants.GetOrderStatusName(OrderStatus.WaitingPay), OrderStatus.WaitingPay.ToString("D")));
                ddlOrderStatusList.Items.Add(new ListItem(Constants.GetOrderStatusName(OrderStatus.Paid), OrderStatus.Paid.ToString("D")));
                ddlOrderStatusList.Items.Add(new ListItem(Constants.GetOrderStatusName(OrderStatus.Cancel), OrderStatus.Cancel.ToString("D")));
                ddlOrderStatusList.Items.Add(new ListItem(Constants.GetOrderStatusName(OrderStatus.Closed), OrderStatus.Closed.ToString("D")));
                ddlOrderStatusList.Items.Add(new ListItem(Constants.GetOrderStatusName(OrderStatus.AliSuccess), OrderStatus.AliSuccess.ToString("D")));
                ddlOrderStatusList.Items.Add(new ListItem(Constants.GetOrderStatusName(OrderStatus.Success), OrderStatus.Success.ToString("D")));


                // Paid is preselected to match the default that ResetSearchConditions applies.
                ddlOrderStatusList.SelectedValue = OrderStatus.Paid.ToString("D");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载订单状态列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载订单状态列表");
            }
        }

        /// <summary>
        /// 重置查询条件
        /// </summary>
        protected void ResetSearchConditions()
        {
            // Export stays hidden until LoadOrderList finds rows on the current page.
            btnExport.Visible = false;

            this.txtOrderNo.Text = "";
            this.organizationTree.ClearValue();
            // Start and end both become today's date in yyyy-MM-dd; GetOrderCondition then widens
            // the end to 23:59:59, so the default range covers the whole current day.
            this.txtChargeTimeStart.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
            this.txtChargeTimeEnd.Text = this.txtChargeTimeStart.Text;
            this.txtWorkStationNo.Text = "";
            this.ddlOrderStatusList.SelectedValue = OrderStatus.Paid.ToString("D");
            this.ddlPayType.SelectedIndex = 0;
            this.ddlNoticeParkResultList.SelectedIndex = 0;
        }

        /// <summary>
        /// 加载订单行
        /// </summary>
        protected void LoadSimpleOrderList()
        {
            // Stays null if the service call throws, which leads to the empty-state branch below
            // after the error message.
            ResultData[] resDatas = null;
            try
            {
                CAToneOrderWebService ws = ObjectFactory.GetWebService<CAToneOrderWebService>();
                // The non-admin list is fetched for the current user ID as a string, with no
                // search conditions and no paging.
                ResResult result = ws.GetSimpleOrderList(UserID.ToString());
                resDatas = result.List;
                //求和
                SumAmount(result);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法获取缴费记录列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法获取缴费记录列表");
            }

            string htmlStr = "";

            // Set when at least one order can still be invoiced; it decides whether
            // btnCombineEInvoice stays visible.
            bool invoiceFlag = false;//是否显示合并开票按钮

            if (resDatas != null && resDatas.Length > 0)
            {
                string js = "";
                // Each ResultData entry is cast to SimpleOrderModel; one card of HTML is appended
                // per order.
                foreach (SimpleOrderModel item in resDatas)
                {
                    // The order number sits inside showPayInfo("...") inside a setTimeout string
                    // literal, so it is JavaScript-escaped once for each string layer, and the
                    // whole handler is then HTML-encoded because it goes into a single-quoted
                    // onclick attribute.
                    js = HttpUtility.HtmlEncode("processLoading.open(\"加载中...\");setTimeout(\"" + string.Format("showPayInfo(\\\"{0}\\\",{1})", HttpUtility.JavaScriptStringEncode(HttpUtility.JavaScriptStringEncode(item.OrderNo)), item.AreaID) + "\",200);");

                    string content = null; //查看发票地址
                    string className = null;//还是开票
                    string transDetail = null;
                    string invoiceStatus = null;//发票状态
                    string barCode = HttpUtility.HtmlEncode(item.BarCode);
                    string orderNoHtml = HttpUtility.HtmlEncode(item.OrderNo);
                    string refreshInvoice = null;
                     // May be null when the area is not cached; the checks below treat a null area
                     // as having no stored-value-card invoicing and no red-flush option.
                     var _area = AppUtil.GetAreaFromCache(item.AreaID);
                    // EInvoiceStatus 1 links to the existing invoice file, addressed by area and
                    // invoice ID.
                    if (item.CanOpenEInvoice && item.EInvoiceStatus == 1)//已开票
                    {
                        content = AppUtil.ResolveUrl("~/Invoice/EInvoiceFile.aspx", string.Format("a={0}&id={1}", item.AreaID, item.EInvoiceID), false);
                        className = "展示发票";

                    }
                    else if (item.CanOpenEInvoice && item.EInvoiceStatus == 0)//未开票
                    {
                        content = AppUtil.ResolveUrl("~/Invoice/OpenEInvoice.aspx", string.Format("orderNos={0}&areaID={1}", item.OrderNo, item.AreaID), false);
                        className = "开票";
                        invoiceFlag = true;
                        // The link's onclick sets the hdRefresh field to "yes" before loading
                        // starts.
                        refreshInvoice = "$('#hdRefresh').val('yes');";
                        barCode = "<label class=\"am-checkbox-inline am-checkbox-inline-icon\" style=\"display:none;\">"
+ "<span class=\"am-checkbox am-checkbox-mini\">"
+ "<input type=\"checkbox\" id=\"rd_" + orderNoHtml + "\" name=\"" + divOrderList.ClientID + "_rd\" areaID=\"" + item.AreaID + "\" value=\"" + orderNoHtml + "\" />"
+ "<span class=\"am-icon icon-check\"></span>"
+ "</span>"
+ "</label>"

+ "<label class=\"am-checkbox-inline am-checkbox-inline-text\" style=\"margin-left:0px;\" for=\"rd_" + orderNoHtml + "\">" + HttpUtility.HtmlEncode(item.BarCode) + "</label>";
                    }
                    else if (item.CanOpenEInvoice && (item.EInvoiceStatus == 2 || item.EInvoiceStatus == 9))//开票失败
                    {
                        content = string.Format("javascript:updateEInvoiceOpenResult(this, {0},\"{1}\");", item.AreaID, item.EInvoiceID);
                        className = "查询发票";
                    }
                    // Encoded once here because content is placed inside an href attribute below;
                    // the failed-invoice case contains double quotes.
                    content = HttpUtility.HtmlEncode(content);

                    // Only a detail arrow is shown when there is no invoice action, or for
                    // stored-value-card orders whose area is missing or has
                    // RechargeCardInvoiceType 0.
                    if (className == null || ((item.PayType == PayType.SVCPay) && (_area == null || _area.RechargeCardInvoiceType == 0)))//储值卡没开票 有部分商户能开
                    {
                        transDetail =
                            "<div class=\"am-list-arrow\" onclick='" + js + "'>" +
                                "<span class=\"am-icon-angle-right am-fr\"></span>" +
                                "</div>";
                    }
                    else
                    {
                        // Statuses 0, 2 and 9 all display as 未开票; only 1 counts as issued.
                        if (item.EInvoiceStatus == 1)
                        {
                            invoiceStatus = "已开票";
                        }
                        else
                        {
                            invoiceStatus = "未开票";
                        }

                        //是否开启发票红冲商户可用10089
                        if (_area != null && _area.EInvoiceAccount!=null && _area.EInvoiceAccount.EnableInvoiceRed && _area.CarOwnerRedInvoiceIsEnabled)
                        {
                            // The red-flush item needs an issued invoice on top of the area flags
                            // above; it passes EInvoiceID to storeCardRed.
                            if (item.CanOpenEInvoice && item.EInvoiceStatus == 1)
                            {
                                transDetail =
                                        "<div class=\"am-dropdown\" data-am-dropdown>" +
                                            "<div class=\"am-dropdown-toggle\" data-am-dropdown-toggle>" +
                                                "<div class=\"am-list-arrow\">" +
                                                    "<span class=\"am-icon-angle-right am-fr\"></span>" +
                                                "</div>" +
                                            "</div>" +
                                            "<ul class=\"am-dropdown-content\">" +
                                                "<li>" +
                                                    "<a href='javascript:void(0);' onclick='" + js + "'>" +
                                                        "<span>详情</span>" +
                                                   "</a>" +
                                                "</li>" +
                                                "<li>" +
                                                    "<a href='javascript:void(0);' onclick='storeCardRed(" + item.EInvoiceID + ")'>" +
                                                        "<span>发票红冲</span>" +
                                                   "</a>" +
                                                "</li>" +
                                                 "<li>" +
                                                    "<a href='" + content + "' onclick=\"" + refreshInvoice + "processLoading.open('加载中...');\">" +
                                                        "<span>" + className + "</span>" +
                                                   "</a>" +
                                                "</li>" +
                                           "</ul>" +
                                        "</div>";
                            }
                            else
                            {
                                // Same menu without red flush: detail plus the invoice action
                                // chosen above.
                                transDetail =
                                        "<div class=\"am-dropdown\" data-am-dropdown>" +
                                            "<div class=\"am-dropdown-toggle\" data-am-dropdown-toggle>" +
                                                "<div class=\"am-list-arrow\">" +
                                                    "<span class=\"am-icon-angle-right am-fr\"></span>" +
                                                "</div>" +
                                            "</div>" +
                                            "<ul class=\"am-dropdown-content\">" +
                                                "<li>" +
                                                    "<a href='javascript:void(0);' onclick='" + js + "'>" +
                                                        "<span>详情</span>" +
                                                   "</a>" +
                                                "</li>" +
                                                 "<li>" +
                                                    "<a href='" + content + "' onclick=\"" + refreshInvoice + "processLoading.open('加载中...');\">" +
                                                        "<span>" + className + "</span>" +
                                                   "</a>" +
                                                "</li>" +
                                           "</ul>" +
                                        "</div>";
                            }
                        }
                        else
                        {
                            // Areas without the red-flush settings get the same two-item menu as
                            // the branch above.
                            transDetail =
                                        "<div class=\"am-dropdown\" data-am-dropdown>" +
                                            "<div class=\"am-dropdown-toggle\" data-am-dropdown-toggle>" +
                                                "<div class=\"am-list-arrow\">" +
                                                    "<span class=\"am-icon-angle-right am-fr\"></span>" +
                                                "</div>" +
                                            "</div>" +
                                            "<ul class=\"am-dropdown-content\">" +
                                                "<li>" +
                                                    "<a href='javascript:void(0);' onclick='" + js + "'>" +
                                                        "<span>详情</span>" +
                                                   "</a>" +
                                                "</li>" +
                                                 "<li>" +
                                                    "<a href='" + content + "' onclick=\"" + refreshInvoice + "processLoading.open('加载中...');\">" +
                                                        "<span>" + className + "</span>" +
                                                   "</a>" +
                                                "</li>" +
                                           "</ul>" +
                                        "</div>";
                        }

                    }


                    // Each card has an amount row, a time and area row, and an invoice-status row
                    // only when an invoice action exists.
                    htmlStr = htmlStr + "<div class=\"am-list am-list-flat am-list-flat-chip\">";
                    // The first row shows the card number, or the checkbox markup for uninvoiced
                    // orders, and the amount as N2, so 12.5 becomes 12.50 元.
                    htmlStr = htmlStr + string.Format("<div class=\"am-list-item\" >" +
                        "<div class=\"am-list-content\"><div class=\"am-list-label\">{0}</div></div>" +
                        "<div class=\"am-list-extra am-ft-ellipsis\" style='font-weight:bold' >{1}元</div>"
                        + "</div>", barCode, item.Amount.ToString("N2"));


                    // The placeholders are out of order on purpose: {2} is the HTML-encoded area
                    // name in the label, {0} and {1} are the date as yyyy.MM.dd and the time as
                    // HH:mm, and {3} is the action markup.
                    htmlStr = htmlStr + string.Format("<div class=\"am-list-item\" >" +
                        "<div class=\"am-list-content\"><div class=\"am-list-label\">{2}</div></div>" +
                        "<div class=\"am-list-extra am-ft-ellipsis\" >{0}&nbsp;&nbsp;{1}</div>"
                        + "{3}</div>", item.TradeTime.ToString("yyyy.MM.dd"), item.TradeTime.ToString("HH:mm"), HttpUtility.HtmlEncode(item.AreaName), transDetail);

                    if (invoiceStatus != null)
                    {
                        htmlStr = htmlStr + string.Format("<div class=\"am-list-item\" >" +
                        "<div class=\"am-list-content\"><div class=\"am-list-label\">{1}</div></div>" +
                        "<div class=\"am-list-extra am-ft-ellipsis\" >{0}</div>"
                        + "</div>", invoiceStatus, "开票状态");
                    }
                    htmlStr = htmlStr + "</div>";

                }

                // The whole list is written to InnerHtml in one assignment, so the strings above
                // must already be encoded.
                divOrderList.InnerHtml = htmlStr;
                divOrderList.Visible = true;
            }
            else
            {
                // Shown when the call failed or returned no orders; divOrderList is left as it
                // was.
                divEmpty.Visible = true;
            }


            if (!invoiceFlag)
            {
                // Hidden when no order had status 0, which is also the case when the list is
                // empty.
                btnCombineEInvoice.Visible = false;
            }

        }
        #region 加载订单行
        /// <summary>
        /// 加载订单行
        /// </summary>
        /// <param name="newPageNo"></param>
        protected void LoadOrderList(int newPageNo = 1)
        {
            //查询条件
            OrderModel condition = this.GetOrderCondition();

            try
            {
                CAToneOrderWebService ws = ObjectFactory.GetWebService<CAToneOrderWebService>();
                // The window starts at (page − 1) × page size; page 3 with a MaxRowCount of 20
                // skips 40 rows and takes 20.
                DBQueryFormat queryFormat = new DBQueryFormat((int)((newPageNo - 1) * gvOrderList.PageNavigator.MaxRowCount), gvOrderList.PageNavigator.MaxRowCount);
                // Admins pass user ID 0 and other users their own ID, the same rule the export
                // uses.
                ResResult result = ws.GetOrderListWithFormat(UserInfo.UserType == UserType.admin ? 0 : UserInfo.UserID, condition, queryFormat);

                // On a non-zero error code the message is logged and shown, and the grid, pager
                // and total keep their previous values.
                if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error(result.ErrMsg);
                    tordenia.Util.ClientScript.ShowMessage(result.ErrMsg);
                    return;
                }
                // Export is offered only when the current page has rows, even though the export
                // itself ignores paging.
                if (result.List != null && result.List.Length > 0)
                {
                    btnExport.Visible = true;
                }
                else
                {
                    btnExport.Visible = false;
                }
                // The total comes from the first entry of result.Array, computed by the service
                // over the whole query, and falls back to "0" when the array is missing or empty.
                lblAmount.Text = "实收总金额：" + (result.Array != null && result.Array.Length > 0 ? result.Array[0] : "0");
                gvOrderList.PageNavigator.TotalRowCount = result.Total;
                gvOrderList.PageNavigator.PageNo = newPageNo;
                // The pager gets the page URL plus the total count and current page so it can
                // render its links.
                gvOrderList.PageNavigator.Url = AppUtil.ResolveUrl("~/Park/ParkPaySearch.aspx");
                gvOrderList.DataSource = result.List;
                gvOrderList.DataBind();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载缴费记录列表", ex);
                tordenia.Util.ClientScript.ShowMessage("无法加载缴费记录列表");
            }
        }
        #endregion
        /// <summary>
        /// 动态获取支付金额后展示
        /// </summary>
        /// <param name="result"></param>
        private void SumAmount(ResResult result)
        {

            // The label is cleared first, so an empty list shows no total rather than zero.
            this.lblAmount.Text = "";
            decimal sum = 0;

            if (result.List == null || result.List.Length == 0)
            {
                return;
            }
            foreach (SimpleOrderModel item in result.List)
            {
                // Same paid statuses as the export total: Paid, Success and AliSuccess; waiting,
                // cancelled and closed orders are skipped.
                if (item.Status == OrderStatus.Paid || item.Status == OrderStatus.Success || item.Status == OrderStatus.AliSuccess)
                {
                    sum = sum + item.Amount;
                }
            }
            // The decimal is concatenated as is, so a sum of 13.00 prints as 13.00.
            this.lblAmount.Text = "实收总金额：" + sum;
        }
        #region 获取查询条件
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        protected OrderModel GetOrderCondition()
        {
            //查询条件
            OrderModel condition = new OrderModel();
            // The search is always limited to parking-fee orders, whatever the form contains.
            condition.ChargeType = ChargeType.parkFee;
            condition.OrderNo = txtOrderNo.Text.Trim();
            // AreaID is fixed at -1 and the area filter is carried by AreaIDs from the tree.
            condition.AreaID = -1;
            condition.AreaIDs = organizationTree.SelectedValue;
            condition.BarCode = txtCardNo.Text.Trim();

            if (!string.IsNullOrEmpty(txtChargeTimeStart.Text.Trim()))
            {
                // Empty date boxes leave TradeTimeStart or TradeTimeEnd unset on the condition.
                condition.TradeTimeStart = DateUtil.FromShort(txtChargeTimeStart.Text.Trim());
            }
            if (!string.IsNullOrEmpty(txtChargeTimeEnd.Text.Trim()))
            {
                // The end date gets " 23:59:59" appended before parsing, so the entire end day is
                // included.
                condition.TradeTimeEnd = DateUtil.FromLong(string.Format("{0} 23:59:59", txtChargeTimeEnd.Text.Trim()));
            }

            condition.WorkStationNo = txtWorkStationNo.Text.Trim();

            if (ddlOrderStatusList.SelectedValue != "")
            {
                // The selected value is the numeric enum form from ToString("D"), parsed and cast
                // back.
                condition.Status = (OrderStatus)int.Parse(this.ddlOrderStatusList.SelectedValue);
            }
            else
            {
                condition.Status = OrderStatus.Default;
            }
            //支付方式
            if (ddlPayType.SelectedValue != "")
            {
                condition.PayType = (PayType)int.Parse(this.ddlPayType.SelectedValue);
            }
            else
            {
                // 0 stands for no pay-type filter, matching the placeholder's empty value.
                condition.PayType = 0;
            }
            //通知车场结果
            condition.NoticeParkResult = int.Parse(this.ddlNoticeParkResultList.SelectedValue);
            return condition;
        }
        #endregion

        /// <summary>
        /// 标识总计统计数据
        /// </summary>
        private void MarkViewedTotalCount()
        {
            try
            {
                CAToneTotalInfoWebService ws = ObjectFactory.GetWebService<CAToneTotalInfoWebService>();

                // Admins mark the totals viewed with a null area list, ConvergeNode users with the
                // IDs of their cached areas, and every other user type makes no call.
                if (UserInfo.UserType == UserType.admin)
                {
                    ws.MarkViewedTotalInfo(null, TotalInfoType.removePartn10);
                }
                else if (UserInfo.UserType == UserType.ConvergeNode)
                {
                    List<AreaParamsModel> areaList = AppUtil.GetAreaListFromCache(UserInfo.UserID);

                    // An empty or missing area list makes no service call.
                    if (areaList != null && areaList.Count > 0)
                    {
                        List<int> areaIdList = new List<int>();

                        foreach (AreaParamsModel model in areaList)
                        {
                            areaIdList.Add(model.AreaID);
                        }

                        ws.MarkViewedTotalInfo(areaIdList.ToArray(), TotalInfoType.removePartn10);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the list page still loads when marking fails.
                Logger.GetRoot().Error("标识统计信息失败", ex);
            }
        }
        #endregion
    }
}
