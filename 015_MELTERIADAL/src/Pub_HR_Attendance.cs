/*
 * Keeps one dormitory attendance record per user: last pass time, controller, status and leave
 * remark. Writes go straight to table Pub_HR_Attendance as parameterized SQL built here. Reads
 * come from view VW_Pub_HR_Attendance, which adds the user name, gender, controller name and an
 * enrollment flag. Every read is mapped by ConvertRowToEntity, so that view's columns must be
 * present. Single-row methods address records by UserNo. The status codes follow the labels in the
 * statistics query: 1 not returned, 2 in the dorm, 3 on leave. ClearIn moves everyone from status
 * 2 to status 1, and GetStudentAttendanceTotal counts users per gender and status.
 */
using MELTERIA.Entity;
using MELTERIA.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using TordeNia.CardSystem.Function;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 宿舍出入记录 Dal层
    /// </summary>
    public class Pub_HR_Attendance : IPub_HR_Attendance
    {
        #region 操作-添加录入

        /// <summary>
        /// Missing timestamps are filled on the model itself before the insert. CDateTime defaults
        /// to now, and LMDateTime copies CDateTime, so a new row's created and last-modified times
        /// are equal unless the caller set them.
        /// </summary>
        public bool Add(MELTERIA.Entity.Pub_HR_Attendance model)
        {
            if (model.CDateTime == null)
            {
                model.CDateTime = DateTime.Now;
            }
            if (model.LMDateTime == null)
            {
                model.LMDateTime = model.CDateTime;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Pub_HR_Attendance(");
            strSql.Append("UserNo,PassTime,ControllerNo,AttendStatus,LeaveRemark,COperID,CDateTime,LMOperID,LMDateTime)");
            strSql.Append(" values (");
            strSql.Append("@UserNo,@PassTime,@ControllerNo,@AttendStatus,@LeaveRemark,@COperID,@CDateTime,@LMOperID,@LMDateTime)");
            // Each parameter is built from its value alone, so its SQL type is inferred from the
            // .NET type of the model property.
            SqlParameter[] parameters = {
			        new SqlParameter("@UserNo", model.UserNo),
			        new SqlParameter("@PassTime", model.PassTime),
			        new SqlParameter("@ControllerNo", model.ControllerNo),
			        new SqlParameter("@AttendStatus", model.AttendStatus),
			        new SqlParameter("@LeaveRemark", model.LeaveRemark),
			        new SqlParameter("@COperID", model.COperID),
			        new SqlParameter("@CDateTime", model.CDateTime),
			        new SqlParameter("@LMOperID", model.LMOperID),
			        new SqlParameter("@LMDateTime", model.LMDateTime)};

            int iResult = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            // True only when the insert affected at least one row.
            return iResult > 0;
        }
        #endregion

        #region 操作-更新

        /// <summary>
        /// Every row with this UserNo gets all mutable columns overwritten, while COperID and
        /// CDateTime are left as they were. An unset LMDateTime becomes the current time on the
        /// caller's model.
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_HR_Attendance model)
        {
            if (model.LMDateTime == null)
            {
                model.LMDateTime = DateTime.Now;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pub_HR_Attendance set ");
            strSql.Append("PassTime=@PassTime,");
            strSql.Append("ControllerNo=@ControllerNo,");
            strSql.Append("AttendStatus=@AttendStatus,");
            strSql.Append("LeaveRemark=@LeaveRemark,");
            strSql.Append("LMOperID=@LMOperID,");
            strSql.Append("LMDateTime=@LMDateTime");
            strSql.Append(" where UserNo=@UserNo ");
            SqlParameter[] parameters = {
			        new SqlParameter("@UserNo", model.UserNo),
			        new SqlParameter("@PassTime", model.PassTime),
			        new SqlParameter("@ControllerNo", model.ControllerNo),
			        new SqlParameter("@AttendStatus", model.AttendStatus),
			        new SqlParameter("@LeaveRemark", model.LeaveRemark),
			        new SqlParameter("@LMOperID", model.LMOperID),
			        new SqlParameter("@LMDateTime", model.LMDateTime)};

            int iResult = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            return iResult > 0;
        }

        #endregion

        #region 操作-清除状态数据

        public bool ClearIn(int operId)
        {
            // One statement over the whole table turns every in-dorm record (status 2) into
            // not-returned (status 1). The result is false when no row was in status 2.
            int iResult = DbHelperMSSQL.ExecuteSql("update Pub_HR_Attendance set AttendStatus=1 where AttendStatus=2");
            return iResult > 0;
        }
        #endregion

        #region 常规操作-存在判断

        public bool Exists(string userNo)
        {
            var sqlParas = new List<SqlParameter>();
            sqlParas.Add(new SqlParameter("@UserNo", userNo));
            string sql = "select count(0) from Pub_HR_Attendance where UserNo=@UserNo ";
            // GetSingle returns the count as an object, and Convert.ToInt32 makes it an int for
            // the comparison.
            int iResult = Convert.ToInt32(DbHelperMSSQL.GetSingle(sql, sqlParas.ToArray()));
            return iResult > 0;
        }
        #endregion

        #region 常规操作-删除

        /// <summary>
        /// Deletes every row for the user; the parameter is typed VarChar(10).
        /// </summary>
        public bool Delete(string userNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Pub_HR_Attendance ");
            strSql.Append(" where UserNo=@UserNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserNo", SqlDbType.VarChar,10)			};
            parameters[0].Value = userNo;

            int iResult = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            return iResult > 0;
        }
        #endregion

        #region 常规操作-属性单行绑定

        public MELTERIA.Entity.Pub_HR_Attendance GetModel(string userNo)
        {
            StringBuilder strSql = new StringBuilder();
            // Reads the view rather than the table because ConvertRowToEntity needs columns only
            // the view supplies. With top 1, only the first match is returned if several rows
            // share the UserNo.
            strSql.Append("select top 1 * from VW_Pub_HR_Attendance");
            strSql.Append(" where UserNo=@UserNo");
            SqlParameter[] parameters = {
					new SqlParameter("@UserNo", SqlDbType.VarChar,10)			};
            parameters[0].Value = userNo;
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            // Null when the user has no record.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ConvertRowToEntity(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region 常规操作-根据条件获取分页数据列表
        /// <summary>
        /// Pages through the view with the shared Pageation procedure, using UserNo as the key
        /// column and the caller's Where and OrderByString as text.
        /// </summary>
        public List<MELTERIA.Entity.Pub_HR_Attendance> GetListByPage(Pub_PageVM pageVM, ref int recordCount)
        {
            // A blank filter is replaced with an always-true clause. The replacement is written
            // into the caller's pageVM object.
            if (string.IsNullOrWhiteSpace(pageVM.Where))
            {
                pageVM.Where = " where 1=1 ";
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
            parameters[3].Value = "VW_Pub_HR_Attendance";
            parameters[4].Value = "*";
            parameters[5].Value = pageVM.OrderByString;
            parameters[6].Value = "UserNo";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            List<MELTERIA.Entity.Pub_HR_Attendance> list = new List<MELTERIA.Entity.Pub_HR_Attendance>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
                // Pageation is expected to return a second table whose first cell holds the total
                // count. With a null dataset, recordCount keeps its previous value.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        #endregion

        #region 常规操作-根据过滤条件获取数据列表
        /// <summary>
        /// 根据过滤条件获取数据列表
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        public List<MELTERIA.Entity.Pub_HR_Attendance> GetList(MELTERIA.Entity.Pub_HR_Attendance condition)
        {
            // Builds the filter from the condition's fields. A clause and its parameter are added
            // only for non-blank text fields and for Gender or AttendStatus above zero, so blank
            // or 0 means "any". For example, ClassName "C1" with Gender 2 becomes "select * FROM
            // VW_Pub_HR_Attendance where 1=1 and ClassName=@ClassName and Gender=@Gender order by
            // UserName".
            string sql = @"select * FROM VW_Pub_HR_Attendance";
            List<SqlParameter> sqlParas = new List<SqlParameter>();
            // The always-true start lets every later filter be appended with " and " without
            // tracking whether it is the first.
            sql += " where 1=1";
            if (!string.IsNullOrWhiteSpace(condition.UserName))
            {
                sql += " and UserName=@UserName";
                sqlParas.Add(new SqlParameter("@UserName", condition.UserName));
            }
            if (!string.IsNullOrWhiteSpace(condition.ControllerName))
            {
                sql += " and ControllerName=@ControllerName";
                sqlParas.Add(new SqlParameter("@ControllerName", condition.ControllerName));
            }
            if (!string.IsNullOrWhiteSpace(condition.ClassName))
            {
                sql += " and ClassName=@ClassName";
                sqlParas.Add(new SqlParameter("@ClassName", condition.ClassName));
            }
            if (condition.Gender>0)
            {
                sql += " and Gender=@Gender";
                sqlParas.Add(new SqlParameter("@Gender", condition.Gender));
            }
            if (condition.AttendStatus > 0)
            {
                sql += " and AttendStatus=@AttendStatus";
                sqlParas.Add(new SqlParameter("@AttendStatus", condition.AttendStatus));
            }
            sql += " order by UserName";

            DataSet ds = DbHelperMSSQL.Query(sql, sqlParas.ToArray());
            List<MELTERIA.Entity.Pub_HR_Attendance> list = new List<MELTERIA.Entity.Pub_HR_Attendance>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
            }
            return list;
        }
        #endregion

        #region 常规操作-根据关键字获取数据列表
        /// <summary>
        /// 根据关键字获取数据列表
        /// </summary>
        /// <param name="keyWord">关键字</param>
        /// <returns></returns>
        public List<MELTERIA.Entity.Pub_HR_Attendance> Search(string keyWord)
        {
            string sql = @"select * FROM VW_Pub_HR_Attendance";
            List<SqlParameter> sqlParas = new List<SqlParameter>();
            sql += " where 1=1";
            // Matches the keyword anywhere in the name: "an" becomes the pattern "%an%", which
            // matches any name containing "an". A blank keyword adds no filter and returns every
            // row, ordered by name.
            if (!string.IsNullOrWhiteSpace(keyWord))
            {
                sql += " and UserName like @keyWord";
                sqlParas.Add(new SqlParameter("@keyWord", string.Format("%{0}%", keyWord)));
            }
            sql += " order by UserName";

            DataSet ds = DbHelperMSSQL.Query(sql, sqlParas.ToArray());
            List<MELTERIA.Entity.Pub_HR_Attendance> list = new List<MELTERIA.Entity.Pub_HR_Attendance>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
            }
            return list;
        }
        #endregion

        #region 扩展方法

        /// <summary>
        /// 获取学生宿舍考勤 统计
        /// </summary>
        /// <returns></returns>
        public StudentAttendanceTotalInfo GetStudentAttendanceTotal()
        {
            // Counts only users that have a matching Pub_HR_User row and a Pub_FaceEnroll row with
            // EnableStudentAttendanceTotal=1. A NULL gender is counted as male through isnull,
            // while the female columns require exactly 2, so any other gender value falls in
            // neither. For example, rows with gender NULL/status 2, gender 1/status 1 and gender
            // 2/status 3 give TotalMale 2, TotalMaleIn 1, TotalMaleOut 1, TotalFemale 1 and
            // TotalFemaleHoliday 1.
            string sql = @"
                select SUM(case when isnull(b.gender,1)=1 then 1 else 0 end) as TotalMale, --【宿舍男生总人数】
		               SUM(case when b.gender=2 then 1 else 0 end) as TotalFemale, --【宿舍女生总人数】
		               SUM(case when isnull(b.gender,1)=1 and a.AttendStatus=2 then 1 else 0 end) as TotalMaleIn, --【宿舍内男生人数】
		               SUM(case when b.gender=2 and a.AttendStatus=2 then 1 else 0 end) as TotalFemaleIn, --【宿舍内女生人数】
		               SUM(case when isnull(b.gender,1)=1 and a.AttendStatus=1 then 1 else 0 end) as TotalMaleOut, --【男生未归人数】
		               SUM(case when b.gender=2 and a.AttendStatus=1 then 1 else 0 end) as TotalFemaleOut, --【女生未归人数】
		               SUM(case when isnull(b.gender,1)=1 and a.AttendStatus=3 then 1 else 0 end) as TotalMaleHoliday, --【男生请假人数】
		               SUM(case when b.gender=2 and a.AttendStatus=3 then 1 else 0 end) as TotalFemaleHoliday --【女生请假人数】
	              from Pub_HR_Attendance a 
            inner join Pub_HR_User b
		            on a.UserNo=b.UserNo
            inner join Pub_FaceEnroll c ON a.UserNo=c.UserNo
                 where c.EnableStudentAttendanceTotal=1";
            // The query has no parameters, so an empty array is passed.
            List<SqlParameter> sqlParas = new List<SqlParameter>();

            DataSet ds = DbHelperMSSQL.Query(sql, sqlParas.ToArray());
            StudentAttendanceTotalInfo model = null;
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    model = new StudentAttendanceTotalInfo();
                    // An aggregate without group by always yields exactly one row. When nothing
                    // matches, each SUM in it is NULL, which is why every column is checked for
                    // DBNull and left at the model's default.
                    DataRow row = ds.Tables[0].Rows[0];
                    if (!(row["TotalMale"] is DBNull))
                    {
                        model.TotalMale = Convert.ToInt32(row["TotalMale"]);
                    }
                    if (!(row["TotalFemale"] is DBNull))
                    {
                        model.TotalFemale = Convert.ToInt32(row["TotalFemale"]);
                    }
                    if (!(row["TotalMaleIn"] is DBNull))
                    {
                        model.TotalMaleIn = Convert.ToInt32(row["TotalMaleIn"]);
                    }
                    if (!(row["TotalFemaleIn"] is DBNull))
                    {
                        model.TotalFemaleIn = Convert.ToInt32(row["TotalFemaleIn"]);
                    }
                    if (!(row["TotalMaleOut"] is DBNull))
                    {
                        model.TotalMaleOut = Convert.ToInt32(row["TotalMaleOut"]);
                    }
                    if (!(row["TotalFemaleOut"] is DBNull))
                    {
                        model.TotalFemaleOut = Convert.ToInt32(row["TotalFemaleOut"]);
                    }
                    if (!(row["TotalMaleHoliday"] is DBNull))
                    {
                        model.TotalMaleHoliday = Convert.ToInt32(row["TotalMaleHoliday"]);
                    }
                    if (!(row["TotalFemaleHoliday"] is DBNull))
                    {
                        model.TotalFemaleHoliday = Convert.ToInt32(row["TotalFemaleHoliday"]);
                    }

                    // The overall totals are summed here from the gender counts rather than in
                    // SQL. With the earlier example, Total is 2 + 1 = 3 and TotalIn is 1 + 0 = 1.
                    model.Total = model.TotalMale + model.TotalFemale;
                    model.TotalIn = model.TotalMaleIn + model.TotalFemaleIn;
                }
            }
            return model;
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// DateRow转换为list
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<MELTERIA.Entity.Pub_HR_Attendance> ConvertDtToList(DataTable dt)
        {
            // Rows are mapped in table order, so the list keeps the query's ordering, and an empty
            // table gives an empty list.
            List<DataRow> drList = dt.AsEnumerable().ToList();
            List<MELTERIA.Entity.Pub_HR_Attendance> list = new List<MELTERIA.Entity.Pub_HR_Attendance>();
            foreach (DataRow dr in drList)
            {
                var entity = ConvertRowToEntity(dr);
                list.Add(entity);
            }
            return list;
        }

        /// <summary>
        /// DateRow转换为Entity
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private MELTERIA.Entity.Pub_HR_Attendance ConvertRowToEntity(DataRow row)
        {
            // Columns are read by name and must all exist in the row, which is why only view rows
            // are passed in. Gender, PassTime, the operator ids, both timestamps and the
            // enrollment flag are skipped when DBNull. AttendStatus has no such check, so the view
            // must always supply it.
            MELTERIA.Entity.Pub_HR_Attendance model = new MELTERIA.Entity.Pub_HR_Attendance();
            // For the string columns, Convert.ToString turns a DBNull into an empty string rather
            // than null.
            model.UserNo = Convert.ToString(row["UserNo"]);
            model.UserName = Convert.ToString(row["UserName"]);
            if (!(DBNull.Value == row["Gender"]))
            {
                model.Gender = Convert.ToInt32(row["Gender"]);
            }
            if (!(DBNull.Value == row["PassTime"]))
            {
                model.PassTime = Convert.ToDateTime(row["PassTime"]);
            }
            model.ControllerNo = Convert.ToString(row["ControllerNo"]);
            model.ControllerName = Convert.ToString(row["ControllerName"]);
            model.AttendStatus = Convert.ToInt32(row["AttendStatus"]);
            model.LeaveRemark = Convert.ToString(row["LeaveRemark"]);
            if (!(DBNull.Value == row["COperID"]))
            {
                model.COperID = Convert.ToInt32(row["COperID"]);
            }
            if (!(DBNull.Value == row["CDateTime"]))
            {
                model.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }
            if (!(DBNull.Value == row["LMOperID"]))
            {
                model.LMOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (!(DBNull.Value == row["LMDateTime"]))
            {
                model.LMDateTime = Convert.ToDateTime(row["LMDateTime"]);
            }
            if (!(DBNull.Value == row["EnableStudentAttendanceTotal"]))
            {
                model.EnableStudentAttendanceTotal = Convert.ToBoolean(row["EnableStudentAttendanceTotal"]);
            }
            return model;
        }
        #endregion
    }
}
