/*
 * Reads and writes rows of the Pub_ExamineOrder table on SQL Server, mostly by calling stored
 * procedures through the DbHelperMSSQL helper. The parameters are filled by array index, so the
 * order in which each array is built must match the order of the assignments that follow. Add
 * returns the new id through an output parameter. Update and Delete report success from the row
 * count the helper hands back in R. Reads build entities straight from an IDataReader or
 * DataTable, and both paged lists share the "Pageation" procedure, which returns a page of rows
 * plus a total count. The last method instead uses Dapper on its own connection to change rows of
 * Pub_FaceEnroll.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using MELTERIA.Interface;
using MELTERIA.Entity;
using System.Data.Common;
using TordeNia.CardSystem.Function;
using Dapper;

namespace MELTERIA.DAL
{
    /// <summary>
    /// Holds no fields, so the methods share no state and may be called in any order.
    /// </summary>
    public class Pub_ExamineOrder : IPub_ExamineOrder
    {
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int AutoID, string AudioNo)
        {
            // The query counts rows holding the given AudioNo, and a positive AutoID leaves that
            // row out, so an edit can check whether another record already uses the number.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_ExamineOrder");
            strSql.Append(" where ");
            strSql.Append(" AudioNo = @AudioNo  ");
            // Example: with AutoID 7 and AudioNo X the result is true only if some row other than
            // 7 has X; with AutoID 0 any row with X counts.
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>" + AutoID);
            }
            // With a size of 30, an AudioNo longer than 30 characters is cut to 30 when sent.
            SqlParameter[] parameters = {
					new SqlParameter("@AudioNo", SqlDbType.VarChar,30)			};
            parameters[0].Value = AudioNo;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_ExamineOrder model)
        {
            int R = 0;
            // The assignments below refer to parameters by position, so inserting a new one
            // anywhere but the end shifts every later index.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CheckState", SqlDbType.SmallInt,2),
					new SqlParameter("@CheckUserID", SqlDbType.Int,4),
					new SqlParameter("@CheckDate", SqlDbType.DateTime),
					new SqlParameter("@CheckStateInfo", SqlDbType.VarChar,128),
					new SqlParameter("@ApplyPersonCheckState", SqlDbType.SmallInt,2),
					new SqlParameter("@ApplyPersonCheckDate", SqlDbType.DateTime),
					new SqlParameter("@ApplyPersonCheckInfo", SqlDbType.VarChar,128),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CallBackState", SqlDbType.SmallInt,2),
					new SqlParameter("@AudioNo", SqlDbType.VarChar,30),
					new SqlParameter("@CallBackCOperID", SqlDbType.Int,4),
					new SqlParameter("@CallBackCDateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,64),
					new SqlParameter("@ApplyDate", SqlDbType.SmallDateTime),
					new SqlParameter("@UsefulDate", SqlDbType.DateTime),
					new SqlParameter("@InvaliDate", SqlDbType.DateTime),
					new SqlParameter("@ExamineCompanyID", SqlDbType.Int,4),
					new SqlParameter("@ApplyPersonID", SqlDbType.Int,4),
					new SqlParameter("@ApplyCausation", SqlDbType.VarChar,256),
					new SqlParameter("@ExamineUserID", SqlDbType.Int,4),
                    new SqlParameter("@BindType", SqlDbType.SmallInt,2),
                    new SqlParameter("@VisitedCell", SqlDbType.Int,4)};
            // AutoID is output only; the procedure writes the new row's id into it, and that id is
            // read back after the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.CardNo;
            parameters[2].Value = model.CheckState;
            parameters[3].Value = model.CheckUserID;
            parameters[4].Value = model.CheckDate;
            parameters[5].Value = model.CheckStateInfo;
            parameters[6].Value = model.ApplyPersonCheckState;
            parameters[7].Value = model.ApplyPersonCheckDate;
            parameters[8].Value = model.ApplyPersonCheckInfo;
            parameters[9].Value = model.COperID;
            parameters[10].Value = model.CallBackState;
            parameters[11].Value = model.AudioNo;
            parameters[12].Value = model.CallBackCOperID;
            parameters[13].Value = model.CallBackCDateTime;
            parameters[14].Value = model.Remark;
            parameters[15].Value = model.ApplyDate;
            parameters[16].Value = model.UsefulDate;
            parameters[17].Value = model.InvaliDate;
            parameters[18].Value = model.ExamineCompanyID;
            parameters[19].Value = model.ApplyPersonID;
            parameters[20].Value = model.ApplyCausation;
            parameters[21].Value = model.ExamineUserID;
            parameters[22].Value = model.BindType;
            parameters[23].Value = model.VisitedCell;

            // R receives the helper's row count, but Add does not use it and relies on the output
            // id instead.
            DbHelperMSSQL.RunProcedure("Pub_ExamineOrder_ADD", parameters, out R);

            // If the procedure leaves the output as DBNull, ToString gives an empty string and
            // Convert.ToInt32 throws a FormatException.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_ExamineOrder model)
        {
            int R = 0;
            // Unlike Add, AutoID here is an input that selects the row, and UseCount is passed as
            // well, so this array has 25 entries against Add's 24.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CheckState", SqlDbType.SmallInt,2),
					new SqlParameter("@CheckUserID", SqlDbType.Int,4),
					new SqlParameter("@CheckDate", SqlDbType.DateTime),
					new SqlParameter("@CheckStateInfo", SqlDbType.VarChar,128),
					new SqlParameter("@ApplyPersonCheckState", SqlDbType.SmallInt,2),
					new SqlParameter("@ApplyPersonCheckDate", SqlDbType.DateTime),
					new SqlParameter("@ApplyPersonCheckInfo", SqlDbType.VarChar,128),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CallBackState", SqlDbType.SmallInt,2),
					new SqlParameter("@AudioNo", SqlDbType.VarChar,30),
					new SqlParameter("@CallBackCOperID", SqlDbType.Int,4),
					new SqlParameter("@CallBackCDateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,64),
					new SqlParameter("@ApplyDate", SqlDbType.SmallDateTime),
					new SqlParameter("@UsefulDate", SqlDbType.DateTime),
					new SqlParameter("@InvaliDate", SqlDbType.DateTime),
					new SqlParameter("@ExamineCompanyID", SqlDbType.Int,4),
					new SqlParameter("@ApplyPersonID", SqlDbType.Int,4),
					new SqlParameter("@ApplyCausation", SqlDbType.VarChar,256),
					new SqlParameter("@ExamineUserID", SqlDbType.Int,4),
                    new SqlParameter("@BindType", SqlDbType.SmallInt,2),
					new SqlParameter("@UseCount", SqlDbType.Int,4),
                    new SqlParameter("@VisitedCell", SqlDbType.Int,4)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.CardNo;
            parameters[2].Value = model.CheckState;
            parameters[3].Value = model.CheckUserID;
            parameters[4].Value = model.CheckDate;
            parameters[5].Value = model.CheckStateInfo;
            parameters[6].Value = model.ApplyPersonCheckState;
            parameters[7].Value = model.ApplyPersonCheckDate;
            parameters[8].Value = model.ApplyPersonCheckInfo;
            parameters[9].Value = model.COperID;
            parameters[10].Value = model.CallBackState;
            parameters[11].Value = model.AudioNo;
            parameters[12].Value = model.CallBackCOperID;
            parameters[13].Value = model.CallBackCDateTime;
            parameters[14].Value = model.Remark;
            parameters[15].Value = model.ApplyDate;
            parameters[16].Value = model.UsefulDate;
            parameters[17].Value = model.InvaliDate;
            parameters[18].Value = model.ExamineCompanyID;
            parameters[19].Value = model.ApplyPersonID;
            parameters[20].Value = model.ApplyCausation;
            parameters[21].Value = model.ExamineUserID;
            parameters[22].Value = model.BindType;
            parameters[23].Value = model.UseCount;
            parameters[24].Value = model.VisitedCell;

            DbHelperMSSQL.RunProcedure("Pub_ExamineOrder_Update", parameters, out R);
            // Success means the reported count is positive, so an AutoID that matches no row
            // yields false rather than an exception.
            if (R > 0)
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
            int R = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // A missing id deletes nothing, leaves R at zero or below, and so returns false.
            DbHelperMSSQL.RunProcedure("Pub_ExamineOrder_Delete", parameters, out R);
            if (R > 0)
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
        public MELTERIA.Entity.Pub_ExamineOrder GetModel(int AutoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // Only the first row is read, and the using block disposes the reader whether or not a
            // row was found; null means no match.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_ExamineOrder_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Pub_ExamineOrder(dr);
                }

            }
            return null;
        }

        /// <summary>
        /// Returns the order with the latest ApplyDate for the examine user, or null when there is
        /// none; when several rows share that date, the server chooses which one comes back.
        /// </summary>
        public MELTERIA.Entity.Pub_ExamineOrder GetLastModelByExamineUserID(int examineUserID)
        {
            var cmd = $"select top 1 * from Pub_ExamineOrder where ExamineUserID={examineUserID} order by ApplyDate desc";
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(cmd))
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Pub_ExamineOrder(dr);
                }

            }
            return null;
        }
        /// <summary>
        /// 得到一个对象实体集合
        /// </summary>]
        public IList<MELTERIA.Entity.Pub_ExamineOrder> GetList()
        {
            // The procedure takes no arguments, so an empty array is passed; rows keep the
            // procedure's order, and no rows gives an empty list, never null.
            SqlParameter[] parameters = {  };
            IList<MELTERIA.Entity.Pub_ExamineOrder> l = new List<MELTERIA.Entity.Pub_ExamineOrder>();

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_ExamineOrder_GetList", parameters))
            {
                while (dr.Read())
                {
                    l.Add(new MELTERIA.Entity.Pub_ExamineOrder(dr));
                }
            }
            return l;
        }

        /// <summary>
        /// 得到一个对象实体集合
        /// </summary>]
        public IList<MELTERIA.Entity.Pub_ExamineOrder> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes a condition that is always true, so the paging procedure
            // always gets a full clause; because this default starts with "where", a caller's own
            // text is passed in the same form.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)   };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Only the table name, the field list and the key column tie this call to
            // Pub_ExamineOrder; GetListVW passes the same procedure a view instead.
            parameters[3].Value = "Pub_ExamineOrder";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // The code expects table 0 to hold the requested page and table 1 a single row whose
            // first cell is the total; RecordCount takes that cell whatever PageIndex was asked
            // for.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Pub_ExamineOrder> l = new List<MELTERIA.Entity.Pub_ExamineOrder>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                    l = MELTERIA.Entity.Pub_ExamineOrder.GetList(ds.Tables[0]);
                // RecordCount is set only when a DataSet came back; otherwise the caller's value
                // stays as it was and the list is empty.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());

            }
            return l;
        }

        /// <summary>
        /// Takes the same paging path as the paged GetList, but over VW_PubExamineOrder, and maps
        /// the rows to that view's own entity type.
        /// </summary>
        public IList<MELTERIA.Entity.VW_PubExamineOrder> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)   };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "VW_PubExamineOrder";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.VW_PubExamineOrder> l = new List<MELTERIA.Entity.VW_PubExamineOrder>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                    l = MELTERIA.Entity.VW_PubExamineOrder.GetList(ds.Tables[0]);
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());

            }
            return l;
        }

        #endregion  BasicMethod

        /// <summary>
        /// Sets every Pub_FaceEnroll row for the user to status 6 and stamps LMDateTime with the
        /// server clock, then returns the number of rows changed, so 0 means the user had no
        /// enrolment.
        /// </summary>
        public int FaceLogout(string userId, bool needClearPhoto)
        {
            StringBuilder strSql = new StringBuilder($"update Pub_FaceEnroll set Status=6,LMDateTime=getdate()");
            // When asked, FaceImgData is set to null in the same statement, so the status change
            // and the removed image take effect together.
            if (needClearPhoto)
            {
                strSql.Append(",FaceImgData=null");
            }
            strSql.Append(" where UserNo=@UserNo");
            // Dapper runs the single statement on a new connection built from the helper's
            // connection string, and the using block closes it afterwards.
            using (var conn = new SqlConnection(DbHelperMSSQL.connectionString))
            {
                return conn.Execute(strSql.ToString(), new { UserNo = userId });
            }
        }
    }
}
