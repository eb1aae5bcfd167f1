/*
 * Reads and writes coupon rows in Cat_Coupon and print records in Cat_PrintBarcodeDiscount by
 * formatting SQL text from the constants at the top. Query methods build a filter with GetWhere,
 * whose clauses each begin with AND so they can follow the constant "where 1=1". The SQL goes to
 * DBAccessor with this object as the row mapper through ProcessResultSet. Insert methods build a
 * comma-separated value list whose order must match the column list of the matching INSERT
 * constant, filling empty dates before writing.
 */
using System;
using System.Linq;
using System.Text;
using tordenia.os.Util;
using System.Data;
using tordenia.os.Park.Coupon;

namespace tordenia.os.CATone.Coupon
{
    /// <summary>
    /// 优惠券SqlServer实现
    /// </summary>
    public class CouponDaoSqlServer : DaoBase, CouponDao, DBResultSetProcessor
    {
        #region SQL

        /// <summary>
        /// {0} receives the GetWhere text, appended after the always-true 1=1.
        /// </summary>
        private const string SQL_GET =
            @"
            SELECT AutoID,AreaID,MainId,CouponNumber,CouponType,Used,ExpiryDate,BusinessId
                  ,EveryDayMaxNo,MaxNo,PrintTime,HeadText,DiscountName,FooterText
                  ,PrintPCName,OperId,UsageCount
              FROM Cat_Coupon where 1=1 {0}";

        /// <summary>
        /// Pages by exclusion: {0} is the page size, {1} the number of rows to skip, and {2} the
        /// same filter used in both the subquery and the outer query with identical ordering. So
        /// MaxRowCount 20 and RowIndex 40 return rows 41 to 60.
        /// </summary>
        private const string SQL_GET_PAGE =
            @"
            SELECT top {0} AutoID,AreaID,MainId,CouponNumber,CouponType,Used,ExpiryDate,BusinessId
                  ,EveryDayMaxNo,MaxNo,PrintTime,HeadText,DiscountName,FooterText
                  ,PrintPCName,OperId,UsageCount
              FROM Cat_Coupon a where AutoID not in (select top {1} AutoID from Cat_Coupon a where 1=1 {2} order by AreaID,PrintTime desc,AutoID desc) 
            {2} order by AreaID,PrintTime desc,AutoID desc" ;

        /// <summary>
        /// Total row count for the same filter, passed alongside the row query.
        /// </summary>
        private const string SQL_GET_COUNT =
            @"SELECT count(*) FROM Cat_Coupon a where 1=1 {0}";

        private const string SQL_GET_PRINT =
            @"
            SELECT AutoID,AreaID,MainId,BusinessId,DiscountId,SpaceDay,EveryDayMaxNo,ExpiryDate,PrintTotalPage,PrintDate,OperId
              FROM Cat_PrintBarcodeDiscount";

        /// <summary>
        /// {0} must hold sixteen values in exactly this column order; AddCoupon builds that list.
        /// </summary>
        private const string SQL_INSERT =
            @"
            INSERT INTO Cat_Coupon
                       (AreaID,MainId,CouponNumber,CouponType,Used,ExpiryDate,BusinessId
                       ,EveryDayMaxNo,MaxNo,PrintTime,HeadText,DiscountName,FooterText
                       ,PrintPCName,OperId,UsageCount)
                 VALUES
                       ({0})" ;


        /// <summary>
        /// {0} takes the ten values built by AddCouponPrint, in this column order.
        /// </summary>
        private const string SQL_INSERT_PRINT =
            @"
            INSERT INTO Cat_PrintBarcodeDiscount(AreaID,ParkMainID,BusinessId,DiscountId,SpaceDay,EveryDayMaxNo,ExpiryDate,PrintTotalPage,PrintDate,OperId)
                 VALUES({0})" ;
      #endregion   
        /// <summary>
        /// 结果集处理
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            // AutoID is read without a DBNull check. Every other column is set only when not NULL,
            // so the model otherwise keeps its defaults. Names such as MainID match the selected
            // MainId because DataRow column lookup ignores case.
            CouponModel coupon = new CouponModel();

            coupon.AutoID = Convert.ToInt64(row["AutoID"]);

            if (System.DBNull.Value != row["MainID"]) coupon.MainID = Convert.ToInt64(row["MainID"]);
            if (System.DBNull.Value != row["UsageCount"]) coupon.UsageCount = Convert.ToInt32(row["UsageCount"]);
            if (System.DBNull.Value != row["AreaID"]) coupon.AreaID = Convert.ToInt32(row["AreaID"]);
            if (System.DBNull.Value != row["CouponNumber"]) coupon.CouponNumber = Convert.ToString(row["CouponNumber"]);
            if (System.DBNull.Value != row["CouponType"]) coupon.CouponType = Convert.ToInt32(row["CouponType"]);
            if (System.DBNull.Value != row["Used"]) coupon.Used = Convert.ToBoolean(row["Used"]);
            if (System.DBNull.Value != row["ExpiryDate"]) coupon.ExpiryDate = Convert.ToDateTime(row["ExpiryDate"]);
            if (System.DBNull.Value != row["BusinessID"]) coupon.BusinessID = Convert.ToInt32(row["BusinessID"]);
            if (System.DBNull.Value != row["EveryDayMaxNo"]) coupon.EveryDayMaxNo = Convert.ToInt32(row["EveryDayMaxNo"]);
            if (System.DBNull.Value != row["MaxNo"]) coupon.MaxNo = Convert.ToInt32(row["MaxNo"]);
            if (System.DBNull.Value != row["PrintTime"]) coupon.PrintTime = Convert.ToDateTime(row["PrintTime"]);
            if (System.DBNull.Value != row["HeadText"]) coupon.HeadText = Convert.ToString(row["HeadText"]);
            if (System.DBNull.Value != row["DiscountName"]) coupon.DiscountName = Convert.ToString(row["DiscountName"]);
            if (System.DBNull.Value != row["FooterText"]) coupon.FooterText = Convert.ToString(row["FooterText"]);
            if (System.DBNull.Value != row["PrintPCName"]) coupon.PrintPCName = Convert.ToString(row["PrintPCName"]);
            if (System.DBNull.Value != row["OperID"]) coupon.OperID = Convert.ToInt32(row["OperID"]);

            return coupon;
        }

        /// <summary>
        /// 获取优惠券信息
        /// </summary>
        public DBQueryResult<CouponModel> GetCouponIssueList(CouponConditionModel condition, DBQueryFormat queryFormat)
        {
            // Paging applies only when a format with a positive MaxRowCount is given; otherwise
            // every matching row is returned together with the count.
            if (queryFormat != null && queryFormat.MaxRowCount > 0)
            {
                string where = GetWhere(condition);
                string sql = string.Format(SQL_GET_PAGE, queryFormat.MaxRowCount, queryFormat.RowIndex, where);
                string sqlCount = string.Format(SQL_GET_COUNT, where);
                // The count query and the page query share one filter string, so the total
                // reflects the same conditions as the page.
                return DBAccessor.QueryWithFormat<CouponModel>(sqlCount, sql, this, null);
            }
            else
            {
                // GetWhere runs twice here, producing the same filter for the count and for the
                // full list.
                return DBAccessor.QueryWithFormat<CouponModel>(string.Format(SQL_GET_COUNT, GetWhere(condition)), string.Format(SQL_GET, GetWhere(condition)), this, null);
            }
        }
        /// <summary>
        /// 获取优惠券信息
        /// </summary>
        public CouponModel GetCouponIssueInfo(long couponId)
        {
            // Returns the first mapped row, or null when no coupon has that AutoID.
            var list =  DBAccessor.Query<CouponModel>(string.Format(SQL_GET, " and AutoID=" + couponId), this, 0);
            return (list != null && list.Count > 0) ? list[0] : null;
        }

        /// <summary>
        /// 获取每日可打印金额券的最大编号
        /// </summary>
        public int GetEveryDayMaxNo(int parkId, int spaceDay)
        {
            // The maximum is taken over all print dates for this park and stay length. MAX over no
            // rows yields NULL, which arrives as DBNull and becomes 0.
            object maxNo = DBAccessor.ExecuteScalar(string.Format("Select max(EveryDayMaxNo) as EveryDayMaxNo from Cat_PrintBarcodeDiscount where SpaceDay={0} and ParkMainID={1}", spaceDay, parkId));
            return (maxNo == null || System.DBNull.Value == maxNo ? 0 : Convert.ToInt32(maxNo));
        }

        /// <summary>
        /// 更新每日可打印金额券的最大编号
        /// </summary>
        /// <param name="parkId">停车场ID</param>
        /// <param name="spaceDay">停留天数</param>
        /// <param name="printDate">打印日期</param>
        /// <param name="everyDayMaxNo">每日最大编号</param>
        public int UpdateEveryDayMaxNo(int parkId, int spaceDay, DateTime printDate, int everyDayMaxNo)
        {
            // Unlike the read above, this update also filters on PrintDate. The placeholders are
            // out of argument order: {2} is the new number and {3} the park.
            return DBAccessor.ExecuteNonQuery(string.Format("Update Cat_PrintBarcodeDiscount set EveryDayMaxNo ={2} where SpaceDay={0} and PrintDate={1} and ParkMainID={3}", spaceDay, GetFieldValueSql(printDate),everyDayMaxNo, parkId));
        }

        /// <summary>
        /// 新增优惠券
        /// </summary>
        public int AddCoupon(CouponModel coupon)
        {
            StringBuilder sbInfo = new StringBuilder();

            // Values are appended in SQL_INSERT column order. String columns are wrapped in single
            // quotes around GetFieldValueSql, while numbers are written directly.
            sbInfo.Append("").Append(coupon.AreaID).Append(",");
            sbInfo.Append("").Append(coupon.MainID).Append(",");
            sbInfo.Append("'").Append(GetFieldValueSql(coupon.CouponNumber)).Append("',");
            sbInfo.Append("").Append(coupon.CouponType).Append(",");
            sbInfo.Append("").Append(GetFieldValueSql(coupon.Used)).Append(",");
            // An empty expiry date becomes DateTime.MaxValue before writing, and the change stays
            // on the caller's model.
            if (DateUtil.IsEmpty(coupon.ExpiryDate)) { coupon.ExpiryDate = DateTime.MaxValue; }
            sbInfo.Append("").Append(GetFieldValueSql(coupon.ExpiryDate)).Append(",");
            sbInfo.Append("").Append(coupon.BusinessID).Append(",");
            sbInfo.Append("").Append(coupon.EveryDayMaxNo).Append(",");
            sbInfo.Append("").Append(coupon.MaxNo).Append(",");
            // An empty print time defaults to the current local time.
            if (DateUtil.IsEmpty(coupon.PrintTime)) { coupon.PrintTime = DateTime.Now; }
            sbInfo.Append("").Append(GetFieldValueSql(coupon.PrintTime)).Append(",");
            sbInfo.Append("'").Append(GetFieldValueSql(coupon.HeadText)).Append("',");
            sbInfo.Append("'").Append(GetFieldValueSql(coupon.DiscountName)).Append("',");
            sbInfo.Append("'").Append(GetFieldValueSql(coupon.FooterText)).Append("',");
            sbInfo.Append("'").Append(GetFieldValueSql(coupon.PrintPCName)).Append("',");
            sbInfo.Append("").Append(coupon.OperID).Append(",");
            // The final value takes no trailing comma because SQL_INSERT closes the parentheses.
            sbInfo.Append("").Append(coupon.UsageCount).Append("");
            return DBAccessor.ExecuteNonQuery(string.Format(SQL_INSERT, sbInfo));
        }

        /// <summary>
        /// 新增优惠券打印记录
        /// </summary>
        public long AddCouponPrint(CouponPrintModel couponPrint)
        {
            // Ten values in SQL_INSERT_PRINT order, with the same empty-date defaults as AddCoupon
            // written back into the caller's model.
            StringBuilder sbInfo = new StringBuilder();
            sbInfo.Append("").Append(couponPrint.AreaID).Append(",");
            sbInfo.Append("").Append(couponPrint.ParkMainID).Append(",");
            sbInfo.Append("").Append(couponPrint.BusinessID).Append(",");
            sbInfo.Append("").Append(couponPrint.DiscountID).Append(",");
            sbInfo.Append("").Append(couponPrint.SpaceDay).Append(",");
            sbInfo.Append("").Append(couponPrint.EveryDayMaxNo).Append(",");
            if (DateUtil.IsEmpty(couponPrint.ExpiryDate)) { couponPrint.ExpiryDate = DateTime.MaxValue; }
            sbInfo.Append("").Append(GetFieldValueSql(couponPrint.ExpiryDate)).Append(",");
            sbInfo.Append("").Append(couponPrint.PrintTotalPage).Append(",");
            if (DateUtil.IsEmpty(couponPrint.PrintDate)) { couponPrint.PrintDate = DateTime.Now; }
            sbInfo.Append("").Append(GetFieldValueSql(couponPrint.PrintDate)).Append(",");
            sbInfo.Append("").Append(couponPrint.OperID).Append("");

            // The result comes from ExecuteIdentity, not from an affected-row count.
            return DBAccessor.ExecuteIdentity(string.Format(SQL_INSERT_PRINT, sbInfo));
        }

        #region privatemethod
        /// <summary>
        /// 获取SQL语句中的where部分
        /// </summary>
        private string GetWhere(CouponConditionModel condition)
        {
            // A null condition gives an empty filter, so the query returns every row.
            string where = "";
            if (condition == null) return where;
            // AutoIDs and CouponNumbers are lists turned into a condition by SqlUtil.GetSqlWhere
            // and wrapped in parentheses, so each stays a single AND term.
            if (!string.IsNullOrEmpty(condition.AutoIDs))
            {
                where += string.Format(" AND ({0})", SqlUtil.GetSqlWhere("AutoID", condition.AutoIDs));
            }
            // AreaID uses >= 0, so area 0 still filters and only a negative AreaID turns the
            // filter off. BusinessID, CouponType and UsageCount below need a positive value, so 0
            // means no filter for them.
            if (condition.AreaID >= 0)
            {
                where += string.Format(" AND AreaID = {0}", condition.AreaID);
            }
            if (condition.BusinessID > 0)
            {
                where += string.Format(" AND BusinessID = {0}", condition.BusinessID);
            }
            if (condition.CouponType > 0)
            {
                where += string.Format(" AND CouponType = {0}", condition.CouponType);
            }
            if (condition.UsageCount > 0)
            {
                where += string.Format(" AND UsageCount = {0}", condition.UsageCount);
            }

            // Name and number filters are contains-matches wrapped in %...%, passed through
            // GetFieldValueSql first.
            if (!string.IsNullOrEmpty(condition.DiscountName))
            {
                where += string.Format(" AND DiscountName like '%{0}%'", GetFieldValueSql(condition.DiscountName));
            }
            if (!string.IsNullOrEmpty(condition.CouponNumber))
            {
                where += string.Format(" AND CouponNumber like '%{0}%'", GetFieldValueSql(condition.CouponNumber));
            }
            
            if (!string.IsNullOrEmpty(condition.CouponNumbers))
            {
                where += string.Format(" AND ({0})",SqlUtil.GetSqlWhere("CouponNumber", condition.CouponNumbers));
            }

            // Date bounds are inclusive on both ends, and each applies only when set, so a begin
            // date alone gives an open-ended range.
            if (!DateUtil.IsEmpty(condition.ExpiryDateBegin))
            {
                where += string.Format(" AND ExpiryDate >= {0}", GetFieldValueSql(condition.ExpiryDateBegin));
            }
            if (!DateUtil.IsEmpty(condition.ExpiryDateEnd))
            {
                where += string.Format(" AND ExpiryDate <= {0}", GetFieldValueSql(condition.ExpiryDateEnd));
            }
            if (!DateUtil.IsEmpty(condition.PrintTimeBegin))
            {
                where += string.Format(" AND PrintTime >= {0}", GetFieldValueSql(condition.PrintTimeBegin));
            }
            if (!DateUtil.IsEmpty(condition.PrintTimeEnd))
            {
                where += string.Format(" AND PrintTime <= {0}", GetFieldValueSql(condition.PrintTimeEnd));
            }
            return where;
        }
        #endregion

        /// <summary>
        /// 优惠券打印记录结果集处理
        /// </summary>

        private class CouponPrintDBResultSetProcessor : DBResultSetProcessor
        {
            /// <summary>
            /// 优惠券打印记录结果集处理
            /// </summary>
            public object ProcessResultSet(DataRow row)
            {
                // Its AutoID goes into the model's MainID, and NULL columns leave the model's
                // defaults in place.
                CouponPrintModel couponPrint = new CouponPrintModel();
                couponPrint.MainID = Convert.ToInt64(row["AutoID"]);

                if (System.DBNull.Value != row["ParkMainID"]) couponPrint.ParkMainID = Convert.ToInt64(row["ParkMainID"]);
                if (System.DBNull.Value != row["AreaID"]) couponPrint.AreaID = Convert.ToInt32(row["AreaID"]);
                if (System.DBNull.Value != row["BusinessID"]) couponPrint.BusinessID = Convert.ToInt32(row["BusinessID"]);
                if (System.DBNull.Value != row["DiscountID"]) couponPrint.DiscountID = Convert.ToInt32(row["DiscountID"]);
                if (System.DBNull.Value != row["SpaceDay"]) couponPrint.SpaceDay = Convert.ToInt32(row["SpaceDay"]);
                if (System.DBNull.Value != row["EveryDayMaxNo"]) couponPrint.EveryDayMaxNo = Convert.ToInt32(row["EveryDayMaxNo"]);
                if (System.DBNull.Value != row["ExpiryDate"]) couponPrint.ExpiryDate = Convert.ToDateTime(row["ExpiryDate"]);
                if (System.DBNull.Value != row["PrintTotalPage"]) couponPrint.PrintTotalPage = Convert.ToInt32(row["PrintTotalPage"]);
                if (System.DBNull.Value != row["PrintDate"]) couponPrint.PrintDate = Convert.ToDateTime(row["PrintDate"]);
                if (System.DBNull.Value != row["OperID"]) couponPrint.OperID = Convert.ToInt32(row["OperID"]);

                return couponPrint;
            }
        }


    }
}
