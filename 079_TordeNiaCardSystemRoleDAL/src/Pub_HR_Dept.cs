/*
 * Reads and writes department rows in Pub_HR_Dept on SQL Server through the static DbHelperMSSQL
 * helper, as the IPub_HR_Dept implementation. Name checks and the ID lookup run inline SQL.
 * Insert, update, delete, single fetch and full list call the Pub_HR_Dept_* stored procedures.
 * Paged listing passes the table, key column, filter and ordering to the shared Pageation
 * procedure and reads back one page plus a total count. Rows become Entity.Pub_HR_Dept objects
 * through the entity's reader constructor or its static DataTable GetList, and the class holds no
 * fields, so calls share no state and may come in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Function;
namespace TordeNia.CardSystem.Role.DAL
{
    public class Pub_HR_Dept : IPub_HR_Dept
    {
        /// <summary>
        /// Tells whether another department with the same name already exists under the same parent
        /// and organisation type; true means the name would clash.
        /// </summary>
        public bool Exists(string DeptName, int DeptID, int PDeptID, int orgType)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_HR_Dept");
            strSql.Append(" where ");
            // ISNULL turns a missing parent or org type into 0, so callers pass 0 to match
            // top-level rows or rows with no type.
            strSql.Append(" DeptName = @DeptName  " +
                    " and  ISNULL( PDeptID,0)=@PDeptID and ISNULL(OrgType,0)=@OrgType  ");
            // When editing, the row's own DeptID is left out, so keeping its current name is not a
            // clash; with 0 or less, as for a new row, every row is checked. Example: renaming
            // DeptID 5 to a name that only row 5 holds gives false. DeptID is an int, so appending
            // it adds only digits to the SQL.
            if (DeptID > 0)
            {
             strSql.Append("  and DeptID<>" + DeptID.ToString());
            }
            SqlParameter[] parameters = {
					new SqlParameter("@DeptName", SqlDbType.VarChar,30),			
					new SqlParameter("@PDeptID", SqlDbType.SmallInt,2),
                    new SqlParameter("@OrgType", SqlDbType.SmallInt,2)	};
            parameters[0].Value = DeptName;
            parameters[1].Value = PDeptID;
            parameters[2].Value = orgType;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        ///  判断指定的部门名称是否存在
        /// </summary>
        public bool ExistsName(string deptName)
        {
            // Checks the name across all parents and org types, unlike Exists, and leaves no row
            // out.
            string strSql = "select * from Pub_HR_Dept where DeptName = @DeptName";
            SqlParameter[] parameters = {
					new SqlParameter("@DeptName", SqlDbType.VarChar)	};
            // A null name is sent as an empty string, so the query still runs and matches only
            // rows whose DeptName is empty.
            parameters[0].Value = deptName ?? string.Empty;
            return DbHelperMSSQL.Exists(strSql, parameters);
        }
        public int GetDeptID(string deptName) {
            // Doubling each single quote keeps the name inside the SQL literal, e.g. O'Neil
            // becomes 'O''Neil'. There is no ORDER BY, so when several rows share the name the
            // server picks which DeptID comes back.
            string strSql = string.Format("select top 1 DeptID from Pub_HR_Dept  where DeptName = '{0}'", (deptName ?? string.Empty).Replace("'", "''"));
            object deptId=DbHelperMSSQL.GetSingle(strSql);
            // When no row matches, GetSingle gives null and the method returns 1 instead of
            // failing, so a result of 1 can mean either outcome.
            if (deptId == null)
            {
                return 1;
            }
            else
            {
                // The scalar is parsed from its string form, so any numeric column type works as
                // long as the value fits in an int.
                return int.Parse(deptId.ToString());
            }
        }
        /// <summary>
        /// Inserts through Pub_HR_Dept_ADD and returns the new DeptID that the procedure writes to
        /// its output parameter; model.DeptID is never read.
        /// </summary>
        public int Add(Entity.Pub_HR_Dept model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@DeptID", SqlDbType.SmallInt,2),
					new SqlParameter("@DeptName", SqlDbType.VarChar,100),
					new SqlParameter("@PDeptID", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@OrgType", SqlDbType.Int),
                    new SqlParameter("@CheckAttendance", SqlDbType.Bit),
                     new SqlParameter("@IsSubsidy", SqlDbType.Bit)};
            // Marked as output and given no value, so only the procedure sets the ID.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.DeptName;
            parameters[2].Value = model.PDeptID;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;
            parameters[8].Value = model.OrgType;
            parameters[9].Value = model.CheckAttendance;
            parameters[10].Value = model.IsSubsidy;

            DbHelperMSSQL.RunProcedure("Pub_HR_Dept_ADD", parameters, out result);

            // Read only after RunProcedure returns; if the output comes back empty,
            // Convert.ToInt32 throws a FormatException. The helper's result value is not used.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// Sends every editable column to Pub_HR_Dept_Update, keyed by DeptID, including the
        /// third-party and leader fields that Add does not set.
        /// </summary>
        public bool Update(Entity.Pub_HR_Dept model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@DeptID", SqlDbType.SmallInt,2),
					new SqlParameter("@DeptName", SqlDbType.VarChar,100),
					new SqlParameter("@PDeptID", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@ThirdpartyId",SqlDbType.VarChar,36),
					new SqlParameter("@ThirdpartyDataId", SqlDbType.VarChar,36),
					new SqlParameter("@ThirdpartyPID", SqlDbType.VarChar,36),
					new SqlParameter("@ThisLeader", SqlDbType.VarChar,36),
					new SqlParameter("@SuperLeader", SqlDbType.VarChar,36),
                    new SqlParameter("@OrgType", SqlDbType.Int),
                    new SqlParameter("@CheckAttendance", SqlDbType.Bit),
                     new SqlParameter("@IsSubsidy", SqlDbType.Bit)};
            parameters[0].Value = model.DeptID;
            parameters[1].Value = model.DeptName;
            parameters[2].Value = model.PDeptID;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;
            parameters[8].Value = model.ThirdpartyId;
            parameters[9].Value = model.ThirdpartyDataId;
            parameters[10].Value = model.ThirdpartyPID;
            parameters[11].Value = model.ThisLeader;
            parameters[12].Value = model.SuperLeader;
            parameters[13].Value = model.OrgType;
            parameters[14].Value = model.CheckAttendance;
            parameters[15].Value = model.IsSubsidy;
            DbHelperMSSQL.RunProcedure("Pub_HR_Dept_Update", parameters, out result);
            // Success is judged only by the integer the helper returns through result: above zero
            // is true, and zero or below is false.
            return result > 0;
        }

        public bool Delete(int DeptID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@DeptID", SqlDbType.SmallInt)			};
            parameters[0].Value = DeptID;

            DbHelperMSSQL.RunProcedure("Pub_HR_Dept_Delete", parameters, out result);
            // The same rule as Update: true only when the helper reports a value above zero.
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
        /// Fetches one department by ID through Pub_HR_Dept_GetModel and returns null when no row
        /// comes back.
        /// </summary>
        public Entity.Pub_HR_Dept GetModel(int DeptID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@DeptID", SqlDbType.SmallInt)			};
            parameters[0].Value = DeptID;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_HR_Dept_GetModel", parameters))
            {

                // Only the first row is read, and the entity is built while the reader is still
                // open, before the using block disposes it.
                if (dr.Read())
                {
                    return new Entity.Pub_HR_Dept(dr);
                }
            }
            return null;
        }


        /// <summary>
        /// Loads every row Pub_HR_Dept_GetList returns, in the order returned; an empty result
        /// gives an empty list, never null.
        /// </summary>
        public IList<Entity.Pub_HR_Dept> GetList()
        {
            SqlParameter[] parameters = { };
            IList<Entity.Pub_HR_Dept> list = new List<Entity.Pub_HR_Dept>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_HR_Dept_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new Entity.Pub_HR_Dept(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<Entity.Pub_HR_Dept> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Pageation takes the filter as a whole WHERE clause, so callers include the where
            // keyword; a blank filter becomes an always-true clause so the procedure still gets
            // valid text.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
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

            // Table, select list and key column are fixed here, so the shared procedure pages
            // Pub_HR_Dept by DeptID.
            parameters[3].Value = "Pub_HR_Dept";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "DeptID";
            DataSet ds;
            IList<Entity.Pub_HR_Dept> list = new List<Entity.Pub_HR_Dept>();
            // Two tables are read back: the page rows first, then a single cell holding the total
            // count.
            ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            // With no DataSet, the empty list is returned and RecordCount keeps the caller's
            // value.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = Entity.Pub_HR_Dept.GetList(ds.Tables[0]);
                }

                // RecordCount is the total across all pages; e.g. 53 matching rows with PageSize
                // 10 give RecordCount 53 while the list holds at most 10.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }



        /// <summary>
        ///  判断指定的科室名称是否已经被使用
        /// </summary>
        public bool IsOnly(string deptName) {
            // Counts rows with exactly this name, escaping quotes as GetDeptID does and treating
            // null as an empty name.
            int count = int.Parse(DbHelperMSSQL.GetSingle(string.Format("select COUNT(DeptName) from Pub_HR_Dept where DeptName = '{0}'", (deptName ?? string.Empty).Replace("'", "''"))).ToString());
            // True only when two or more rows share the name; a name used once counts 1, so the
            // result is false, and an unused name also gives false.
            return count > 1 ? true : false;
        }




    }
}
