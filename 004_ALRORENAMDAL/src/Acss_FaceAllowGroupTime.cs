/*
 * Reads and writes rows of the Acss_FaceAllowGroupTime table through the shared DbHelperMSSQL
 * helper. Add, update, delete, copy, single-row reads, full-list reads and paging go through
 * stored procedures, while the name check, the name lookup and the CtrlTimeSection column use SQL
 * text built here. Callers pass in or receive ALROREN.AM.Entity.Acss_FaceAllowGroupTime objects,
 * which are built from a data reader or, for paged reads, from a DataTable. Update, Delete and the
 * copy report success when the helper writes a positive number back through a ref argument, and
 * Add returns that number as it is. No state is kept between calls, so the methods can be called
 * in any order.
 */
namespace ALROREN.AM.DAL
{
    using ALROREN.AM.Entity;
    using ALROREN.AM.Interface;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;

    /// <summary>
    /// Implements IAcss_FaceAllowGroupTime; each method builds its own parameters and calls the
    /// helper, so an instance holds no data.
    /// </summary>
    public class Acss_FaceAllowGroupTime : IAcss_FaceAllowGroupTime
    {
        /// <summary>
        /// Counts rows whose AllowName equals the given name, and a positive AllowID also leaves
        /// that row out, so a record keeping its own name is not reported as a clash. With AllowID
        /// 5 and the name held only by row 5, the count is 0 and the result is false; with the
        /// default 0 every row is checked.
        /// </summary>
        public bool Exists(string AllowName, int AllowID = 0)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_FaceAllowGroupTime");
            strSql.Append(" where ");
            strSql.Append("( AllowName = @AllowName )");
            if (AllowID > 0)
            {
                // AllowID is appended to the text as an integer, while the name goes in as the
                // @AllowName parameter.
                strSql.Append(" and AllowID<>" + AllowID);
            }
            // The name is sent as VarChar(50), the same size used when adding and updating.
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@AllowName", SqlDbType.VarChar, 50) };
            parameters[0].Value = AllowName;
            return TordeNia.CardSystem.Function.DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Inserts through the Acss_FaceAllowGroupTime_ADD procedure without sending AllowID, and
        /// returns whatever the helper writes into result, or 0 if it writes nothing.
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_FaceAllowGroupTime model)
        {
            int result = 0;
            // The order of this array fixes the indexes used in the assignments below, so adding
            // or moving a parameter means renumbering every one of them.
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@AllowName", SqlDbType.VarChar, 50), new SqlParameter("@HolidayID", SqlDbType.VarChar, 50), new SqlParameter("@HolidayName", SqlDbType.VarChar, 500), new SqlParameter("@TimeID", SqlDbType.TinyInt, 1), new SqlParameter("@TimeName", SqlDbType.VarChar, 500), new SqlParameter("@ControllerNo", SqlDbType.VarChar, 1000), new SqlParameter("@ControllerName", SqlDbType.VarChar, 1000), new SqlParameter("@Remark", SqlDbType.VarChar, 50), new SqlParameter("@COperID", SqlDbType.SmallInt, 2), new SqlParameter("@CDateTime", SqlDbType.DateTime), new SqlParameter("@LMOperID", SqlDbType.SmallInt, 2), new SqlParameter("@LMDateTime", SqlDbType.DateTime) };
            parameters[0].Value = model.AllowName;
            parameters[1].Value = model.HolidayID;
            parameters[2].Value = model.HolidayName;
            // TimeID is sent as TinyInt, so the model's value must fit 0 to 255.
            parameters[3].Value = model.TimeID;
            parameters[4].Value = model.TimeName;
            parameters[5].Value = model.ControllerNo;
            parameters[6].Value = model.ControllerName;
            parameters[7].Value = model.Remark;
            parameters[8].Value = model.COperID;
            parameters[9].Value = model.CDateTime;
            parameters[10].Value = model.LMOperID;
            parameters[11].Value = model.LMDateTime;

            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_FaceAllowGroupTime_ADD", parameters, ref result);
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Sends every column, including the creating operator and creation time, to
        /// Acss_FaceAllowGroupTime_Update; AllowID is TinyInt and must fit 0 to 255.
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_FaceAllowGroupTime model)
        {
            int result = 0;
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@AllowID", SqlDbType.TinyInt, 1), new SqlParameter("@AllowName", SqlDbType.VarChar, 50), new SqlParameter("@HolidayID", SqlDbType.VarChar, 50), new SqlParameter("@HolidayName", SqlDbType.VarChar, 500), new SqlParameter("@TimeID", SqlDbType.TinyInt, 1), new SqlParameter("@TimeName", SqlDbType.VarChar, 500), new SqlParameter("@ControllerNo", SqlDbType.VarChar, 1000), new SqlParameter("@ControllerName", SqlDbType.VarChar, 1000), new SqlParameter("@Remark", SqlDbType.VarChar, 50), new SqlParameter("@COperID", SqlDbType.SmallInt, 2), new SqlParameter("@CDateTime", SqlDbType.DateTime), new SqlParameter("@LMOperID", SqlDbType.SmallInt, 2), new SqlParameter("@LMDateTime", SqlDbType.DateTime) };
            parameters[0].Value = model.AllowID;
            parameters[1].Value = model.AllowName;
            parameters[2].Value = model.HolidayID;
            parameters[3].Value = model.HolidayName;
            parameters[4].Value = model.TimeID;
            parameters[5].Value = model.TimeName;
            parameters[6].Value = model.ControllerNo;
            parameters[7].Value = model.ControllerName;
            parameters[8].Value = model.Remark;
            parameters[9].Value = model.COperID;
            parameters[10].Value = model.CDateTime;
            parameters[11].Value = model.LMOperID;
            parameters[12].Value = model.LMDateTime;

            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_FaceAllowGroupTime_Update", parameters, ref result);
            // Only a positive result counts as success, and result keeps its starting 0 when the
            // helper writes nothing back, which gives false.
            if (result > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新控制区域段
        /// </summary>
        /// <param name="groupID">时段ID</param>
        /// <param name="ctrlTimeSection">控制区域段</param>
        /// <returns></returns>
        public bool UpdateCtrlTimeSection(int groupID, int ctrlTimeSection)
        {
            // Both integers are formatted into the SQL text with swapped placeholders, {1} for the
            // section and {0} for the group, so UpdateCtrlTimeSection(4, 2) sets CtrlTimeSection=2
            // where GroupID=4.
            string sql = string.Format("update Acss_FaceAllowGroupTime set CtrlTimeSection={1} where GroupID={0}", groupID, ctrlTimeSection);
            int r = TordeNia.CardSystem.Function.DbHelperMSSQL.ExecuteSql(sql);
            // True when at least one row changed; a GroupID with no row gives false.
            return r > 0;
        }

        public bool Delete(int GroupID)
        {
            int result = 0;
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@AllowID", SqlDbType.TinyInt) };
            parameters[0].Value = GroupID;
            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_FaceAllowGroupTime_Delete", parameters, ref result);
            if (result > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Runs Acss_FaceTimeSectM_Copy with the group id as TinyInt and the operator as SmallInt,
        /// and treats a positive result as success.
        /// </summary>
        public bool CopyAcssTimeSectM(int id, int COperID)
        {
            int result = 0;
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@GroupID", SqlDbType.TinyInt), new SqlParameter("@COperID", SqlDbType.SmallInt, 2) };
            parameters[0].Value = id;
            parameters[1].Value = COperID;
            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_FaceTimeSectM_Copy", parameters, ref result);
            if (result > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches AllowName exactly and builds an entity from the first row the reader returns, or
        /// returns null when nothing matches; the using block closes the reader on both paths.
        /// </summary>
        public ALROREN.AM.Entity.Acss_FaceAllowGroupTime GetModelByName(string GroupName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from Acss_FaceAllowGroupTime");
            strSql.Append(" where AllowName=@AllowName");
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@AllowName", SqlDbType.VarChar, 50) };
            parameters[0].Value = GroupName;

            using (IDataReader reader = TordeNia.CardSystem.Function.DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (reader.Read())
                {
                    return new ALROREN.AM.Entity.Acss_FaceAllowGroupTime(reader);
                }
            }
            return null;
        }
        public ALROREN.AM.Entity.Acss_FaceAllowGroupTime GetModel(int GroupID)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@AllowID", SqlDbType.TinyInt) };
            parameters[0].Value = GroupID;
            using (IDataReader reader = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_FaceAllowGroupTime_GetModel", parameters))
            {
                if (reader.Read())
                {
                    return new ALROREN.AM.Entity.Acss_FaceAllowGroupTime(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// 获取时段区域控制
        /// </summary>
        /// <param name="groupID">时段ID</param>
        /// <returns></returns>
        public int GetCtrlTimeSection(int groupID)
        {
            // groupID is formatted into the text, and only the first column of the first row is
            // read.
            string sql = string.Format("select CtrlTimeSection from Acss_FaceAllowGroupTime where GroupID={0}", groupID);
            using (IDataReader reader = TordeNia.CardSystem.Function.DbHelperMSSQL.ExecuteReader(sql))
            {
                if (reader.Read())
                {
                    object value = reader[0];
                    // A missing row and a NULL column both fall through to the default below, so a
                    // stored 3 returns 3 and NULL returns 1.
                    if (value != null && value != DBNull.Value)
                    {
                        // The value is converted to Int16 and then widened to int, so a stored
                        // value outside the short range throws instead of returning.
                        return Convert.ToInt16(value);
                    }
                }
            }
            return 1;   //默认全局
        }


        /// <summary>
        /// Reads every row returned by Acss_FaceAllowGroupTime_GetList, passing an empty parameter
        /// array; no rows give an empty list, never null.
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_FaceAllowGroupTime> GetList()
        {
            SqlParameter[] parameters = new SqlParameter[0];
            IList<ALROREN.AM.Entity.Acss_FaceAllowGroupTime> list = new List<ALROREN.AM.Entity.Acss_FaceAllowGroupTime>();
            using (IDataReader reader = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_FaceAllowGroupTime_GetList", parameters))
            {
                while (reader.Read())
                {
                    list.Add(new ALROREN.AM.Entity.Acss_FaceAllowGroupTime(reader));
                }
            }
            return list;
        }
        /// <summary>
        /// Hands paging to the generic Pageation procedure, naming the table, the field list, the
        /// order and AllowID as the key column. Where must be a full clause starting with "where",
        /// and RecordCount comes from the procedure's second result table.
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_FaceAllowGroupTime> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A blank filter becomes an always-true clause, so the procedure still gets a
                // well-formed condition and every row qualifies.
                Where = " where 2>1 ";
            }
            // Every text parameter is VarChar of size 0x1f40, which is 8000.
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@PageSize", SqlDbType.Int, 4), new SqlParameter("@PageIndex", SqlDbType.Int, 4), new SqlParameter("@Condition", SqlDbType.VarChar, 0x1f40), new SqlParameter("@TheTable", SqlDbType.VarChar, 0x1f40), new SqlParameter("@SelectField", SqlDbType.VarChar, 0x1f40), new SqlParameter("@OrderBy", SqlDbType.VarChar, 0x1f40), new SqlParameter("@TableID", SqlDbType.VarChar, 0x1f40) };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_FaceAllowGroupTime";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AllowID";

            DataSet ds = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<ALROREN.AM.Entity.Acss_FaceAllowGroupTime> list = new List<ALROREN.AM.Entity.Acss_FaceAllowGroupTime>();
            // With no DataSet the empty list is returned and RecordCount keeps the caller's value.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ALROREN.AM.Entity.Acss_FaceAllowGroupTime.GetList(ds.Tables[0]);
                }
                // The total is parsed from the first cell of the second table, and this runs even
                // when the first table was null; a cell holding "42" sets RecordCount to 42.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

    }
}
