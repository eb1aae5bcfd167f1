/*
 * Stores and reads users' leave records, building parameterised inline SQL and running it through
 * DbHelperMSSQL, except for the paged list, which uses the shared Pageation procedure. Writes go
 * to the Pub_HR_Leave table, but reads come from the VW_Pub_HR_Leave view. The view's extra
 * columns, such as UserName, Gender and EnableStudentAttendanceTotal, are filled in by
 * ConvertRowToEntity, the single mapper every read path shares. Deleting a leave also resets
 * matching attendance rows in Pub_HR_Attendance in the same batch. Validate tells whether a leave
 * covers the database's current time.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
using MELTERIA.Interface;
using Dapper;

namespace MELTERIA.DAL
{
    /// <summary>
    /// Pub_HR_Leave
    /// </summary>
    public class Pub_HR_Leave : IPub_HR_Leave
    {
        public bool Add(MELTERIA.Entity.Pub_HR_Leave model)
        {
            // A missing creation time becomes the application server's current time; the model
            // passed in is changed, so the caller sees the filled values afterwards.
            if (!model.CDateTime.HasValue)
            {
                model.CDateTime = DateTime.Now;
            }
            if (!model.LMDateTime.HasValue)
            {
                // A missing last-modified time copies the creation time, so a new record starts
                // with both times equal.
                model.LMDateTime = model.CDateTime;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Pub_HR_Leave(");
            strSql.Append("UserNo,StartTime,EndTime,Remark,COperID,CDateTime,LMOperID,LMDateTime)");
            strSql.Append(" values (");
            // AutoID is not in the column list, so the table assigns it, and Add reports only
            // whether a row was written, not the new key.
            strSql.Append("@UserNo,@StartTime,@EndTime,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime)");
            SqlParameter[] parameters = {
					new SqlParameter("@UserNo", model.UserNo),
					new SqlParameter("@StartTime", model.StartTime),
					new SqlParameter("@EndTime", model.EndTime),
					new SqlParameter("@Remark", model.Remark),
					new SqlParameter("@COperID", model.COperID),
					new SqlParameter("@CDateTime", model.CDateTime),
					new SqlParameter("@LMOperID", model.LMOperID),
					new SqlParameter("@LMDateTime", model.LMDateTime)};
            int result = DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
            return result > 0;
        }
        public bool Update(MELTERIA.Entity.Pub_HR_Leave model)
        {
            // Only LMDateTime is defaulted here; COperID and CDateTime are not in the SET list, so
            // the stored creation fields never change on update.
            if (!model.LMDateTime.HasValue)
            {
                model.LMDateTime = DateTime.Now;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pub_HR_Leave set ");
            strSql.Append("UserNo=@UserNo,");
            strSql.Append("StartTime=@StartTime,");
            strSql.Append("EndTime=@EndTime,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("LMOperID=@LMOperID,");
            strSql.Append("LMDateTime=@LMDateTime");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", model.AutoID),
					new SqlParameter("@UserNo", model.UserNo),
					new SqlParameter("@StartTime", model.StartTime),
					new SqlParameter("@EndTime", model.EndTime),
					new SqlParameter("@Remark", model.Remark),
					new SqlParameter("@LMOperID", model.LMOperID),
					new SqlParameter("@LMDateTime", model.LMDateTime)};
            int result = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            // False when no row has the model's AutoID.
            return result > 0;
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string userNo)
        {
            List<SqlParameter> paramList = new List<SqlParameter>();
            paramList.Add(new SqlParameter("@UserNo", userNo));

            // Counts every leave row for the user whatever its dates, so true means some leave is
            // recorded, whether current, past or future.
            string sql = @"select count(0) from Pub_HR_Leave where UserNo=@UserNo";
            int count = Convert.ToInt32(DbHelperMSSQL.GetSingle(sql,paramList.ToArray()));
            return count > 0;
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int autoId)
        {
            StringBuilder strSql=new StringBuilder();
            // Before the leave row is removed, attendance rows of the same user get AttendStatus 1
            // when this leave covers the database's current time or when the attendance row's
            // status is 3. The join reaches the user only through b.AutoID, so this statement must
            // run before the delete; in the reverse order it would match nothing.
            strSql.Append(@"update Pub_HR_Attendance set AttendStatus=1 
                 from Pub_HR_Attendance a,Pub_HR_Leave b 
                where a.UserNo=b.UserNo 
                  and ((b.StartTime<=GETDATE() and GETDATE()<=b.EndTime) or a.AttendStatus=3)
                  and b.AutoID=@AutoID;");
            strSql.Append("delete from Pub_HR_Leave ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)
			};
            parameters[0].Value = autoId;

            // Both statements share the single @AutoID parameter and run as one batch; the method
            // returns true when ExecuteSql reports a positive count.
            int result = DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
            return result > 0;
        }

        /// <summary>
        /// 获得数据实体
        /// </summary>
        public MELTERIA.Entity.Pub_HR_Leave GetModel(int autoId)
        {
            StringBuilder strSql=new StringBuilder();
            // Reads from the view rather than the table, so that UserName and the other columns
            // ConvertRowToEntity indexes are present.
            strSql.Append("select top 1 * from VW_Pub_HR_Leave");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)
			};
            parameters[0].Value = autoId;

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            // No matching row gives null; otherwise only the first row is mapped.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ConvertRowToEntity(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }


        public MELTERIA.Entity.Pub_HR_Leave GetModel(string userNo)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select top 1 * from VW_Pub_HR_Leave");
            strSql.Append(" where UserNo=@UserNo");
            SqlParameter[] parameters = {
					new SqlParameter("@UserNo", SqlDbType.VarChar,10)
			};
            // The user number is sent as VarChar of length 10, and the first row the view yields
            // for it is mapped, or null when there is none.
            parameters[0].Value = userNo;

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ConvertRowToEntity(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public List<MELTERIA.Entity.Pub_HR_Leave> GetListByPage(MELTERIA.Entity.Pub_PageVM pageVM, ref int recordCount)
        {
            // A blank filter becomes an always-true clause and is written back into pageVM.Where,
            // so the caller's page object keeps this default after the call.
            if (string.IsNullOrWhiteSpace(pageVM.Where))
            {
                pageVM.Where = @" where 1=1 ";
            }

            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = pageVM.PageSize;
            parameters[1].Value = pageVM.PageIndex;
            parameters[2].Value = pageVM.Where;
            // The paging source is the view, and its rows go through ConvertDtToList, so the
            // view's columns must match what ConvertRowToEntity reads.
            parameters[3].Value = "VW_Pub_HR_Leave";
            parameters[4].Value = "*";
            parameters[5].Value = pageVM.OrderByString;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            List<MELTERIA.Entity.Pub_HR_Leave> list = new List<MELTERIA.Entity.Pub_HR_Leave>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
                // The total comes from the first cell of the second result table and is set only
                // when a DataSet came back; otherwise recordCount keeps its incoming value.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        public List<MELTERIA.Entity.Pub_HR_Leave> GetList(MELTERIA.Entity.Pub_HR_Leave condition)
        {
            string sql = @"select * FROM VW_Pub_HR_Leave";

            List<SqlParameter> paramList = new List<SqlParameter>();
            // The always-true clause lets each optional filter be appended with a leading and.
            sql += " where 1=1 ";

            // Only UserName from the condition object is used, as an exact match; a blank name
            // applies no filter and returns every leave.
            if (!string.IsNullOrWhiteSpace(condition.UserName))
            {
                sql += " and UserName=@UserName";
                paramList.Add(new SqlParameter("@UserName", condition.UserName));
            }

            // Newest end time first, then by name, and ConvertDtToList keeps this order.
            sql += " order by EndTime desc,UserName";
            DataSet ds = DbHelperMSSQL.Query(sql, paramList.ToArray());
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    return ConvertDtToList(ds.Tables[0]);
                }
            }
            return new List<MELTERIA.Entity.Pub_HR_Leave>();
        }


        public List<MELTERIA.Entity.Pub_HR_Leave> Search(string keyWord,bool? enableStudentAttendanceTotal)
        {
            string sql = @"select * FROM VW_Pub_HR_Leave";

            List<SqlParameter> paramList = new List<SqlParameter>();
            sql += " where 1=1";
            if (!string.IsNullOrWhiteSpace(keyWord))
            {
                sql += " and UserName like @keyWord";
                // The keyword is wrapped in percent signs for a contains match, so keyWord "li"
                // gives the parameter value "%li%".
                paramList.Add(new SqlParameter("@keyWord", string.Format("%{0}%",keyWord)));
            }
            if (enableStudentAttendanceTotal.HasValue)
            {
                // The flag goes into the SQL text as the literal 1 or 0 instead of a parameter,
                // and null adds no filter. With keyWord "li" and true, the text becomes where 1=1
                // and UserName like @keyWord and EnableStudentAttendanceTotal = 1 order by EndTime
                // desc,UserName.
                sql = sql + " and EnableStudentAttendanceTotal = " + (enableStudentAttendanceTotal.Value ? 1 : 0);
            }
            sql += " order by EndTime desc,UserName";
            DataSet ds = DbHelperMSSQL.Query(sql, paramList.ToArray());
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    return ConvertDtToList(ds.Tables[0]);
                }
            }
            return new List<MELTERIA.Entity.Pub_HR_Leave>();
        }

        private List<MELTERIA.Entity.Pub_HR_Leave> ConvertDtToList(DataTable dt)
        {
            // Rows are mapped one by one in table order, so the list keeps the SQL ordering, and
            // an empty table gives an empty list.
            List<DataRow> dataRowList = dt.AsEnumerable().ToList();
            List<MELTERIA.Entity.Pub_HR_Leave> list = new List<MELTERIA.Entity.Pub_HR_Leave>();
            foreach (var item in dataRowList)
            {
                MELTERIA.Entity.Pub_HR_Leave model = ConvertRowToEntity(item);
                list.Add(model);
            }
            return list;
        }

        private MELTERIA.Entity.Pub_HR_Leave ConvertRowToEntity(DataRow row)
        {
            MELTERIA.Entity.Pub_HR_Leave model = new MELTERIA.Entity.Pub_HR_Leave();
            // AutoID, StartTime and EndTime are converted without a DBNull check, so these columns
            // must hold values, because Convert.ToInt32 and Convert.ToDateTime throw on DBNull.
            // Convert.ToString turns a DBNull in the string columns into an empty string.
            model.AutoID = Convert.ToInt32(row["AutoID"]);
            model.UserNo = Convert.ToString(row["UserNo"]);
            model.UserName = Convert.ToString(row["UserName"]);
            model.StartTime = Convert.ToDateTime(row["StartTime"]);
            model.EndTime = Convert.ToDateTime(row["EndTime"]);
            model.Remark = Convert.ToString(row["Remark"]);
            // Optional columns are copied only when they hold a value, otherwise the entity keeps
            // the default it was constructed with. Indexing a column the row lacks throws, so rows
            // must come from VW_Pub_HR_Leave.
            if (null != row["Gender"] && DBNull.Value != row["Gender"])
            {
                model.Gender = Convert.ToInt32(row["Gender"]);
            }
            if (null != row["COperID"] && DBNull.Value != row["COperID"])
            {
                model.COperID = Convert.ToInt32(row["COperID"]);
            }
            if (null != row["CDateTime"] && DBNull.Value != row["CDateTime"])
            {
                model.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }
            if (null != row["LMOperID"] && DBNull.Value != row["LMOperID"])
            {
                model.LMOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (null != row["LMDateTime"] && DBNull.Value != row["LMDateTime"])
            {
                model.LMDateTime = Convert.ToDateTime(row["LMDateTime"]);
            }
            if (null != row["EnableStudentAttendanceTotal"] && DBNull.Value != row["EnableStudentAttendanceTotal"])
            {
                model.EnableStudentAttendanceTotal = Convert.ToBoolean(row["EnableStudentAttendanceTotal"]);
            }
            return model;
        }

        /// <summary>
        /// 验证是否在请假中
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public bool Validate(string userNo)
        {
            List<SqlParameter> paramList = new List<SqlParameter>();
            paramList.Add(new SqlParameter("@UserNo", userNo));

            // Counts leaves whose range includes the database server's current time, with both
            // ends inclusive, so true means the user is on leave at that moment.
            string sql = @"select count(0) from Pub_HR_Leave where StartTime<=GETDATE() and GETDATE()<=EndTime and UserNo=@UserNo";
            int count = Convert.ToInt32(DbHelperMSSQL.GetSingle(sql, paramList.ToArray()));
            return count > 0;
        }
    }
}
