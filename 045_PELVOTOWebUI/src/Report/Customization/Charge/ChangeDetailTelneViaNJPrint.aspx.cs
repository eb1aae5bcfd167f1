/*
 * Builds the three header rows of a parking charge-detail print report, with one column group for
 * each charge type found in Sys_InfoSet. On the first request Page_Load calls InitPageHeader. That
 * method reads the ChargeDetailType rows in autoid order and, for each one, appends a six-column
 * group: the type name spanning six cells, then hours and amount spanning three cells each, then
 * day, night and subtotal under each of those. It also grows ColNum by six per type from a base of
 * five fixed columns, and TotalWidth turns that count into a pixel width.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using TordeNia.CardSystem.Function;
using System.Data;

namespace PELVOTO.WebUI.Report.Customization.Charge
{
    public class ChangeDetailTelneViaNJPrint : System.Web.UI.Page
    {
        protected string HEADER_ROW1_TEMPLATE = @"
                <th class='headerCell' colspan='6'>
                    {0}
                </th>";

        protected string HEADER_ROW2_TEMPLATE = @"
                <th class='headerCell' colspan='3'>
                    停车时间(小时)
                </th>
                <th class='headerCell' colspan='3'>
                    金额(元)
                </th>";

        protected string HEADER_ROW3_TEMPLATE = @"
                <th class='headerCell'>
                    白天
                </th>
                <th class='headerCell'>
                    晚上
                </th>
                <th class='headerCell'>
                    小计
                </th>
                <th class='headerCell'>
                    白天
                </th>
                <th class='headerCell'>
                    晚上
                </th>
                <th class='headerCell'>
                    小计
                </th>";

        protected string HeaderRow1 { get; set; }
        protected string HeaderRow2 { get; set; }
        protected string HeaderRow3 { get; set; }
        protected int ColNum { get; set; }

        protected int NoFieldWidth
        {
            get
            {
                return 40;
            }
        }

        protected int LicensePlateFieldWidth
        {
            get
            {
                return 80;
            }
        }

        protected int InDateTimeFieldWidth
        {
            get
            {
                return 150;
            }
        }

        protected int OutDateTimeFieldWidth
        {
            get
            {
                return 150;
            }
        }

        protected int TotalFieldWidth
        {
            get
            {
                return 60;
            }
        }

        protected int DataFieldWidth
        {
            get
            {
                return 60;
            }
        }


        protected int TotalWidth
        {
            get
            {
                // Five fixed widths plus 60 for each extra column. With two charge types ColNum is
                // 17, so the width is 480 + 60 × 12 = 1200; with no types ColNum stays 5 and the
                // width is 480.
                return NoFieldWidth + LicensePlateFieldWidth + InDateTimeFieldWidth + OutDateTimeFieldWidth + TotalFieldWidth + DataFieldWidth * (ColNum - 5); //最终估算的值，经验值。。--。
            }
        }


        public string Info = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                InitPageHeader();
            }
        }

        private void InitPageHeader()
        {
            // Reset to the five fixed columns before counting, because TotalWidth subtracts
            // exactly five.
            ColNum = 5;
            //资费分类
            DataSet ds = DbHelperMSSQL.Query(@"select ItemName,ItemValue from Sys_InfoSet a where systype='ChargeDetailType' order by autoid");
            // With no rows the three header strings stay null and ColNum stays 5.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // The first append starts from null, which string concatenation treats as an
                    // empty string.
                    HeaderRow1 += string.Format(HEADER_ROW1_TEMPLATE, dr["ItemName"].ToString());
                    HeaderRow2 += HEADER_ROW2_TEMPLATE;
                    HeaderRow3 += HEADER_ROW3_TEMPLATE;
                    ColNum += 6;
                }
            }

        }
    }
}
