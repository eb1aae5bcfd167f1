/*
 * Stores and reads holiday records in the Elev_Holiday table. Most of the work goes through stored
 * procedures run by DbHelperMSSQL, plus one inline count query for name checks. Each method builds
 * its own SqlParameter array, so calls share no state and can be made in any order. Add lets the
 * database assign the key and returns it through an output parameter, while Update and Delete turn
 * the count reported by RunProcedure into a boolean. Single and full reads wrap reader rows in the
 * entity's reader constructor, and the paged read uses the shared Pageation procedure and the
 * entity's DataTable converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TordeNia.CardSystem.Function;
using ALROREN.AC.Interface;
using System.Data.SqlClient;
using ALROREN.AC.Entity;
using System.Data;

namespace ALROREN.AC.DAL
{
    /// <summary>
    /// Implements IElev_Holiday and holds no fields, so one instance can serve any number of calls.
    /// </summary>
    public class Elev_Holiday : IElev_Holiday
    {
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string HolidayName, int AutoID)
        {
            // Counts rows with the given name, leaving out the row with that key when AutoID is
            // positive, so an edit keeping its own name is not seen as a duplicate; for example
            // Exists(name, 7) appends " and AutoID<>7", while an AutoID of 0 or below checks the
            // whole table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Elev_Holiday");
            strSql.Append(" where HolidayName=@HolidayName ");
            if (AutoID > 0)
            {
                // AutoID is an int, so it is formatted into the SQL text as digits rather than
                // bound as a parameter.
                strSql.Append(" and AutoID<>" + AutoID + "");
            }

            // Bound as VarChar(20), the same width HolidayName has in Add and Update.
            SqlParameter[] parameters = {
					new SqlParameter("@HolidayName", SqlDbType.VarChar,20)			};
            parameters[0].Value = HolidayName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ALROREN.AC.Entity.Elev_Holiday model)
        {
            // result receives the count from RunProcedure but is not used here; the new key comes
            // from the output parameter instead.
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@LevelNo", SqlDbType.SmallInt,2),
					new SqlParameter("@HolidayName", SqlDbType.VarChar,20),
					new SqlParameter("@StMonth", SqlDbType.SmallInt,2),
					new SqlParameter("@StDay", SqlDbType.SmallInt,2),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndMonth", SqlDbType.SmallInt,2),
					new SqlParameter("@EndDay", SqlDbType.SmallInt,2),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // AutoID is output only: the procedure fills it with the key it assigns, and the
            // model's own AutoID is never sent.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.LevelNo;
            parameters[2].Value = model.HolidayName;
            parameters[3].Value = model.StMonth;
            parameters[4].Value = model.StDay;
            parameters[5].Value = model.StTime;
            parameters[6].Value = model.EndMonth;
            parameters[7].Value = model.EndDay;
            parameters[8].Value = model.EndTime;
            parameters[9].Value = model.Remark;
            parameters[10].Value = model.COperID;
            parameters[11].Value = model.CDateTime;
            parameters[12].Value = model.LMOperID;
            parameters[13].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Elev_Holiday_ADD", parameters, out result);
            // Reads the assigned key after the call; if the procedure leaves it as DBNull,
            // ToString yields an empty string and Convert.ToInt32 throws a FormatException.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ALROREN.AC.Entity.Elev_Holiday model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@LevelNo", SqlDbType.SmallInt,2),
					new SqlParameter("@HolidayName", SqlDbType.VarChar,20),
					new SqlParameter("@StMonth", SqlDbType.SmallInt,2),
					new SqlParameter("@StDay", SqlDbType.SmallInt,2),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndMonth", SqlDbType.SmallInt,2),
					new SqlParameter("@EndDay", SqlDbType.SmallInt,2),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // Unlike Add, AutoID is an input here and selects the row the procedure changes; the
            // other thirteen values are sent with the same names and types as in Add.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.LevelNo;
            parameters[2].Value = model.HolidayName;
            parameters[3].Value = model.StMonth;
            parameters[4].Value = model.StDay;
            parameters[5].Value = model.StTime;
            parameters[6].Value = model.EndMonth;
            parameters[7].Value = model.EndDay;
            parameters[8].Value = model.EndTime;
            parameters[9].Value = model.Remark;
            parameters[10].Value = model.COperID;
            parameters[11].Value = model.CDateTime;
            parameters[12].Value = model.LMOperID;
            parameters[13].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Elev_Holiday_Update", parameters, out result);
            // Success is judged only by the count RunProcedure passes back through result; zero or
            // less gives false.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Removes one holiday by key through Elev_Holiday_Delete, returning true only when the
        /// reported count is positive.
        /// </summary>
        public bool Delete(int AutoID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2)
			};
            parameters[0].Value = AutoID;
            DbHelperMSSQL.RunProcedure("Elev_Holiday_Delete", parameters, out result);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ALROREN.AC.Entity.Elev_Holiday GetModel(int AutoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = AutoID;

            // The using block disposes the reader on every path, including the early return; only
            // the first row is read, and null is returned when there is none.
            using (var reader = DbHelperMSSQL.RunProcedure("Elev_Holiday_GetModel", parameters))
                if (reader.Read())
                {
                    return new ALROREN.AC.Entity.Elev_Holiday(reader);
                }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ALROREN.AC.Entity.Elev_Holiday> GetList()
        {
            // The listing procedure takes no parameters, so an empty array is passed; with no rows
            // the method returns an empty list, never null.
            SqlParameter[] parameters = {};
            IList<ALROREN.AC.Entity.Elev_Holiday> models = new List<ALROREN.AC.Entity.Elev_Holiday>();
            using (var reader = DbHelperMSSQL.RunProcedure("Elev_Holiday_GetList", parameters))
                while (reader.Read())
                {
                    models.Add(new ALROREN.AC.Entity.Elev_Holiday(reader));
                }

            return models;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<ALROREN.AC.Entity.Elev_Holiday> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Because the default includes the WHERE keyword, Condition is passed with it, so a
            // caller's Where must be written the same way, for example " where LevelNo=1 "; an
            // empty or whitespace filter becomes an always-true predicate.
            if (string.IsNullOrWhiteSpace(Where)) Where = " where 2>1 ";
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
			};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Table, column list and key column are fixed, so Pageation pages Elev_Holiday by
            // AutoID and returns all columns.
            parameters[3].Value = "Elev_Holiday";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // The DataSet's first table holds the page rows and its second table holds the total
            // row count in its first cell.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AC.Entity.Elev_Holiday> models = new List<ALROREN.AC.Entity.Elev_Holiday>();

            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The entity's static GetList turns the page's DataTable rows into models.
                    models = ALROREN.AC.Entity.Elev_Holiday.GetList(ds.Tables[0]);
                }
                // RecordCount is written only when a DataSet came back; otherwise the caller's
                // value is left as it was and an empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return models;
        }
        #endregion  BasicMethod
    }
}
