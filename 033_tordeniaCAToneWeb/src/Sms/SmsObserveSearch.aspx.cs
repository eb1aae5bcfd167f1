/*
 * Lists SMS traffic warning records for admins, with paging and Excel export. GetCondition turns
 * the IP, mobile and date boxes into an SmsObserveModel with area and type fixed to -1.
 * LoadSmsObserveList requests one page of records from the SMS web service and binds it.
 * btnExport_Click requests records without a paging format and writes them to a workbook. The
 * export button is shown only after a list load that returned rows, so it tracks the last search.
 */
using System;
using System.Web.UI.WebControls;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Common;
using tordenia.Util;
using System.Web.UI;
using System.Collections.Generic;

using NPOIUtil = tordenia.os.Util.NPOIUtil;
using ColumnFormat = tordenia.os.Util.ColumnFormat;
namespace tordenia.CATone.Web.Sms
{    
    /// <summary>
    /// 短信流量预警记录
    /// </summary>
    public partial class SmsObserveSearch : AdminPageBase
    {
        /// <summary>
        /// 页面载入事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The first load makes the date boxes read-only in the browser, resets the filters to
            // the last seven days and loads page one.
            if (!IsPostBack)
            {
                txtChargeTimeStart.Attributes.Add("readonly", "true");
                txtChargeTimeEnd.Attributes.Add("readonly", "true");

                // 重置搜索条件
                this.ResetSearchConditions();

                // 加载短信流量预警记录列表
                this.LoadSmsObserveList(1);
            }
            else
            {
                // Pager clicks arrive as raw postbacks, where __EVENTTARGET is the pager ID and
                // __EVENTARGUMENT the page number. They are honored only for admin users.
                if (Request.Form.Count > 0)
                {
                    // 取得设置提交目标，webresource和回发事件参数的值
                    string eventTarget = Request.Form["__EVENTTARGET"];

                    if (AppUtil.IsAdmin && gvOrderList.PageNavigator.ID.Equals(eventTarget))
                    {
                        LoadSmsObserveList(int.Parse(Request.Form["__EVENTARGUMENT"]));
                    }
                }
            }
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // 加载短信流量预警记录列表
            this.LoadSmsObserveList(1);
        }

        /// <summary>
        /// 重设
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            // 重置搜索条件
            this.ResetSearchConditions();

            // 加载短信流量预警记录列表
            this.LoadSmsObserveList(1);
        }

        /// <summary>
        /// 格式化date时间，用于表格显示
        /// </summary>
        /// <param name="datetime">时间</param>
        protected string FormatDateTime(DateTime datetime)
        {
            // Empty dates render as null, so the grid cell stays blank; other dates are formatted
            // by DateUtil.FormatMill.
            if (DateUtil.IsEmpty(datetime))
                return null;
            else
                return DateUtil.FormatMill(datetime);
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        protected void btnExport_Click(object sender, EventArgs e)
        {
            SmsObserveModel conditionModel = this.GetCondition();
            try
            {
                CAToneSmsWebService service = ObjectFactory.GetWebService<CAToneSmsWebService>();
                // Unlike the list, no DBQueryFormat is passed, so the export request carries no
                // paging window.
                ResResult res = service.GetSmsObserveList(conditionModel, null);
               
                // An empty result stops the export with a message instead of producing an empty
                // workbook.
                if ((res.List == null) || (res.List.Length == 0))
                {
                    tordenia.Util.ClientScript.ShowMessage("没有可导出数据");
                    return;
                }

                List<ColumnFormat> formatList = new List<ColumnFormat>();
                formatList.Add(new ColumnFormat("IPAddress", "IP地址"));
                formatList.Add(new ColumnFormat("SessionID", "网页会话ID"));
                formatList.Add(new ColumnFormat("Mobile", "手机号"));
                formatList.Add(new ColumnFormat("SmsType", "短信类型"));
                formatList.Add(new ColumnFormat("SmsContent", "短信内容"));
                // SmsTime is given a cell type and a millisecond format, so exported times keep
                // the precision shown in the grid.
                formatList.Add(new ColumnFormat("SmsTime", "短信时间", NPOI.SS.UserModel.CellType.Formula, "yyyy-MM-dd HH:mm:ss.fff"));

                NPOIUtil.ExportExcel(res.List, formatList.ToArray(), "短信流量预警记录表");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("导出短信流量预警记录列表失败", ex);
                tordenia.Util.ClientScript.ShowMessage("导出短信流量预警记录列表失败");
            }
        }

        #region 私有方法
        /// <summary>
        /// 重置搜索条件
        /// </summary>
        protected void ResetSearchConditions()
        {
            // The export button is hidden here and shown again only by a list load that returns
            // rows.
            this.btnExport.Visible = false;
            this.txtIPAddress.Text = "";
            // The default window runs from seven days ago through today; a reset on day 10 of a
            // month gives day 3 to day 10.
            this.txtChargeTimeStart.Text = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd");
            this.txtChargeTimeEnd.Text = DateTime.Now.ToString("yyyy-MM-dd");
            this.txtMobile.Text = "";
        }

        /// <summary>
        /// 加载短信流量预警记录列表
        /// </summary>
        /// <param name="newPageNo">页码</param>
        protected void LoadSmsObserveList(int newPageNo = 1)
        {
            SmsObserveModel conditionModel = this.GetCondition();
            try
            {
                // The paging window comes from the 1-based page number, with offset (page - 1)
                // times MaxRowCount. For example, page 3 with 20 rows per page skips 40 rows and
                // takes 20.
                DBQueryFormat formatModel = new DBQueryFormat((newPageNo - 1) * gvOrderList.PageNavigator.MaxRowCount,
                                                                     gvOrderList.PageNavigator.MaxRowCount);
                CAToneSmsWebService service = ObjectFactory.GetWebService<CAToneSmsWebService>();
                ResResult res = service.GetSmsObserveList(conditionModel, formatModel);

                // Export visibility follows this result, so paging to any page with rows keeps the
                // export available.
                if (res.List != null && res.List.Length > 0)
                {
                    this.btnExport.Visible = true;
                }
                else
                {
                    this.btnExport.Visible = false;
                }
                gvOrderList.PageNavigator.TotalRowCount = res.Total;
                gvOrderList.PageNavigator.PageNo = newPageNo;
                gvOrderList.PageNavigator.Url = "~/sms/SmsObserveSearch.aspx".ResolveUrl();
                gvOrderList.DataSource = res.List;
                gvOrderList.DataBind();
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("无法加载短信流量预警记录列表", err);
                tordenia.Util.ClientScript.ShowMessage("无法加载短信流量预警记录列表");
            }
        }

        /// <summary>
        /// 组装查询条件
        /// </summary>
        /// <returns></returns>
        private SmsObserveModel GetCondition()
        {
            SmsObserveModel model = new SmsObserveModel();
            // Area and SMS type have no filter controls, so both are always sent as -1.
            model.AreaID = -1;
            model.SmsType = -1;
            model.IPAddress = this.txtIPAddress.Text.Trim();
            model.Mobile = txtMobile.Text.Trim();

            if (!string.IsNullOrEmpty(txtChargeTimeStart.Text.Trim()))
            {
                model.SmsTimeStart = DateUtil.FromShort(txtChargeTimeStart.Text.Trim());
            }

            if (!string.IsNullOrEmpty(txtChargeTimeEnd.Text.Trim()))
            {
                // The end date gets 23:59:59 appended and is parsed with FromLong, so records from
                // the whole last day are included. The start is parsed from the bare date.
                model.SmsTimeEnd = DateUtil.FromLong(txtChargeTimeEnd.Text.Trim() + " 23:59:59");
            }
            return model;
        }
        #endregion
    }
}
