/*
 * Maps operator records between the Pub_Operator entity and SQL Server through the static
 * DbHelperMSSQL helper. Writes, deletes, single-row reads, the full list and the history purge all
 * go through named stored procedures, while the duplicate check builds its own count query. Each
 * method builds a fresh SqlParameter array whose names and types must match the procedure's
 * declared parameters. Returned rows are handed whole to the entity constructors. The two paged
 * list methods share the Pageation procedure and differ only in table name and row mapping; each
 * returns one page and fills the caller's total count.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Role.Entity;

namespace TordeNia.CardSystem.Role.DAL
{
	/// <summary>
	/// 表Pub_Operator的数据访问层
	/// </summary>
	public class Pub_Operator:IPub_Operator
	{
        /// <summary>
        /// 检查添加的Pub_Operator实体是否已经存在
        /// </summary>
        public bool Exists(string UserNo, string OperNo, string OperName,int OperID=0)
        {
            // Counts rows whose OperNo or OperName matches the given value, so a clash on either
            // field alone is enough to report a duplicate. The finished count query goes to
            // DbHelperMSSQL.Exists for the yes/no answer.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_Operator");
            strSql.Append(" where ");
            strSql.Append("  ( OperNo = @OperNo   or  OperName = @OperName ) ");

            // A positive OperID leaves that row out of the check, so re-saving operator 5 with its
            // own OperNo and OperName does not clash with itself. The default 0 checks against
            // every row, as needed when adding. OperID is an int, so only digits are concatenated
            // into the SQL text.
            if (OperID > 0)
            {
                strSql.Append(" and OperID<>" + OperID.ToString());
            }
            // Only @OperNo and @OperName appear in the query text; @UserNo is bound as well but
            // does not narrow the match.
            SqlParameter[] parameters = {
					new SqlParameter("@UserNo", SqlDbType.VarChar,10),
					new SqlParameter("@OperNo", SqlDbType.VarChar,10),
					new SqlParameter("@OperName", SqlDbType.VarChar,30)};
            parameters[0].Value = UserNo;
            parameters[1].Value = OperNo;
            parameters[2].Value = OperName;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);

        }

        #region  BasicMethod

        /// <summary>
        /// 按存储过程 清除指定时间前的历史数据
        /// </summary>
        public bool ClearData(DateTime dt)
        {
            // The result is decided by the helper's out value: above zero gives true, and zero or
            // less gives false.
            int result = 0;
            SqlParameter[] Parameters = new SqlParameter[1];
            // Rows older than this cutoff are the ones the method's summary describes as cleared
            // by Pub_Clear_History.
            Parameters[0] = new SqlParameter("@dt", SqlDbType.DateTime);
            Parameters[0].Value = dt;
            DbHelperMSSQL.RunProcedure("Pub_Clear_History",
                                                                       Parameters, out result);
            if (result > 0)
                return true;
            return false;
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public  int Add(Entity.Pub_Operator model)
		{
            int result = 0;
            // The value block below depends on this index layout. Slot 11 is the output @OperID,
            // so it receives no input value and is read back after the call.
            SqlParameter[] Parameters = new SqlParameter[31];
				Parameters[0] = new SqlParameter("@UserNo", SqlDbType.VarChar,10);
				Parameters[1] = new SqlParameter("@LoginMode", SqlDbType.SmallInt,2);
				Parameters[2] = new SqlParameter("@Remark", SqlDbType.VarChar,50);
				Parameters[3] = new SqlParameter("@COperID", SqlDbType.SmallInt,2);
				Parameters[4] = new SqlParameter("@CDateTime", SqlDbType.DateTime);
				Parameters[5] = new SqlParameter("@LMOperID", SqlDbType.SmallInt,2);
				Parameters[6] = new SqlParameter("@LMDateTime", SqlDbType.DateTime);
				Parameters[7] = new SqlParameter("@CardID", SqlDbType.VarChar,20);
				Parameters[8] = new SqlParameter("@LoginCount", SqlDbType.Int,4);
				Parameters[9] = new SqlParameter("@LastLoginTime", SqlDbType.DateTime);
				Parameters[10] = new SqlParameter("@LastLoginIP", SqlDbType.Char, 20);
                Parameters[11] = new SqlParameter("@OperID", SqlDbType.Int, 4);
                // Output direction is what lets Pub_Operator_ADD hand the new row's OperID back to
                // the caller.
                Parameters[11].Direction = ParameterDirection.Output;
                Parameters[12] = new SqlParameter("@OperNo", SqlDbType.VarChar,10);
				Parameters[13] = new SqlParameter("@OperName", SqlDbType.VarChar,30);
				// The password goes to the procedure as NVarChar up to 64 characters, exactly as
				// held in model.Psw.
				Parameters[14] = new SqlParameter("@Psw", SqlDbType.NVarChar,64);
				Parameters[15] = new SqlParameter("@Status", SqlDbType.TinyInt,1);
				Parameters[16] = new SqlParameter("@LoginRoleID", SqlDbType.TinyInt,1);
				Parameters[17] = new SqlParameter("@OperDateTime", SqlDbType.DateTime);
				Parameters[18] = new SqlParameter("@LangID", SqlDbType.TinyInt,1);
				Parameters[19] = new SqlParameter("@CheckSelfCharge", SqlDbType.TinyInt,1);
				Parameters[20] = new SqlParameter("@OperMaxOpenCard", SqlDbType.Int,4);
				Parameters[21] = new SqlParameter("@OnlySelfOperateCard", SqlDbType.TinyInt,1);
				Parameters[22] = new SqlParameter("@AQReportScope", SqlDbType.TinyInt,4);
				Parameters[23] = new SqlParameter("@AQReportDeptID", SqlDbType.Int,4);
				Parameters[24] = new SqlParameter("@AcceptEmail", SqlDbType.Bit);
				Parameters[25] = new SqlParameter("@EmailAddress", SqlDbType.VarChar,100);
				Parameters[26] = new SqlParameter("@CannotQueryRedList", SqlDbType.Int,4);
				Parameters[27] = new SqlParameter("@QueryAuthority", SqlDbType.VarChar,2);
				Parameters[28] = new SqlParameter("@CompanyIDStr", SqlDbType.VarChar,250);
				Parameters[29] = new SqlParameter("@SignKey", SqlDbType.VarChar, 256);
                Parameters[30] = new SqlParameter("@NotAllowViewVip", SqlDbType.TinyInt, 1);
			
			// Values are assigned by slot number, so any parameter added or reordered above must
			// be matched here; index 11 is skipped on purpose.
			Parameters[0].Value = model.UserNo;
			Parameters[1].Value = model.LoginMode;
			Parameters[2].Value = model.Remark;
			Parameters[3].Value = model.COperID;
			Parameters[4].Value = model.CDateTime;
			Parameters[5].Value = model.LMOperID;
			Parameters[6].Value = model.LMDateTime;
			Parameters[7].Value = model.CardID;
			Parameters[8].Value = model.LoginCount;
			Parameters[9].Value = model.LastLoginTime;
			Parameters[10].Value = model.LastLoginIP;
			Parameters[12].Value = model.OperNo;
			Parameters[13].Value = model.OperName;
			Parameters[14].Value = model.Psw;
			Parameters[15].Value = model.Status;
			Parameters[16].Value = model.LoginRoleID;
			Parameters[17].Value = model.OperDateTime;
			Parameters[18].Value = model.LangID;
			Parameters[19].Value = model.CheckSelfCharge;
			Parameters[20].Value = model.OperMaxOpenCard;
			Parameters[21].Value = model.OnlySelfOperateCard;
			Parameters[22].Value = model.AQReportScope;
			Parameters[23].Value = model.AQReportDeptID;
			Parameters[24].Value = model.AcceptEmail;
			Parameters[25].Value = model.EmailAddress;
			Parameters[26].Value = model.CannotQueryRedList;
			Parameters[27].Value = model.QueryAuthority;
			Parameters[28].Value = model.CompanyIDStr;
			Parameters[29].Value = model.SignKey;
            Parameters[30].Value = model.NotAllowViewVip;
			
            // The helper's out result is not used here; the outcome is read from the output
            // parameter instead.
            DbHelperMSSQL.RunProcedure("Pub_Operator_ADD", Parameters, out result);
            // Returns the OperID written by the procedure. The unboxing cast needs the procedure
            // to have set it to an int value.
            return (int)Parameters[11].Value;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Pub_Operator model)
		{
            int result = 0;
                        // This uses the same 31-slot layout as Add, but @OperID keeps the default
                        // input direction. Here it names the row to change rather than receiving a
                        // new ID.
                        SqlParameter[] Parameters = new SqlParameter[31];
                          Parameters[0] = new SqlParameter("@UserNo", SqlDbType.VarChar,10);
				Parameters[1] = new SqlParameter("@LoginMode", SqlDbType.SmallInt,2);
				Parameters[2] = new SqlParameter("@Remark", SqlDbType.VarChar,50);
				Parameters[3] = new SqlParameter("@COperID", SqlDbType.SmallInt,2);
				Parameters[4] = new SqlParameter("@CDateTime", SqlDbType.DateTime);
				Parameters[5] = new SqlParameter("@LMOperID", SqlDbType.SmallInt,2);
				Parameters[6] = new SqlParameter("@LMDateTime", SqlDbType.DateTime);
				Parameters[7] = new SqlParameter("@CardID", SqlDbType.VarChar,20);
				Parameters[8] = new SqlParameter("@LoginCount", SqlDbType.Int,4);
				Parameters[9] = new SqlParameter("@LastLoginTime", SqlDbType.DateTime);
				Parameters[10] = new SqlParameter("@LastLoginIP", SqlDbType.Char, 20);
                Parameters[11] = new SqlParameter("@OperID", SqlDbType.Int, 4);
				Parameters[12] = new SqlParameter("@OperNo", SqlDbType.VarChar,10);
				Parameters[13] = new SqlParameter("@OperName", SqlDbType.VarChar,30);
				Parameters[14] = new SqlParameter("@Psw", SqlDbType.NVarChar,64);
				Parameters[15] = new SqlParameter("@Status", SqlDbType.TinyInt,1);
				Parameters[16] = new SqlParameter("@LoginRoleID", SqlDbType.TinyInt,1);
				Parameters[17] = new SqlParameter("@OperDateTime", SqlDbType.DateTime);
				Parameters[18] = new SqlParameter("@LangID", SqlDbType.TinyInt,1);
				Parameters[19] = new SqlParameter("@CheckSelfCharge", SqlDbType.TinyInt,1);
				Parameters[20] = new SqlParameter("@OperMaxOpenCard", SqlDbType.Int,4);
				Parameters[21] = new SqlParameter("@OnlySelfOperateCard", SqlDbType.TinyInt,1);
				Parameters[22] = new SqlParameter("@AQReportScope", SqlDbType.TinyInt,4);
				Parameters[23] = new SqlParameter("@AQReportDeptID", SqlDbType.Int,4);
				Parameters[24] = new SqlParameter("@AcceptEmail", SqlDbType.Bit);
				Parameters[25] = new SqlParameter("@EmailAddress", SqlDbType.VarChar,100);
				Parameters[26] = new SqlParameter("@CannotQueryRedList", SqlDbType.Int,4);
				Parameters[27] = new SqlParameter("@QueryAuthority", SqlDbType.VarChar,2);
				Parameters[28] = new SqlParameter("@CompanyIDStr", SqlDbType.VarChar,250);
				Parameters[29] = new SqlParameter("@SignKey", SqlDbType.VarChar, 256);
                Parameters[30] = new SqlParameter("@NotAllowViewVip", SqlDbType.TinyInt, 1);

			
			Parameters[0].Value = model.UserNo;
			Parameters[1].Value = model.LoginMode;
			Parameters[2].Value = model.Remark;
			Parameters[3].Value = model.COperID;
			Parameters[4].Value = model.CDateTime;
			Parameters[5].Value = model.LMOperID;
			Parameters[6].Value = model.LMDateTime;
			Parameters[7].Value = model.CardID;
			Parameters[8].Value = model.LoginCount;
			Parameters[9].Value = model.LastLoginTime;
			Parameters[10].Value = model.LastLoginIP;
			// Unlike Add, slot 11 is filled from the model, because this OperID selects the
			// existing record passed to Pub_Operator_Update.
			Parameters[11].Value = model.OperID;
			Parameters[12].Value = model.OperNo;
			Parameters[13].Value = model.OperName;
			Parameters[14].Value = model.Psw;
			Parameters[15].Value = model.Status;
			Parameters[16].Value = model.LoginRoleID;
			Parameters[17].Value = model.OperDateTime;
			Parameters[18].Value = model.LangID;
			Parameters[19].Value = model.CheckSelfCharge;
			Parameters[20].Value = model.OperMaxOpenCard;
			Parameters[21].Value = model.OnlySelfOperateCard;
			Parameters[22].Value = model.AQReportScope;
			Parameters[23].Value = model.AQReportDeptID;
			Parameters[24].Value = model.AcceptEmail;
			Parameters[25].Value = model.EmailAddress;
			Parameters[26].Value = model.CannotQueryRedList;
			Parameters[27].Value = model.QueryAuthority;
			Parameters[28].Value = model.CompanyIDStr;
			Parameters[29].Value = model.SignKey;
            Parameters[30].Value = model.NotAllowViewVip;
			DbHelperMSSQL.RunProcedure("Pub_Operator_Update", Parameters, out result);
            // Returns true only when the helper's out value from Pub_Operator_Update is above
            // zero.
            if (result > 0)
                return true;
            return false;
                     

		}

        /// <summary>
        /// 更新用户登录信息
        /// </summary>
        public bool Update(int OperID, DateTime LastLoginTime, string LastLoginIP)
        {
            // This overload passes only the last login time and IP, plus the OperID, to
            // Pub_Operator_UpdateLogin. A sign-in does not need to load and resend the whole
            // entity.
            int result = 0;
            SqlParameter[] Parameters = new SqlParameter[3];
            Parameters[0] = new SqlParameter("@LastLoginTime", SqlDbType.DateTime);
            // The IP is a fixed-length Char(20), so shorter addresses are space-padded when stored
            // in a char column.
            Parameters[1] = new SqlParameter("@LastLoginIP", SqlDbType.Char, 20);
            Parameters[2] = new SqlParameter("@OperID", SqlDbType.Int, 4);

            
            Parameters[0].Value = LastLoginTime;
            Parameters[1].Value = LastLoginIP;
            Parameters[2].Value = OperID;
            
            DbHelperMSSQL.RunProcedure("Pub_Operator_UpdateLogin", Parameters, out result);
            // Returns true only when the helper's out value is above zero.
            if (result > 0)
                return true;
            return false;
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int OperID)
		{
		    int result = 0;
            SqlParameter[] Parameters = new SqlParameter[1];
            Parameters[0] = new SqlParameter("@OperID", SqlDbType.Int, 4);

            Parameters[0].Value = OperID;
            // The OperID goes to Pub_Operator_Delete. The method returns false whenever the
            // helper's out value is zero or less.
            DbHelperMSSQL.RunProcedure("Pub_Operator_Delete", Parameters, out result);
            if (result > 0)
                return true;
            return false;
		}
		


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Entity.Pub_Operator GetModel(int OperID)
		{
            SqlParameter[] Parameters = new SqlParameter[1];
            Parameters[0] = new SqlParameter("@OperID", SqlDbType.Int, 4);

            Parameters[0].Value = OperID;
            // Only the first returned row is mapped. The using block disposes the reader both on
            // the early return and on the fall-through path, and null means no row came back.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_Operator_GetModel", Parameters))
            {
                if (dr.Read())
                {
					return new Entity.Pub_Operator(dr);
				}
			} 
			return null;
		}

        /// <summary>
        /// 根据登录用户获得一个登录实体
        /// </summary>
        public Entity.Pub_Operator GetModelByName(string OperName)
        {
            SqlParameter[] Parameters = new SqlParameter[1];
            Parameters[0] = new SqlParameter("@OperName", SqlDbType.VarChar, 30);

            Parameters[0].Value = OperName;
            // This looks up the operator by OperName instead of ID. It returns null when no row is
            // returned, and takes only the first row if several come back.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_Operator_GetModelByOperName", Parameters))
            {
                if (dr.Read())
                {
                    return new Entity.Pub_Operator(dr);
                }
            }
            return null;
        }

		/// <summary>
		/// 获得数据列表 
		/// </summary>
		public IList<Entity.Pub_Operator> GetList()
		{
            // Pub_Operator_GetList takes no parameters, so an empty array is passed. Each row read
            // becomes one entity, kept in reader order.
            SqlParameter[] Parameters = new SqlParameter[0];
            IList<Entity.Pub_Operator> list = new List<Entity.Pub_Operator>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_Operator_GetList", Parameters))
            {
                while (dr.Read())
                {
					list.Add(new Entity.Pub_Operator(dr));
				}
			} 
			return list;
		}
		
		/// <summary>
		/// 获得分页数据列表
		/// </summary>
		public IList<Entity.Pub_Operator> GetList(int PageSize,int PageIndex, string Where,string OrderBy, ref int RecordCount)
		{

            // A blank filter becomes " where 2>1 ", which is always true, so the procedure always
            // receives a clause. A caller's own filter must therefore include its own "where"
            // keyword.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            // Pageation receives the table, select list, ordering and key column as strings. Only
            // the first two and the ordering vary per call; the rest are fixed for this table.
            SqlParameter[] Parameters ={
                new SqlParameter("@PageSize",SqlDbType.Int,4),
                new SqlParameter("@PageIndex",SqlDbType.Int,4),
                new SqlParameter("@Condition",SqlDbType.VarChar,8000),
                new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                new SqlParameter("@TableID",SqlDbType.VarChar,8000)};
            Parameters[0].Value = PageSize;
            Parameters[1].Value = PageIndex;
            Parameters[2].Value = Where;
            Parameters[3].Value = "Pub_Operator"; 
            Parameters[4].Value = "*";
            Parameters[5].Value = OrderBy;
            // OperNo is passed as @TableID, the key column Pageation is given for the operator
            // table.
            Parameters[6].Value = "OperNo";
            // The DataSet is read with the page rows in Tables[0] and the total matching count in
            // the first cell of Tables[1].
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", Parameters, "ds");
            IList<Entity.Pub_Operator> list = new List<Entity.Pub_Operator>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int n = 0; n < ds.Tables[0].Rows.Count; n++)
                        list.Add(new Entity.Pub_Operator(ds.Tables[0].Rows[n]));
                }
                // RecordCount is set only when a DataSet comes back. With a null DataSet the
                // caller's value stays as it was and an empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
		}


        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public IList<VW_Operator> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {

            // This follows the same paging path as GetList but over VW_Operator. The whole first
            // table is converted by VW_Operator.GetList instead of row by row.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] Parameters ={
                new SqlParameter("@PageSize",SqlDbType.Int,4),
                new SqlParameter("@PageIndex",SqlDbType.Int,4),
                new SqlParameter("@Condition",SqlDbType.VarChar,8000),
                new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                new SqlParameter("@TableID",SqlDbType.VarChar,8000)};
            Parameters[0].Value = PageSize;
            Parameters[1].Value = PageIndex;
            Parameters[2].Value = Where;
            Parameters[3].Value = "VW_Operator";
            Parameters[4].Value = "*";
            Parameters[5].Value = OrderBy;
            // OperNo is again the key column, so the view must expose an OperNo column.
            Parameters[6].Value = "OperNo";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", Parameters, "ds");
            IList<VW_Operator> list = new List<VW_Operator>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = VW_Operator.GetList(ds.Tables[0]);
                }
                // The total count comes from Tables[1] just as in GetList, and is left untouched
                // when no DataSet is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        #endregion  BasicMethod
    }
}
