/*
 * Reads and writes rows of the Gat2_MainCtrl table through DbHelperMSSQL, following the same
 * per-method pattern as the grant table. Rows are keyed by AutoID, and MainCtrlNo is the value
 * checked for duplicates. Beyond the common columns, each row carries a DeviceID and an Address,
 * both sent to the database as SmallInt. The methods share no state. Exists(autoID, mainCtrlNo)
 * lets a caller check a controller number against every other row before Add or Update writes it.
 * Unlike the grant table, there is no paged list here; only the filtered and top-N queries are
 * provided.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using TordeNia.CardSystem.Function;
using NORLALIX.Entity;

namespace NORLALIX.DAL
{
	/// <summary>
	/// 数据访问类:Gat2_MainCtrl
	/// </summary>
	public class Gat2_MainCtrl:NORLALIX.Interface.IGat2_MainCtrl
    {


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string mainCtrlNo)
        {
            // Compares the number against every row, with no exclusion, which fits a check before
            // adding a new controller.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Gat2_MainCtrl");
            strSql.Append(" where MainCtrlNo=@MainCtrlNo");
            SqlParameter[] parameters = {
					new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = mainCtrlNo;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int autoID, string mainCtrlNo)
        {
            // When autoID is above zero, that row is left out of the count. For autoID 3 and
            // number "MC01", row 3 keeping "MC01" is not counted, but another row holding "MC01"
            // is. With autoID 0, the check behaves like the single-argument overload.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Gat2_MainCtrl");
            strSql.Append(" where MainCtrlNo=@MainCtrlNo");
            if (autoID > 0)
            {
                strSql.Append(" and AutoID<>" + autoID);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = mainCtrlNo;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(NORLALIX.Entity.Gat2_MainCtrl model)
        {
            // The insert and "select @@IDENTITY" run in one batch, so the identity of the new row
            // comes back from GetSingle. AutoID is not supplied.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Gat2_MainCtrl(");
            strSql.Append("MainCtrlNo,DeviceID,Address,Remark,COperID,CDateTime,LMOperID,LMDateTime");
            strSql.Append(") values (");
            strSql.Append("@MainCtrlNo,@DeviceID,@Address,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime");
            strSql.Append(") ");
            strSql.Append(";select @@IDENTITY");
            // DeviceID, Address and both operator ids are bound as SmallInt, so their values must
            // fit the range -32768 to 32767.
            SqlParameter[] parameters = {
					new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.MainCtrlNo;
            parameters[1].Value = model.DeviceID;
            parameters[2].Value = model.Address;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;

            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar is reported as 0. Otherwise, a value such as 15 is converted to int
            // 15.
            if (newId == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(newId);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(NORLALIX.Entity.Gat2_MainCtrl model)
        {
            // All columns except AutoID are rewritten, including MainCtrlNo and the creation
            // fields. The model must therefore hold the complete current row, or the fields it
            // leaves at their defaults overwrite the stored values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Gat2_MainCtrl set ");
            strSql.Append(" DeviceID = @DeviceID , ");
            strSql.Append(" Address = @Address , ");
            strSql.Append(" Remark = @Remark , ");
            strSql.Append(" COperID = @COperID , ");
            strSql.Append(" CDateTime = @CDateTime , ");
            strSql.Append(" LMOperID = @LMOperID , ");
            strSql.Append(" LMDateTime = @LMDateTime, ");
            strSql.Append(" MainCtrlNo = @MainCtrlNo  ");
            strSql.Append(" where AutoID = @AutoID ");
            // The array order differs from the SET clause, but SqlClient binds parameters by name,
            // so the position of each entry has no effect.
            SqlParameter[] parameters = {
					new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2)};
            parameters[0].Value = model.MainCtrlNo;
            parameters[1].Value = model.DeviceID;
            parameters[2].Value = model.Address;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;
            parameters[8].Value = model.AutoID;

            // A count of zero means no row carried this AutoID, and the method returns false.
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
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
        public bool Delete(int autoID)
        {
            // Deletes by primary key and reports whether the database counted any affected row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Gat2_MainCtrl ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public NORLALIX.Entity.Gat2_MainCtrl GetModel(int autoID)
        {

            // Columns are read back by name, so their order in the select list, with AutoID last,
            // does not matter to the mapping below.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select MainCtrlNo, DeviceID, Address, Remark, COperID, CDateTime, LMOperID, LMDateTime, AutoID  ");
            strSql.Append("  from Gat2_MainCtrl ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;

            NORLALIX.Entity.Gat2_MainCtrl model = new NORLALIX.Entity.Gat2_MainCtrl();
            // The entity is created before the query but returned only when a row was found. The
            // first row of the first table is used.
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // MainCtrlNo and Remark are copied as text, and NULL becomes "".
                model.MainCtrlNo = ds.Tables[0].Rows[0]["MainCtrlNo"].ToString();
                // For numeric and date columns, DBNull gives "" through ToString, and the property
                // then keeps its default. A stored DeviceID of 5 parses to 5.
                if (ds.Tables[0].Rows[0]["DeviceID"].ToString() != "")
                {
                    model.DeviceID = int.Parse(ds.Tables[0].Rows[0]["DeviceID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Address"].ToString() != "")
                {
                    model.Address = int.Parse(ds.Tables[0].Rows[0]["Address"].ToString());
                }
                model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                if (ds.Tables[0].Rows[0]["COperID"].ToString() != "")
                {
                    model.COperID = int.Parse(ds.Tables[0].Rows[0]["COperID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CDateTime"].ToString() != "")
                {
                    // The date is parsed back from its ToString text, so the result depends on the
                    // current culture being the same for both steps.
                    model.CDateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CDateTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LMOperID"].ToString() != "")
                {
                    model.LMOperID = int.Parse(ds.Tables[0].Rows[0]["LMOperID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LMDateTime"].ToString() != "")
                {
                    model.LMDateTime = DateTime.Parse(ds.Tables[0].Rows[0]["LMDateTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["AutoID"].ToString() != "")
                {
                    model.AutoID = int.Parse(ds.Tables[0].Rows[0]["AutoID"].ToString());
                }
                return model;
            }
            else
            {
                // When no row has this AutoID, the method returns null.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // strWhere is placed verbatim after "where". An empty or whitespace value returns the
            // whole table, and a null value throws at Trim.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM Gat2_MainCtrl ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMSSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int top, string strWhere, string orderFields)
        {
            // A top of zero or less drops the TOP clause. For example, top 10 gives "select  top
            // 10  * FROM Gat2_MainCtrl".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (top > 0)
            {
                strSql.Append(" top " + top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM Gat2_MainCtrl ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The order by clause is always added, so orderFields must hold at least one column.
            strSql.Append(" order by " + orderFields);
            return DbHelperMSSQL.Query(strSql.ToString());
        }
    }
}
