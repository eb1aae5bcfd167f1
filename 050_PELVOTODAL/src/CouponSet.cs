/*
 * Stores and reads coupon rows in the Coupon table and keeps the print-number counters. Add, Gets,
 * GetModel and the status updates bind SqlParameters. Save and the counter methods write values
 * into the SQL text, passing strings through Quote. Reads left-join Park_DiscountSet on business
 * id and coupon type to add DiscountName, then map each row into a QueryCoupon. GetCouponToMaxNo
 * takes the overall and today's highest numbers from Coupon, while GetEveryDayMaxNo and
 * UpdateEveryDayMaxNo read and set a daily counter in Park_PrintBarcodeDiscount keyed by SpaceDay.
 * The class holds no instance state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PELVOTO.Common;
using PELVOTO.Entity;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 小票
    /// </summary>
    public class CouponSet : ICoupon
    {


        /// <summary>
        /// 创建参数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private SqlParameter[] CreateParam(Coupon model)
        {

            // The index assignments below depend on this array order. Add binds by name, so the
            // SQL there does not depend on it.
            var param = new[]{
                  new SqlParameter("@CouponNumber", System.Data.SqlDbType.VarChar,100),
                    new SqlParameter("@CouponType", System.Data.SqlDbType.Int),
                    new SqlParameter("@Used", System.Data.SqlDbType.Bit, 1),
                    new SqlParameter("@UsedTime", System.Data.SqlDbType.DateTime),
                    new SqlParameter("@BusinessId", System.Data.SqlDbType.Int),
                    new SqlParameter("@ExpiryDate", System.Data.SqlDbType.DateTime),
                    new SqlParameter("@MemoStr", System.Data.SqlDbType.VarChar,100),
                    new SqlParameter("@ImportDate", System.Data.SqlDbType.DateTime),
                    new SqlParameter("@EveryDayMaxNo", System.Data.SqlDbType.Int),
                    new SqlParameter("@MaxNo", System.Data.SqlDbType.Int),
                    new SqlParameter("@PrintTime", System.Data.SqlDbType.DateTime),
                    new SqlParameter("@HeadText", System.Data.SqlDbType.VarChar,100),
                    new SqlParameter("@FooterText", System.Data.SqlDbType.VarChar,100),
                    new SqlParameter("@PrintPCName", System.Data.SqlDbType.VarChar,100),
                    new SqlParameter("@MainId", System.Data.SqlDbType.Int),
                    new SqlParameter("@OperId", System.Data.SqlDbType.Int)};
            param[0].Value = model.CouponNumber;
            param[1].Value = model.CouponType;
            param[2].Value = model.Used;
            param[3].Value = model.UsedTime;
            param[4].Value = model.BusinessId;
            param[5].Value = model.ExpiryDate;
            param[6].Value = model.MemoStr;
            param[7].Value = model.ImportDate;
            param[8].Value = model.EveryDayMaxNo;
            param[9].Value = model.MaxNo;
            param[10].Value = model.PrintTime;
            param[11].Value = model.HeadText;
            param[12].Value = model.FooterText;
            param[13].Value = model.PrintPcName;
            param[14].Value = model.MainId;
            param[15].Value = model.OperId; return param;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string Quote(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted literal: O'Neil
            // becomes O''Neil. Null stays null, and "'" + null + "'" then concatenates to the
            // empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 写入小票
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Coupon model)
        {
            var param = CreateParam(model);
            StringBuilder strSql = new StringBuilder();

            // Writes all sixteen columns except ID. The count that ExecuteSql returns is passed
            // straight back.
            strSql.Append(" INSERT INTO [dbo].[Coupon] ([CouponNumber],[CouponType],[Used] ,[UsedTime],[BusinessId] ");
            strSql.Append("  ,[ExpiryDate] ,[MemoStr],[ImportDate] ,[EveryDayMaxNo] ,[MaxNo] ");
            strSql.Append(" ,[PrintTime],[HeadText] ,[FooterText] ,[PrintPCName]  ,[MainId] ,[OperId]) ");
            strSql.Append("  VALUES(@CouponNumber,@CouponType,@Used,@UsedTime,@BusinessId   ");
            strSql.Append("   ,@ExpiryDate,@MemoStr,@ImportDate ");
            strSql.Append("   ,@EveryDayMaxNo,@MaxNo  ");
            strSql.Append("  ,@PrintTime,@HeadText,@FooterText,@PrintPCName,@MainId,@OperId)   ");

            return DbHelperMSSQL.ExecuteSql(strSql.ToString(), param);
        }

        /// <summary>
        /// 查询符合条件的小票
        /// </summary>
        /// <param name="printBarCode">查询条件</param>
        /// <returns></returns>
        public List<QueryCoupon> Gets(string printBarCode)
        {
            // Splits a comma list and drops empty entries. Each id is trimmed of spaces and single
            // quotes and bound as @id0, @id1 and so on. For example, "'12', 15," gives @id0 = "12"
            // and @id1 = "15", and the filter becomes where id in (@id0,@id1). The values are
            // bound as strings.
            var ids = (printBarCode ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var names = new string[ids.Length];
            var parameters = new SqlParameter[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                names[i] = "@id" + i;
                parameters[i] = new SqlParameter(names[i], ids[i].Trim(' ', '\''));
            }

            string strSql = "select  a.*,b.DiscountName  FROM [dbo].[Coupon] a left join Park_DiscountSet b on a.BusinessId=b.BusinessID and a.CouponType=b.DiscountID  "
                + " where id in (" + string.Join(",", names) + ")";

            var ds = DbHelperMSSQL.Query(strSql, parameters);
            // No matching rows gives null, not an empty list, so callers must check for null.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRowCollection rows = ds.Tables[0].Rows;
                List<QueryCoupon> rowsDataSource = new List<QueryCoupon>(rows.Count);
                foreach (DataRow row in rows)
                {
                    rowsDataSource.Add(RowsToModel(row));
                }
                return rowsDataSource;
            }
            return null;
        }

        /// <summary>
        /// Maps one joined row. Fields checked by ToString().Length treat DBNull as absent, because
        /// DBNull's text is empty: a null ImportDate leaves the property unset. Fields guarded only
        /// by != null, and those cast with no check, expect a real value in the column.
        /// </summary>
        private QueryCoupon RowsToModel(DataRow rows)
        {
            var model = new QueryCoupon();
            if (rows["BusinessId"] != null)
            {
                model.BusinessId = (int)rows["BusinessId"];
            }
            model.CouponNumber = (string)rows["CouponNumber"];
            if (rows["CouponType"] != null)
            {
                model.CouponType = (int)rows["CouponType"];
            }
            if (rows["ExpiryDate"] != null)
            {
                model.ExpiryDate = (DateTime)rows["ExpiryDate"];
                // The text form drops seconds (yyyy-MM-dd HH:mm), while PrintTimeText below keeps
                // them.
                model.ExpiryDateText = ((DateTime)rows["ExpiryDate"]).ToString("yyyy-MM-dd HH:mm");
            }
            model.FooterText = (string)rows["FooterText"];
            model.HeadText = (string)rows["HeadText"];
            model.ID = (int)rows["ID"];
            var importDate = rows["ImportDate"].ToString();
            if (importDate.Length > 0)
            {
                model.ImportDate = (DateTime)rows["ImportDate"];
            }
            var mainId = rows["MainId"].ToString();
            if (mainId.Length > 0)
            {
                model.MainId = (int)rows["MainId"];
            }

            var memoStr = rows["MemoStr"].ToString();
            if (memoStr.Length > 0)
            {
                model.MemoStr = (string)rows["MemoStr"];
            }
            var operId = rows["OperId"].ToString();
            if (operId.Length > 0)
            {
                model.OperId = (int)rows["OperId"];
            }
            var printPcName = rows["PrintPcName"].ToString();
            if (printPcName.Length > 0)
            {
                model.PrintPcName = (string)rows["PrintPcName"];
            }
            var printTime = rows["PrintTime"].ToString();
            if (printTime.Length > 0)
            {
                model.PrintTime = (DateTime)rows["PrintTime"];
                model.PrintTimeText = ((DateTime)rows["PrintTime"]).ToString("yyyy-MM-dd HH:mm:ss");
            }
            var used = rows["Used"].ToString();
            if (used.Length > 0)
            {
                model.Used = (bool)rows["Used"];
            }
            var usedTime = rows["UsedTime"].ToString();
            if (usedTime.Length > 0)
            {
                model.UsedTime = (DateTime)rows["UsedTime"];
            }
            var discountName = rows["DiscountName"].ToString();
            if (discountName.Length > 0)
            {
                model.DiscountName = (string)rows["DiscountName"];
            }
            if (rows["MaxNo"] != null)
            {
                model.MaxNo = (int)rows["MaxNo"];
            }
            if (rows["EveryDayMaxNo"] != null)
            {
                model.EveryDayMaxNo = (int)rows["EveryDayMaxNo"];
            }

            // PicType is read only when present and not DBNull, and it is converted with
            // Convert.ToInt32 rather than cast. The column has to be in the result from a.*, since
            // the DataRow indexer throws for an unknown column name.
            if (rows["PicType"] != null && rows["PicType"] != DBNull.Value)
            {
                int picType = System.Convert.ToInt32(rows["picType"]);
                model.PicType = picType;
            }
            return model;

        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public QueryCoupon GetModel(int id)
        {
            // top(1) by id with the same join as Gets. The mapping below repeats RowsToModel field
            // by field, except that PicType is not read here.
            string strSql = "select top(1) a.*,b.DiscountName  FROM [dbo].[Coupon] a left join Park_DiscountSet b on a.BusinessId=b.BusinessID and a.CouponType=b.DiscountID  "
                + " where id=@id";
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int)
			};
            parameters[0].Value = id;

            var ds = DbHelperMSSQL.Query(strSql, parameters);
            // Returns null when the id matches no row.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRowCollection rows = ds.Tables[0].Rows;
                var model = new QueryCoupon();
                if (rows[0]["BusinessId"] != null)
                {
                    model.BusinessId = (int)rows[0]["BusinessId"];
                }
                model.CouponNumber = (string)rows[0]["CouponNumber"];
                if (rows[0]["CouponType"] != null)
                {
                    model.CouponType = (int)rows[0]["CouponType"];
                }
                if (rows[0]["ExpiryDate"] != null)
                {
                    model.ExpiryDate = (DateTime)rows[0]["ExpiryDate"];
                    model.ExpiryDateText = ((DateTime)rows[0]["ExpiryDate"]).ToString("yyyy-MM-dd HH:mm");
                }
                model.FooterText = (string)rows[0]["FooterText"];
                model.HeadText = (string)rows[0]["HeadText"];
                model.ID = (int)rows[0]["ID"];
                var importDate = rows[0]["ImportDate"].ToString();
                if (importDate.Length > 0)
                {
                    model.ImportDate = (DateTime)rows[0]["ImportDate"];
                }
                var mainId = rows[0]["MainId"].ToString();
                if (mainId.Length > 0)
                {
                    model.MainId = (int)rows[0]["MainId"];
                }

                var memoStr = rows[0]["MemoStr"].ToString();
                if (memoStr.Length > 0)
                {
                    model.MemoStr = (string)rows[0]["MemoStr"];
                }
                var operId = rows[0]["OperId"].ToString();
                if (operId.Length > 0)
                {
                    model.OperId = (int)rows[0]["OperId"];
                }
                var printPcName = rows[0]["PrintPcName"].ToString();
                if (printPcName.Length > 0)
                {
                    model.PrintPcName = (string)rows[0]["PrintPcName"];
                }
                var printTime = rows[0]["PrintTime"].ToString();
                if (printTime.Length > 0)
                {
                    model.PrintTime = (DateTime)rows[0]["PrintTime"];
                    model.PrintTimeText = ((DateTime)rows[0]["PrintTime"]).ToString("yyyy-MM-dd HH:mm:ss");
                }
                var used = rows[0]["Used"].ToString();
                if (used.Length > 0)
                {
                    model.Used = (bool)rows[0]["Used"];
                }
                var usedTime = rows[0]["UsedTime"].ToString();
                if (usedTime.Length > 0)
                {
                    model.UsedTime = (DateTime)rows[0]["UsedTime"];
                }
                var discountName = rows[0]["DiscountName"].ToString();
                if (discountName.Length > 0)
                {
                    model.DiscountName = (string)rows[0]["DiscountName"];
                }

                if (rows[0]["MaxNo"] != null)
                {
                    model.MaxNo = (int)rows[0]["MaxNo"];
                }
                if (rows[0]["EveryDayMaxNo"] != null)
                {
                    model.EveryDayMaxNo = (int)rows[0]["EveryDayMaxNo"];
                }


                return model;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 获取NO
        /// </summary>
        /// <returns></returns>
        public CouponNo GetCouponToMaxNo()
        {
            // MAX over the whole table. When GetSingle yields null, the method returns null and
            // skips the daily query.
            string strSql = "SELECT   max(MaxNo) FROM [dbo].[Coupon]  ";
            var dbVal = DbHelperMSSQL.GetSingle(strSql);
            if (dbVal != null)
            {
                CouponNo result = new CouponNo();
                // The cast assumes GetSingle returns a boxed int for MAX(MaxNo).
                result.MaxNo = (int)dbVal;
                result.EveryDayMaxNo = 0;
                // Today's midnight is written as text by DateTime.ToString in the current culture,
                // and only rows printed after it count. A call at 15:30 looks at rows since 00:00
                // that day. EveryDayMaxNo stays 0 unless a non-null value comes back.
                string strEverySql = "SELECT   max(EveryDayMaxNo)  FROM [dbo].[Coupon] where printtime > '" + DateTime.Now.Date.ToString() + "'";
                var everyDayMaxNoDbVal = DbHelperMSSQL.GetSingle(strEverySql);
                if (everyDayMaxNoDbVal != null)
                {
                    result.EveryDayMaxNo = (int)everyDayMaxNoDbVal;
                }
                return result;
            }
            return null;
        }


        /// <summary>
        /// 保存列表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int Save(List<Coupon> list)
        {
            // Builds a single INSERT ... select ... union all ... select statement, so the whole
            // list goes in with one ExecuteSql call. For three items that is select, union all,
            // select, union all, select. Only nine columns are listed, and the rest take whatever
            // the table supplies.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO [dbo].[Coupon] ("
                    + "[CouponNumber],[CouponType],[BusinessId] "
                    + ",[ExpiryDate],[EveryDayMaxNo] ,[MaxNo],[HeadText],[FooterText],[PrintTime]"
                    + ") ");
            // The loop stops one short so the last item can be appended below without a trailing
            // union all.
            for (int i = 0; i < list.Count() - 1; i++)
            {
                var item = list[i];
                strSql.Append(" select ");
                strSql.Append("'" + Quote(item.CouponNumber) + "',");
                strSql.Append(item.CouponType + ",");
                strSql.Append(item.BusinessId + ",");
                // Dates are written in their culture-dependent ToString form inside quotes.
                // Numbers are written bare.
                strSql.Append("'" + item.ExpiryDate + "',");
                strSql.Append(item.EveryDayMaxNo + ",");
                strSql.Append(item.MaxNo + ",");
                strSql.Append("'" + Quote(item.HeadText) + "',");
                strSql.Append("'" + Quote(item.FooterText) + "',");
                strSql.Append("'" + item.PrintTime + "'");
                strSql.Append(" union all ");
            }
            // The list must hold at least one item. With an empty list the index is -1, and the
            // indexer throws.
            var modelAt = list[list.Count() - 1];

            strSql.Append(" select ");
            strSql.Append("'" + Quote(modelAt.CouponNumber) + "',");
            strSql.Append(modelAt.CouponType + ",");
            strSql.Append(modelAt.BusinessId + ",");
            strSql.Append("'" + modelAt.ExpiryDate + "',");
            strSql.Append(modelAt.EveryDayMaxNo + ",");
            strSql.Append(modelAt.MaxNo + ",");
            strSql.Append("'" + Quote(modelAt.HeadText) + "',");
            strSql.Append("'" + Quote(modelAt.FooterText) + "',");
            strSql.Append("'" + modelAt.PrintTime + "'");
            return DbHelperMSSQL.ExecuteSql(strSql.ToString());

        }


        public IList<Coupon> GetList(int PageSize, int PageIndex, string Where, ref int RecordCount)
        {
            StringBuilder strSql = new StringBuilder();
            int start = 0;
            int end = 10;
            strSql.Append(" select *, case CouponType when 1 then '赠送金额' when 2 then '赠送时间' when 4 then '全免' end as CouponName   ");
            strSql.Append("  from ( SELECT [ID] ,[CouponNumber],[CouponType] ,[Used] ,[UsedTime],[BusinessId]  ,[ExpiryDate]  ");
            strSql.Append("  ,[MemoStr] ,[ImportDate] ,[EveryDayMaxNo],[MaxNo] ,[PrintTime] ,[HeadText]  ,[FooterText]  ");
            strSql.Append("  	   ,[PrintPCName] ,[MainId]  ,[OperId], ROW_NUMBER() over (order by  ExpiryDate desc) as rowId FROM [dbo].[Coupon]) a ");
            strSql.Append("where rowId > " + start + " and rowid<=" + end);
            var dt = DbHelperMSSQL.Query(strSql.ToString());
            return null;
        }

        /// <summary>
        /// 注销优惠卷
        /// </summary>
        /// <param name="id">优惠券id</param>
        /// <returns>是否更新成功</returns>
        public bool LogoutCoupon(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // Status 1 marks a cancelled coupon, and DeactivateCoupon below writes 2. The method
            // returns true when at least one row changed and false for an unknown id.
            strSql.Append("update Coupon set Status= 1 ");
            strSql.Append(" where ID=@ID ");

            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int)
			};
            parameters[0].Value = id;
            var cnt = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);

            return cnt > 0;
        }

        /// <summary>
        /// 停用优惠卷
        /// </summary>
        /// <param name="id">优惠券id</param>
        /// <returns>是否更新成功</returns>
        public bool DeactivateCoupon(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Coupon set Status= 2 ");
            strSql.Append(" where ID=@ID ");

            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int)
			};
            parameters[0].Value = id;
            var cnt = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);

            return cnt > 0;
        }


        /// <summary>
        /// 根据时段天数得到最大号
        /// </summary>
        /// <param name="spaceDay"></param>
        /// <returns></returns>
        public int GetEveryDayMaxNo(int spaceDay)
        {
            // MAX over no matching rows comes back as DBNull, which maps to 0 here, as null does.
            // spaceDay is an int, so only its digits enter the query.
            var dbVal = DbHelperMSSQL.GetSingle(string.Format("Select max(EveryDayMaxNo) as EveryDayMaxNo from Park_PrintBarcodeDiscount where SpaceDay={0}", spaceDay));
            return (dbVal == null || dbVal == DBNull.Value) ? 0 : (int)dbVal;

        }


        public int UpdateEveryDayMaxNo(int spaceDay, string printDate, int everyDayMaxNo)
        {
            // printDate is compared as quoted text after Quote. The call returns the affected-row
            // count, and when no row matches both SpaceDay and PrintDate it returns 0 and inserts
            // nothing.
            return DbHelperMSSQL.ExecuteSql(string.Format("Update Park_PrintBarcodeDiscount set EveryDayMaxNo ={2} where SpaceDay={0} and PrintDate='{1}'", spaceDay, Quote(printDate), everyDayMaxNo));
        }
    }
}
