/*
 * Prepares a charge detail report page: on first load it sets a default time range covering the
 * current day and builds nested column-header markup from the Sys_InfoSet rows whose systype is
 * 'ChargeDetailType'. BeginTime, EndTime and DetailItems hold these strings for rendering, and on
 * a postback they are not set at all.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using PELVOTO.Common;
using TordeNia.CardSystem.Function;
using System.Data;
using TordeNia.Common;
using System.Text;
using TordeNia.CardSystem.Function.Utils;
using System.Data.SqlClient;
using TordeNia.CardSystem.Role.Entity;
using PELVOTO.BLL;
using TordeNia.CardSystem.Role.BLL;

namespace PELVOTO.WebUI.Report.Customization.Charge
{
    public partial class ChangeDetailTelneViaNJ : TordeNia.Web.BasePages.PageBase
    {
        #region 属性
        protected string BeginTime { get; set; }
        protected string EndTime { get; set; }
        protected string DetailItems { get; set; }
        /// <summary>
        /// Format template for one charge group: {0} becomes the group header text and {1} is
        /// spliced into every field name, so an ItemValue of 3 yields fields F3DayChargeTime,
        /// F3NightChargeTime, F3ChargeTimeTotal, F3DayCharge, F3NightCharge and F3ChargeTotal. Each
        /// of the six columns is a float with two decimals and a sum summary. The template contains
        /// no other braces, which string.Format requires.
        /// </summary>
        protected string ITEM_TEMPLATE = @"
                <div header='{0}' headeralign='center'>
                    <div property='columns'>
                        <div header='停车时间(小时)' headeralign='center'>
                            <div property='columns'>
                                <div field='F{1}DayChargeTime' headeralign='center' align='right' dataType='float' numberFormat='0.00' summarytype='sum'>
                                    白天</div>
                                <div field='F{1}NightChargeTime' headeralign='center' align='right' dataType='float' numberFormat='0.00' summarytype='sum'>
                                    晚上</div>
                                <div field='F{1}ChargeTimeTotal' headeralign='center' align='right' dataType='float' numberFormat='0.00' summarytype='sum'>
                                    小计</div>
                            </div>
                        </div>
                        <div header='金额（元）' headeralign='center'>
                            <div property='columns'>
                                <div field='F{1}DayCharge' headeralign='center' align='right' dataType='float' numberFormat='0.00' summarytype='sum'>
                                    白天</div>
                                <div field='F{1}NightCharge' headeralign='center' align='right' dataType='float' numberFormat='0.00' summarytype='sum'>
                                    晚上</div>
                                <div field='F{1}ChargeTotal' headeralign='center' align='right' dataType='float' numberFormat='0.00' summarytype='sum'>
                                    小计</div>
                            </div>
                        </div>
                    </div>
                </div>";
      
        #endregion

        #region 生命周期
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                DateTime today = DateTime.Now;
                BeginTime = today.Date.ToString("yyyy-MM-dd HH:mm:ss");
                // The end is the next midnight minus one second, so BeginTime is today at 00:00:00
                // and EndTime is today at 23:59:59.
                EndTime = today.Date.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss");

                this.InitDetailItems();
            }
        }
        #endregion

        #region 私有方法
        private void InitDetailItems()
        {
            StringBuilder builder = new StringBuilder();
            // Ordering by autoid fixes the left-to-right order of the column groups.
            DataSet ds = DbHelperMSSQL.Query("select ItemName,ItemValue from Sys_InfoSet a where systype='ChargeDetailType' order by autoid");
            // When the query yields no rows, DetailItems stays null and no charge groups are
            // emitted.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow drType in ds.Tables[0].Rows)
                {
                    // Each row appends one full group, so two configured rows produce two groups
                    // side by side in row order.
                    builder.Append(string.Format(ITEM_TEMPLATE, drType["ItemName"].ToString(), drType["ItemValue"].ToString()));
                }
                DetailItems = builder.ToString();
            }
        }
        #endregion
    }
}
