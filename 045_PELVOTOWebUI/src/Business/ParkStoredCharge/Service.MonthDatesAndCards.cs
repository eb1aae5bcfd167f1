/*
 * Serves the stored-charge card screen's JSON actions: date arithmetic for monthly renewals,
 * invoice profile lookup, a paged and sortable card listing, and a helper that packs a card's
 * block 0 with a new expiry into a request string. The date actions parse the incoming string,
 * shift it by months (and days) and return it as yyyy-MM-dd, and ComputeDate also returns the span
 * as a fractional month count. GetCards builds a SQL page query from the search text, page numbers
 * and a whitelisted sort column, runs a separate count query, and gives the default month tariff
 * to any listed card that has none, saving it back. The actions keep no state of their own.
 */
using System;
using System.Web;
using TordeNia.CardSystem.Function;
using TordeNia.Common;
using TordeNia.Web.Result;
using TordeNia.Web.Providers;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Server.Packages;
using Card = TordeNia.CardSystem.Server.Packages.Card;
using System.Collections;
using System.Data;
using Newtonsoft.Json.Linq;
using PELVOTO.BLL;
using PELVOTO.Charge.Default;
using PELVOTO.Custom;
using NPOI.HSSF.UserModel;
using PELVOTO.Parameters;

namespace PELVOTO.WebUI.Business.ParkStoredCharge
{
    public partial class Service : PELVOTO.WebUI.Base.CardReaderHandler
    {
        /// <summary>
        /// Builds a write request for the given sector whose block 0 is rebuilt from blk.Data with
        /// both the normal and basement expiry set to expireDate, and returns the string
        /// ParkStringPack makes from it.
        /// </summary>
        private string WriteCard(DateTime expireDate, int sector,Card.UserParkCardBlock0 blk)
        {
            X2900AReqPackage wpack = new X2900AReqPackage();
            wpack.SetSerial();
            wpack.SectorNum = (byte)sector;
            wpack.WritePurview = 0;
            wpack.CardType = 0;
            // A new block is built from blk's data, so the dates are set on that new block rather
            // than on blk itself.
            var newblock = new Card.UserParkCardBlock0(blk.Data);
            newblock.ExpireDate = expireDate;
            // Both expiry fields get the same date, so after a write the main and basement
            // expiries are equal.
            newblock.BasementExpireDate = expireDate;
            wpack.Block0 = newblock;

            ParkStringPack stringPack = new ParkStringPack();
            return stringPack.Pack(wpack);
        }

        /// <summary>
        /// Adds num months to the parsed date and returns it as yyyy-MM-dd. DateTime.AddMonths
        /// clamps to the last valid day, so 31 January plus one month gives the last day of
        /// February, and a negative num goes back. An unparsable date makes DateTime.Parse throw.
        /// </summary>
        public ActionResult PlusMonth(string date, int num)
        {
            string newdate = DateTime.Parse(date).AddMonths(num).ToString("yyyy-MM-dd");
            return new JsonResult { Data = newdate };
        }

        /// <summary>
        /// Works out the end date of a renewal of months plus days from date, and the charge in
        /// months as a decimal, where the extra days count as a fraction of the month that the
        /// months step lands in.
        /// </summary>
        public ActionResult ComputeDate(string date, int months, int days)
        {
            DateTime curdate = DateTime.Parse(date);
            DateTime tmp = curdate.AddMonths(months);

            // Month end of the start date: the first of its month, plus one month, minus one day.
            var monthEnd = System.Convert.ToDateTime(curdate.ToString("yyyy-MM-01 00:00:00"));
            monthEnd = monthEnd.AddMonths(1);
            monthEnd = monthEnd.AddDays(-1);
            int lastDay = monthEnd.Day;
            int startDay = curdate.Day;

            // A start on the last day of its month keeps ending on a month end. For example, the
            // 30th of a 30-day month plus one month gives the 30th from AddMonths, and this step
            // moves it to the 31st when the next month has 31 days.
            if (lastDay == startDay)
            {

                monthEnd = System.Convert.ToDateTime(tmp.ToString("yyyy-MM-01 00:00:00"));
                monthEnd = monthEnd.AddMonths(1);
                tmp = monthEnd.AddDays(-1);
            }

            // Number of days in tmp's month, e.g. 31 when tmp falls in a 31-day month; it is the
            // divisor for the leftover days.
            var ndate = new DateTime(tmp.Year, tmp.Month, 1);
            ndate = ndate.AddMonths(1);
            ndate = ndate.AddDays(-1);
            int astodays = ndate.Day;

            // The extra days are added after the month step and after any month-end adjustment.
            var endDate = tmp.AddDays(days);
            string end = endDate.ToString("yyyy-MM-dd");

           

            // MonthCharge is months plus days over that month length. For example, months 2 and
            // days 15 with a 30-day month give 2 + 15/30 = 2.5. The cast to decimal keeps the
            // fraction that integer division would drop.
            return new JsonResult { Data = new { EndDate = end, MonthCharge = (months + days/ (decimal)astodays).ToString() } };
        }

        /// <summary>
        /// Returns the Invoice system types from SysTypeProvider as JSON.
        /// </summary>
        public ActionResult GetProfiles()
        {
            var sysTypeProvider = new SysTypeProvider();
            var invoiceTypes = sysTypeProvider.GetSysTypes("Invoice");
            return new JsonResult
            {
                Data = invoiceTypes
            };
        }

        /// <summary>
        /// 获取售卡信息
        /// </summary>
        /// <param name="no">卡号</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页数</param>
        /// <returns></returns>
        public ActionResult GetCards(string no, string pageIndex, string pageSize, string sortField = "", string sortOrder = "")
        {
            int pageindex = 0;
            int pageSizeNum = 10;
            // Any parse failure resets both values to page 0 and size 10, even when only one of
            // them was bad. pageIndex is zero-based, because the skip count below multiplies it by
            // the page size.
            try
            {
                pageindex = Convert.ToInt32(pageIndex);
                pageSizeNum = Convert.ToInt32(pageSize);
            }
            catch (Exception)
            {
                pageindex = 0;
                pageSizeNum = 10;
            }

            string sortString = "";
            string sortColumn = "";
            // Sorting applies only when sortField is given. An empty or unknown direction becomes
            // desc.
            if (!string.IsNullOrWhiteSpace(sortField))
            {
                if (string.IsNullOrWhiteSpace(sortOrder))
                {
                    sortOrder = "desc";
                }
                else if (!sortOrder.Equals("asc", StringComparison.OrdinalIgnoreCase) && !sortOrder.Equals("desc", StringComparison.OrdinalIgnoreCase))
                {
                    sortOrder = "desc";
                }
                // Only known field names map to columns, each qualified by its join alias in the
                // query. Any other name falls back to A.CardNo, so the caller's field text never
                // reaches the order by clause.
                if (sortField == "CardNo")
                {
                    sortColumn = "A.CardNo";
                }
                else if (sortField == "CardID")
                {
                    sortColumn = "B.CardID";
                }
                else if (sortField == "NumNo")
                {
                    sortColumn = "B.NumNo";
                }
                else if (sortField == "ParkCardTypeID")
                {
                    sortColumn = "A.ParkCardTypeID";
                }
                else if (sortField == "ParkCardTypeName")
                {
                    // The direction appended later follows A.CardNo, the last column in this list,
                    // while L.ItemValue sorts in the default ascending order.
                    sortColumn = "L.ItemValue,A.CardNo";
                }
                else if (sortField == "CardGroupTypeName")
                {
                    sortColumn = "H.ItemValue";
                }
                else if (sortField == "CardGroupType")
                {
                    sortColumn = "A.CardGroupType";
                }
                else if (sortField == "Reserved")
                {
                    sortColumn = "A.Reserved";
                }
                else if (sortField == "MonthTariff")
                {
                    sortColumn = "A.MonthTariff";
                }
                else if (sortField == "MonthTariffName")
                {
                    sortColumn = "I.TariffName";
                }
                else if (sortField == "FeePerMonth")
                {
                    sortColumn = "I.Charge";
                }
                else if (sortField == "HasBasement")
                {
                    sortColumn = "A.HasBasement";
                }
                else if (sortField == "BasementExpiry")
                {
                    sortColumn = "A.BasementExpiry";
                }
                else if (sortField == "LicensePlateNo")
                {
                    sortColumn = "C.LicensePlateNo";
                }
                else if (sortField == "CarTypeName")
                {
                    sortColumn = "D.CarTypeName";
                }
                else if (sortField == "BrandName")
                {
                    sortColumn = "G.BrandName";
                }
                else if (sortField == "GroupName")
                {
                    sortColumn = "E.GroupName";
                }
                else if (sortField == "GroupBerth")
                {
                    sortColumn = "E.GroupBerth";
                }
                else if (sortField == "GrantName")
                {
                    sortColumn = "F.GrantName";
                }
                else if (sortField == "ExpiryDate")
                {
                    sortColumn = "ExpiryDate";
                }
                else if (sortField == "BeforeMoney")
                {
                    sortColumn = "K.Balance";
                }
                else if (sortField == "BalanceDatetime")
                {
                    sortColumn = "K.BalanceDatetime";
                }
                else if (sortField == "StoredCarTypeID")
                {
                    sortColumn = "K.CarTypeId";
                }
                else if (sortField == "UserName")
                {
                    sortColumn = "J.FstName";
                }
                else
                {
                    sortColumn = "A.CardNo";
                }

                // Produces text such as " order by I.Charge asc", which is used in both the outer
                // query and the paging subquery.
                sortString = " order by ";
                sortString += sortColumn;
                sortString += " ";
                sortString += sortOrder;
            }

            string tempNo;
            // Single quotes in the search text are doubled so the text stays inside the like
            // '%...%' literals. Null or empty text gives the pattern '%%', which matches any
            // non-null value.
            if (string.IsNullOrEmpty(no))
                tempNo = string.Empty;
            else
                tempNo = no.Replace("'", "''");

            string sql;
            // Without a sort, a page is the top {1} matching rows whose card numbers are not among
            // the first {2} cards that the subquery matches by card ID, number or NumNo. Page 2 of
            // size 10 skips 20 cards and takes the next 10.
            if (string.IsNullOrWhiteSpace(sortString))
            {
                sql =       @"Select top {1} A.CardNo,B.CardID,B.NumNo,A.ParkCardTypeID,L.ItemValue ParkCardTypeName,H.ItemValue CardGroupTypeName,
	                A.CardGroupType,A.Reserved,A.MonthTariff,I.TariffName MonthTariffName,I.Charge FeePerMonth,
	                A.HasBasement,A.BasementExpiry,J.FstName UserName,C.LicensePlateNo,D.CarTypeName,
	                G.BrandName,E.GroupName,E.GroupBerth,F.GrantName,ExpiryDate,
	                isNull(K.Balance,0.0) BeforeMoney,K.BalanceDatetime,K.CarTypeId StoredCarTypeID
                From Park_CardInfo A
                Inner Join Pub_CardInfo B on A.CardNo=B.CardNo
                Left Join Park_CarInfo C on B.CardNo=C.CardNo              
                Left Join Park_CarType D on C.CarType=D.CarTypeID
                Left Join Park_UserGroupM E on A.UserGroupID=E.GroupID
                Left Join Park_GrantM F on A.GrantID=F.AutoID
                Left Join Park_CarBrand G on C.BrandID=G.BrandID
                Left Join (Select * From Sys_TypeList Where SysType='CardGroupType' and LangID=1) H on A.CardGroupType=H.ItemID
                Left Join Park_MonthTariff I on A.MonthTariff=I.TariffID
                Left Join Pub_HR_User J on B.UserNo=J.UserNo
                Left Join Park_RechargeBalance K on A.CardNo=K.CardNo
                Left Join (Select * From Sys_TypeList Where SysType='FuncCardType' and LangID=1) L on A.ParkCardTypeID=L.ItemID
                Left Join Pub_HR_Dept M on J.DeptID = M.DeptID
                Left Join Pub_ExamineCompany N on cast(N.AutoID as varchar) = J.CompanyName
                Where B.CardStatus<>6 And (N.FullName like '%{0}%' or M.DeptName like '%{0}%' or J.FstName like '%{0}%' 
                or B.CardID like '%{0}%' or B.CardNo like '%{0}%' or B.NumNo like '%{0}%' or C.LicensePlateNo like '%{0}%') 
                and A.CardNo not in
                (
                select top {2}  pk.CardNo 
                from   Park_CardInfo pk 
                join  Pub_CardInfo pb 
                on pk.CardNo=pb.CardNo and pb.CardStatus<>6 and 
                (pb.CardID like '%{0}%' or pb.CardNo like '%{0}%' or pb.NumNo like '%{0}%')
                )
                ";
            }
            else
            {
                // With a sort, the subquery repeats the full joins, filter and order by. This
                // makes the skipped rows the first {2} in the same order that the outer query
                // uses.
                sql =       @"Select top {1} A.CardNo,B.CardID,B.NumNo,A.ParkCardTypeID,L.ItemValue ParkCardTypeName,H.ItemValue CardGroupTypeName,
	                A.CardGroupType,A.Reserved,A.MonthTariff,I.TariffName MonthTariffName,I.Charge FeePerMonth,
	                A.HasBasement,A.BasementExpiry,J.FstName UserName,C.LicensePlateNo,D.CarTypeName,
	                G.BrandName,E.GroupName,E.GroupBerth,F.GrantName,ExpiryDate,
	                isNull(K.Balance,0.0) BeforeMoney,K.BalanceDatetime,K.CarTypeId StoredCarTypeID
                From Park_CardInfo A
                Inner Join Pub_CardInfo B on A.CardNo=B.CardNo
                Left Join Park_CarInfo C on B.CardNo=C.CardNo              
                Left Join Park_CarType D on C.CarType=D.CarTypeID
                Left Join Park_UserGroupM E on A.UserGroupID=E.GroupID
                Left Join Park_GrantM F on A.GrantID=F.AutoID
                Left Join Park_CarBrand G on C.BrandID=G.BrandID
                Left Join (Select * From Sys_TypeList Where SysType='CardGroupType' and LangID=1) H on A.CardGroupType=H.ItemID
                Left Join Park_MonthTariff I on A.MonthTariff=I.TariffID
                Left Join Pub_HR_User J on B.UserNo=J.UserNo
                Left Join Park_RechargeBalance K on A.CardNo=K.CardNo
                Left Join (Select * From Sys_TypeList Where SysType='FuncCardType' and LangID=1) L on A.ParkCardTypeID=L.ItemID
                Left Join Pub_HR_Dept M on J.DeptID = M.DeptID
                Left Join Pub_ExamineCompany N on cast(N.AutoID as varchar) = J.CompanyName
                Where B.CardStatus<>6 And (N.FullName like '%{0}%' or M.DeptName like '%{0}%' or J.FstName like '%{0}%' 
                or B.CardID like '%{0}%' or B.CardNo like '%{0}%' or B.NumNo like '%{0}%' or C.LicensePlateNo like '%{0}%') 
                and A.CardNo not in
                (
                select top {2}  A.CardNo 
                From Park_CardInfo A
                Inner Join Pub_CardInfo B on A.CardNo=B.CardNo
                Left Join Park_CarInfo C on B.CardNo=C.CardNo              
                Left Join Park_CarType D on C.CarType=D.CarTypeID
                Left Join Park_UserGroupM E on A.UserGroupID=E.GroupID
                Left Join Park_GrantM F on A.GrantID=F.AutoID
                Left Join Park_CarBrand G on C.BrandID=G.BrandID
                Left Join (Select * From Sys_TypeList Where SysType='CardGroupType' and LangID=1) H on A.CardGroupType=H.ItemID
                Left Join Park_MonthTariff I on A.MonthTariff=I.TariffID
                Left Join Pub_HR_User J on B.UserNo=J.UserNo
                Left Join Park_RechargeBalance K on A.CardNo=K.CardNo
                Left Join (Select * From Sys_TypeList Where SysType='FuncCardType' and LangID=1) L on A.ParkCardTypeID=L.ItemID
                Left Join Pub_HR_Dept M on J.DeptID = M.DeptID
                Left Join Pub_ExamineCompany N on cast(N.AutoID as varchar) = J.CompanyName
                Where B.CardStatus<>6 And (N.FullName like '%{0}%' or M.DeptName like '%{0}%' or J.FstName like '%{0}%' 
                or B.CardID like '%{0}%' or B.CardNo like '%{0}%' or B.NumNo like '%{0}%' or C.LicensePlateNo like '%{0}%') 
                 " + sortString +
                 ") " + sortString;
            }

            // Fills {0} with the escaped search text, {1} with the page size and {2} with the rows
            // to skip. For example, page index 3 and size 20 give the top 20 rows after skipping
            // 60.
            sql = string.Format(sql, tempNo, pageSizeNum, pageindex * pageSizeNum);

            // Counts cards whose status is not 6. When no is not blank, it adds a filter on card
            // ID, card number and NumNo only.
            string totalSql = string.Format("select count(*) totalCount from   Park_CardInfo pk join  Pub_CardInfo B" + System.Environment.NewLine +
                                             "on pk.CardNo=B.CardNo and B.CardStatus<>6  ");

            if (!string.IsNullOrWhiteSpace(no))
            {
                totalSql += string.Format(" and (B.CardID like '%{0}%' or B.CardNo like '%{0}%' or B.NumNo like '%{0}%') ", tempNo);
            }


            IEnumerable<object> res = Service.Query(sql);

            int total = 0;
            DataTable totalTable = Service.QueryTable(totalSql);
            // A missing or empty result, or a null count, leaves total at 0.
            if (totalTable != null && totalTable.Rows != null && totalTable.Rows.Count > 0)
            {
                total = Convert.ToInt32(totalTable.Rows[0][0] == DBNull.Value ? "0" : totalTable.Rows[0][0]);
            }

            // Cards with no month tariff get the default tariff's charge, name and ID in the
            // returned row. The default is also saved to the card, so listing a page writes to the
            // database.
            foreach (dynamic item in res)
            {
                if (item.FeePerMonth == null)
                {
                    int defaultMonthTariffId = Park_MonthTariff.Instance().GetDefaultMonthTariffId();
                    var monthTariff = Park_MonthTariff.Instance().GetModel(defaultMonthTariffId);
                    item.FeePerMonth = monthTariff.Charge;
                    item.MonthTariffName = monthTariff.TariffName;
                    item.MonthTariff = monthTariff.TariffID;
                    Park_CardInfo.Instance().UpdateMonthTariff(item.CardNo, defaultMonthTariffId);
                }
            }




            // Response shape: the page rows go under data and the overall count goes under total.
            var dit = new Hashtable();
            dit["data"] = res;
            dit["total"] = total;
            return new JsonResult { Data = dit };
        }
    }
}
