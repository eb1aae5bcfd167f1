/*
 * Reads and writes the Park_Calendar table of year, month, day and day-type rows, each keyed by
 * AutoID, mostly through stored procedures run by DbHelperMSSQL. Add, Update, Delete and GetModel
 * each build a fixed SqlParameter array in the order the procedure declares. They fill it from the
 * entity or the key, then turn the helper's result into an id, a bool or an entity. The paged
 * GetList hands a table name, a key column and the caller's condition and ordering to one shared
 * paging procedure, then reads back its two result tables. No state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;
using System.Collections.Generic;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Park_Calendar
    /// </summary>
    public class Park_Calendar : IPark_Calendar
    {
        public Park_Calendar()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            return true;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Park_Calendar model)
        {
            int i = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@Year", SqlDbType.SmallInt,2),
					new SqlParameter("@Month", SqlDbType.TinyInt,1),
					new SqlParameter("@Day", SqlDbType.TinyInt,1),
					new SqlParameter("@DayType", SqlDbType.SmallInt,2)};
            // @AutoID is marked Output so the procedure can hand back the key it generated; no
            // value is set on it here, and it is read back after the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.Year;
            parameters[2].Value = model.Month;
            parameters[3].Value = model.Day;
            parameters[4].Value = model.DayType;

            DbHelperMSSQL.RunProcedure("Park_Calendar_ADD", parameters, out i);
            // The result comes from the output parameter, not from the count placed in i, so the
            // caller receives the AutoID the procedure assigned to the new row.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Park_Calendar model)
        {
            int i = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@Year", SqlDbType.SmallInt,2),
					new SqlParameter("@Month", SqlDbType.TinyInt,1),
					new SqlParameter("@Day", SqlDbType.TinyInt,1),
					new SqlParameter("@DayType", SqlDbType.SmallInt,2)};
            // Unlike in Add, AutoID is an input here and picks the row to change; the other four
            // columns are all overwritten from the model.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.Year;
            parameters[2].Value = model.Month;
            parameters[3].Value = model.Day;
            parameters[4].Value = model.DayType;

            DbHelperMSSQL.RunProcedure("Park_Calendar_Update", parameters, out i);
            // True only when the count RunProcedure reports through i is above zero, so an AutoID
            // that matches no row gives false.
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            int i = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            DbHelperMSSQL.RunProcedure("Park_Calendar_Delete", parameters, out i);
            // Same rule as Update: a key with no matching row returns false rather than throwing.
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        public bool DeleteAllCalendarInfo()
        {
            // Removes every calendar row in one statement; the result is also false when the table
            // was already empty, since no rows were affected.
            int ret = DbHelperMSSQL.ExecuteSql("delete from Park_Calendar");
            if (ret > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 得到一个数据实体
        /// </summary>
        public Entity.Park_Calendar GetModel(int AutoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // The using block disposes the reader on both paths; only the first row is read, so
            // any further rows the procedure returns are ignored.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_Calendar_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new Entity.Park_Calendar(dr);
                }
            }
            // Reached when the reader has no row, so an unknown AutoID yields null.
            return null;
        }
        public IList<Entity.Park_Calendar> GetList()
        {
            SqlParameter[] parameters = { };
            IList<Entity.Park_Calendar> list = new List<Entity.Park_Calendar>();

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_Calendar_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new Entity.Park_Calendar(dr));
                }
            }
            return list;
        }
        public IList<Entity.Park_Calendar> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty or blank condition is replaced by a clause that is always true, so the
            // paging procedure always receives a where clause and then matches every row.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = { 
                                           new SqlParameter("@PageSize", SqlDbType.Int, 4),
                                           new SqlParameter("@PageIndex", SqlDbType.Int, 4),
                                           new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
                                           new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
                                           new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
                                           new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                                           new SqlParameter("@TableID", SqlDbType.VarChar, 8000),
                                        };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Table, selected columns and key column are fixed here; only page size, page index,
            // condition and ordering come from the caller.
            parameters[3].Value = "Park_Calendar";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Park_Calendar> items = new List<Entity.Park_Calendar>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Rows of the first result table are mapped in one step by the entity's static
                    // GetList rather than one at a time.
                    items = PELVOTO.Entity.Park_Calendar.GetList(ds.Tables[0]);
                }
                // The second result table carries the total count in its first cell; when ds is
                // null, RecordCount keeps the value the caller passed in and an empty list is
                // returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return items;
        }
        #endregion  BasicMethod
    }
}
