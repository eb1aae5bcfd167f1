/*
 * Reads and writes controller records in the Pub_ExamineCtrl table, keyed by ControllerNo, and
 * shapes each row into the entity of the same name. The write methods (Add, Update, Delete) build
 * parameterized SQL, pass it to DbHelperMSSQL.ExecuteSql, and report success when the returned
 * count is above zero. The read methods either run a query or call the shared "Pageation"
 * procedure, then pass every row through ConvertRowToEntity, so null handling lives in one place.
 * IsExistsIP is meant to run before Add or Update so that two controllers do not share one
 * Address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Data;
using MELTERIA.Entity;
using MELTERIA.Interface;

namespace MELTERIA.DAL
{
    /// <summary>
    /// Holds no fields, so each call builds its own command and instances can be shared between
    /// callers.
    /// </summary>
    public class Pub_ExamineCtrl : IPub_ExamineCtrl
    {
        #region IPub_ExamineCtrl 成员
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Add(MELTERIA.Entity.Pub_ExamineCtrl model)
        {
            // Writes all fourteen columns, including both the creation fields (COperID, CDateTime)
            // and the last-modified fields, so the caller must fill both sets before inserting.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Pub_ExamineCtrl(");
            strSql.Append("ControllerNo,PControllerNo,FullName,Address,PortNo,LoginUserNo,LoginPassword,Vendor,SerialNo,Remark,COperID,CDateTime,LMOperID,LMDateTime)");
            strSql.Append(" values (");
            strSql.Append("@ControllerNo,@PControllerNo,@FullName,@Address,@PortNo,@LoginUserNo,@LoginPassword,@Vendor,@SerialNo,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime)");
            // Each value is cast to object so the SqlParameter(string, object) constructor is
            // chosen and the type is inferred from the runtime value; without the cast, an int
            // literal 0 would bind to the SqlDbType overload instead.
            SqlParameter[] parameters = {
                    new SqlParameter("@ControllerNo",(object)model.ControllerNo),
					new SqlParameter("@PControllerNo",(object)model.PControllerNo),
					new SqlParameter("@FullName",(object)model.FullName),
					new SqlParameter("@Address",(object)model.Address),
					new SqlParameter("@PortNo",(object)model.PortNo),
					new SqlParameter("@LoginUserNo",(object)model.LoginUserNo),
					new SqlParameter("@LoginPassword",(object)model.LoginPassword),
					new SqlParameter("@Vendor",(object)model.Vendor),
					new SqlParameter("@SerialNo",(object)model.SerialNo),
					new SqlParameter("@Remark",(object)model.Remark),
					new SqlParameter("@COperID",(object)model.COperID),
					new SqlParameter("@CDateTime",(object)model.CDateTime),
					new SqlParameter("@LMOperID",(object)model.LMOperID),
					new SqlParameter("@LMDateTime",(object)model.LMDateTime)
            };

            int result = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            // True only when at least one row is reported as written; a count of zero becomes
            // false rather than an exception.
            return result > 0;
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Update(MELTERIA.Entity.Pub_ExamineCtrl model)
        {
            // Changes every column except ControllerNo, which selects the row, and
            // COperID/CDateTime, so the original creator and creation time survive an edit.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pub_ExamineCtrl set ");
            strSql.Append("PControllerNo=@PControllerNo,");
            strSql.Append("FullName=@FullName,");
            strSql.Append("Address=@Address,");
            strSql.Append("PortNo=@PortNo,");
            strSql.Append("LoginUserNo=@LoginUserNo,");
            strSql.Append("LoginPassword=@LoginPassword,");
            strSql.Append("Vendor=@Vendor,");
            strSql.Append("SerialNo=@SerialNo,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("LMOperID=@LMOperID,");
            strSql.Append("LMDateTime=@LMDateTime");
            // A ControllerNo that matches no row updates nothing, and the method then returns
            // false.
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters = {
                    new SqlParameter("@ControllerNo",(object)model.ControllerNo),
					new SqlParameter("@PControllerNo",(object)model.PControllerNo),
					new SqlParameter("@FullName",(object)model.FullName),
					new SqlParameter("@Address",(object)model.Address),
					new SqlParameter("@PortNo",(object)model.PortNo),
					new SqlParameter("@LoginUserNo",(object)model.LoginUserNo),
					new SqlParameter("@LoginPassword",(object)model.LoginPassword),
					new SqlParameter("@Vendor",(object)model.Vendor),
					new SqlParameter("@SerialNo",(object)model.SerialNo),
					new SqlParameter("@Remark",(object)model.Remark),
					new SqlParameter("@LMOperID",(object)model.LMOperID),
					new SqlParameter("@LMDateTime",(object)model.LMDateTime)
            };

            int result = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            return result > 0;
        }
        /// <summary>
        /// 是否存在相同网络地址的设备 
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns>控制器网络地址被占用返回TRUE</returns>
        public bool IsExistsIP(string ipAddress, string controllerNo = null)
        {
            // Counts the rows that already use the given Address; any count above zero means the
            // address is taken.
            int rec = 0;
            List<SqlParameter> listParas = new List<SqlParameter>();
            listParas.Add(new SqlParameter("Address", ipAddress));
            string strSql;
            // Without a controllerNo the check covers every row, which suits a new record that has
            // no row yet.
            if (string.IsNullOrEmpty(controllerNo))
            {
                strSql = "select count(0) from Pub_ExamineCtrl where Address=@Address";
                rec = Convert.ToInt32(DbHelperMSSQL.GetSingle(strSql, listParas.ToArray()));
            }
            else
            {
                // With a controllerNo the record's own row is excluded, so re-saving a controller
                // with its unchanged address yields a count of 0 and returns false instead of
                // flagging itself.
                strSql = "select count(0) from Pub_ExamineCtrl where Address=@Address and ControllerNo !=@ControllerNo";
                listParas.Add(new SqlParameter("ControllerNo", controllerNo));
                rec = Convert.ToInt32(DbHelperMSSQL.GetSingle(strSql, listParas.ToArray()));
            }
            return rec > 0;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        public bool Delete(string controllerNo)
        {
            // Removes the single row whose ControllerNo matches and returns false when no such row
            // exists.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Pub_ExamineCtrl ");
            strSql.Append(" where ControllerNo=@ControllerNo ");
            // The parameter is declared as VarChar of length 20, which matches how ControllerNo is
            // bound in the other lookups.
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)};
            parameters[0].Value = controllerNo;

            int result = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            return result > 0;
        }
        /// <summary>
        /// 得到一个实例对象
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        public MELTERIA.Entity.Pub_ExamineCtrl GetModel(string controllerNo)
        {
            StringBuilder strSql = new StringBuilder();
            // "top 1" with no ordering returns at most one row; ControllerNo is the update and
            // delete key, so one row is expected anyway.
            strSql.Append("select top 1 * from Pub_ExamineCtrl ");
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)};
            parameters[0].Value = controllerNo;

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            // An empty result returns null, so callers must check for null before using the model.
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
        /// 根据父编号得到一个实例对象
        /// </summary>
        /// <param name="pControllerNo"></param>
        /// <returns></returns>
        public MELTERIA.Entity.Pub_ExamineCtrl GetModelByPControllerNo(string pControllerNo)
        {
            // Several controllers can share one parent, but only the first row the server returns
            // is mapped, and with no order by clause which one that is can vary.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 * from Pub_ExamineCtrl");
            strSql.Append(" where PControllerNo=@PControllerNo");
            SqlParameter[] parameters = {
					new SqlParameter("@PControllerNo", SqlDbType.VarChar,20)};
            parameters[0].Value = pControllerNo;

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
        /// 根据序列号 得到一个实例对象
        /// </summary>
        /// <param name="serialNo"></param>
        /// <returns></returns>
        public MELTERIA.Entity.Pub_ExamineCtrl GetModelBySerialNo(string serialNo)
        {
            // SerialNo is bound as VarChar of length 20, the same as the key columns; the lookup
            // otherwise works like GetModel.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 * from Pub_ExamineCtrl");
            strSql.Append(" where SerialNo=@SerialNo");
            SqlParameter[] parameters = {
					new SqlParameter("@SerialNo", SqlDbType.VarChar,20)};
            parameters[0].Value = serialNo;
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            // Returns null when no controller carries that serial number.
            return ds.Tables[0].Rows.Count > 0 ? ConvertRowToEntity(ds.Tables[0].Rows[0]) : null;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="pageVM"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public List<MELTERIA.Entity.Pub_ExamineCtrl> GetListByPage(Pub_PageVM pageVM, ref int recordCount)
        {
            // A blank filter is replaced with " where 1=1 " so the procedure always receives a
            // condition clause. The replacement is written back into pageVM, so the caller's
            // object changes too.
            if (string.IsNullOrWhiteSpace(pageVM.Where))
            {
                pageVM.Where = " where 1=1 ";
            }
            // These seven parameters fix the contract with the Pageation procedure: page size and
            // index, a raw WHERE clause, table, column list, ORDER BY text and the key column.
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
            // Table, column list and key column are fixed here; only the filter, order and paging
            // values come from the caller.
            parameters[3].Value = "Pub_ExamineCtrl";
            parameters[4].Value = "*";
            parameters[5].Value = pageVM.OrderByString;
            parameters[6].Value = "ControllerNo";

            // The first result table holds the page rows and the second holds the total count,
            // which the code below reads from its first cell.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            List<MELTERIA.Entity.Pub_ExamineCtrl> list = new List<MELTERIA.Entity.Pub_ExamineCtrl>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
                // recordCount is only assigned when a DataSet came back; otherwise the caller's
                // value stays as it was passed in.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        /// <summary>
        /// 按照条件查询数据（条件可以为NULL）
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<MELTERIA.Entity.Pub_ExamineCtrl> GetList(MELTERIA.Entity.Pub_ExamineCtrl condition)
        {
            string strSql = @"select * FROM Pub_ExamineCtrl";
            List<SqlParameter> listParams = new List<SqlParameter>();
            // "where 1=1" lets optional filters be appended with "and" without tracking whether a
            // WHERE clause already exists.
            strSql += " where 1=1 ";
            // A null condition or a blank Vendor skips the filter and returns every controller.
            if (condition != null && !string.IsNullOrWhiteSpace(condition.Vendor))
            {
                strSql += @" and Vendor=@Vendor ";
                listParams.Add(new SqlParameter("@Vendor", condition.Vendor));
            }
            // Results always come back sorted by ControllerNo.
            strSql += " order by ControllerNO ";
            DataSet ds = DbHelperMSSQL.Query(strSql, listParams.ToArray());
            List<MELTERIA.Entity.Pub_ExamineCtrl> list = new List<MELTERIA.Entity.Pub_ExamineCtrl>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
            }
            return list;
        }

        /// <summary>
        /// 高级搜索
        /// </summary>
        /// <param name="keyWord"></param>
        /// <returns></returns>
        public List<MELTERIA.Entity.Pub_ExamineCtrl> Search(string keyWord)
        {
            string strSql = @"select * FROM Pub_ExamineCtrl";
            List<SqlParameter> listParams = new List<SqlParameter>();
            strSql += " where 1=1 ";
            // A blank keyword skips the filter, so Search("") returns the whole table just as
            // GetList(null) does.
            if (!string.IsNullOrWhiteSpace(keyWord))
            {
                // One parameter serves all four LIKE tests, so a row matches when any of
                // ControllerNo, SerialNo, Address or FullName contains the keyword.
                strSql += @" and (ControllerNO like @keyWord or SerialNo like @keyWord or Address like @keyWord or FullName like @keyWord ) ";
                // The keyword is wrapped as %keyword%, so "A1" matches "XA12". Any % or _ inside
                // the keyword also acts as a LIKE wildcard.
                listParams.Add(new SqlParameter("@keyWord", string.Format("%{0}%", keyWord)));
            }
            strSql += " order by ControllerNO ";
            DataSet ds = DbHelperMSSQL.Query(strSql, listParams.ToArray());
            List<MELTERIA.Entity.Pub_ExamineCtrl> list = new List<MELTERIA.Entity.Pub_ExamineCtrl>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
            }
            return list;
        }

        /// <summary>
        /// 获得最大编码
        /// </summary>
        /// <returns></returns>
        public string GetMaxControllerNo()
        {
            // The maximum is taken over ControllerNo as text, so values compare character by
            // character; for example, "9" ranks above "10".
            string strSql = @"select max(ControllerNo) FROM Pub_ExamineCtrl";
            object value = DbHelperMSSQL.GetSingle(strSql);
            // A null result becomes an empty string, so callers always receive a string.
            if (value == null)
            {
                return string.Empty;
            }
            else
            {
                return value.ToString();
            }
        }

        private List<MELTERIA.Entity.Pub_ExamineCtrl> ConvertDtToList(DataTable dt)
        {
            // Every row is mapped through ConvertRowToEntity in table order, and an empty table
            // yields an empty list.
            var dataList = dt.AsEnumerable().ToList();
            List<MELTERIA.Entity.Pub_ExamineCtrl> list = new List<MELTERIA.Entity.Pub_ExamineCtrl>();
            foreach (var row in dataList)
            {
                var entity = ConvertRowToEntity(row);
                list.Add(entity);
            }
            return list;
        }

        MELTERIA.Entity.Pub_ExamineCtrl ConvertRowToEntity(DataRow row)
        {
            // Field<string> and Field<DateTime?> return null for database NULLs, so the text and
            // date columns need no explicit check.
            MELTERIA.Entity.Pub_ExamineCtrl model = new MELTERIA.Entity.Pub_ExamineCtrl();
            model.ControllerNo = row.Field<string>("ControllerNo");
            model.PControllerNo = row.Field<string>("PControllerNo");
            model.FullName = row.Field<string>("FullName");
            model.Address = row.Field<string>("Address");
            // The integer columns are checked against DBNull first because
            // Convert.ToInt32(DBNull.Value) throws; a NULL leaves the property at the entity's
            // default.
            if (row["PortNo"] != DBNull.Value)
            {
                model.PortNo = Convert.ToInt32(row["PortNo"]);
            }
            model.LoginUserNo = row.Field<string>("LoginUserNo");
            model.LoginPassword = row.Field<string>("LoginPassword");
            model.Vendor = row.Field<string>("Vendor");
            model.SerialNo = row.Field<string>("SerialNo");
            model.Remark = row.Field<string>("Remark");
            if (row["COperID"] != DBNull.Value)
            {
                model.COperID = Convert.ToInt32(row["COperID"]);
            }
            model.CDateTime = row.Field<DateTime?>("CDateTime");
            if (row["LMOperID"] != DBNull.Value)
            {
                model.LMOperID = Convert.ToInt32(row["LMOperID"]);
            }
            model.LMDateTime = row.Field<DateTime?>("LMDateTime");
            return model;
        }
        #endregion
    }
}
