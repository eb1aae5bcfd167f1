/*
 * Reads and writes user group rows for the DAL. Exists runs an inline count query in which the
 * group name is passed as a parameter. Add, Update, Delete, GetModel and the unpaged GetList each
 * call a stored procedure through DbHelperMSSQL. Readers and tables are mapped into entities
 * through the Park_UserGroupM entity's constructor and its static GetList. The paged GetList uses
 * the shared "Pageation" procedure, which returns a page of rows plus a total count.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;
using System.Collections.Generic;
namespace PELVOTO.DAL
{
    public class Park_UserGroupM:IPark_UserGroupM
    {
		
		/// <summary>
		/// Counts rows whose GroupName matches. When AutoID is positive, that GroupID is excluded,
		/// so a group being edited is not matched against itself. For example, Exists("A", 5) is
		/// true only if some group other than 5 is named "A". With the default 0, every group is
		/// checked.
		/// </summary>
		public bool Exists(string GroupName,int AutoID=0)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Park_UserGroupM");
			strSql.Append(" where ");
			strSql.Append("( GroupName = @GroupName )");
			if(AutoID>0)
			{
				// AutoID is an int, so only digits are appended to the SQL text here. The name
				// itself stays a parameter.
				strSql.Append(" and GroupID<>"+AutoID.ToString());
			}
			SqlParameter[] parameters={
					new SqlParameter("@GroupName", SqlDbType.VarChar,20)			};
			parameters[0].Value = GroupName;
			
			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


      
		
		public int  Add(PELVOTO.Entity.Park_UserGroupM model)
		{
			int   _result= 0;
			// The procedure binds values by parameter name, but the assignments below go by array
			// index. If a parameter is added or reordered, the two lists must still match.
			SqlParameter[] parameters={
					new SqlParameter("@GroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@GroupTypeID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupBerth", SqlDbType.TinyInt,1),
					new SqlParameter("@MasterSlave", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
                    new SqlParameter("@TeamChargeByGroup", SqlDbType.SmallInt,2),
                    new SqlParameter("@MaxChargeOfMonth", SqlDbType.Int,4),
                    new SqlParameter("@ReserveCount", SqlDbType.SmallInt,2)};
			// GroupID is output only and gets no value here. The stored procedure fills it in, and
			// that value is the new ID returned below.
			parameters[0].Direction = ParameterDirection.Output;			
			parameters[1].Value = model.LMDateTime;
			parameters[2].Value = model.GroupName;
			parameters[3].Value = model.GroupTypeID;
			parameters[4].Value = model.GroupBerth;
			parameters[5].Value = model.MasterSlave;
			parameters[6].Value = model.Remark;
			parameters[7].Value = model.COperID;
			parameters[8].Value = model.CDateTime;
			parameters[9].Value = model.LMOperID;
			parameters[10].Value = model.TeamChargeByGroup;
			parameters[11].Value = model.MaxChargeOfMonth;
			parameters[12].Value = model.ReserveCount;

			DbHelperMSSQL.RunProcedure("Park_UserGroupM_ADD", parameters, ref _result);
            // The return value comes from the output parameter, not from _result.
            return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_UserGroupM model)
		{
            int _result = 0;
			// This list carries OutnumberChargeCarType and NormalChargeCarType, which Add does not
			// send. From index 10 onward, the indices therefore differ from those in Add.
			SqlParameter[] parameters={
					new SqlParameter("@GroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@GroupTypeID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupBerth", SqlDbType.TinyInt,1),
					new SqlParameter("@MasterSlave", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
                    new SqlParameter("@OutnumberChargeCarType", SqlDbType.SmallInt,2),
					new SqlParameter("@NormalChargeCarType", SqlDbType.SmallInt,2),
					new SqlParameter("@TeamChargeByGroup", SqlDbType.SmallInt,2),
					new SqlParameter("@MaxChargeOfMonth", SqlDbType.Int,4),
			        new SqlParameter("@ReserveCount", SqlDbType.SmallInt,2)};
			parameters[0].Value = model.GroupID;
			parameters[1].Value = model.LMDateTime;
			parameters[2].Value = model.GroupName;
			parameters[3].Value = model.GroupTypeID;
			parameters[4].Value = model.GroupBerth;
			parameters[5].Value = model.MasterSlave;
			parameters[6].Value = model.Remark;
			parameters[7].Value = model.COperID;
			parameters[8].Value = model.CDateTime;
			parameters[9].Value = model.LMOperID;
			parameters[10].Value = model.OutnumberChargeCarType;
			parameters[11].Value = model.NormalChargeCarType;
			parameters[12].Value = model.TeamChargeByGroup;
			parameters[13].Value = model.MaxChargeOfMonth;
            parameters[14].Value = model.ReserveCount;
            

            DbHelperMSSQL.RunProcedure("Park_UserGroupM_Update", parameters, ref _result);
            // Update succeeds only when the count that RunProcedure writes into _result is
            // positive. Zero, for example when no row has that GroupID, yields false.
            if (_result > 0)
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
		public bool Delete(int GroupID)
		{
            int _result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt)	};
			parameters[0].Value = GroupID;

            DbHelperMSSQL.RunProcedure("Park_UserGroupM_Delete", parameters, ref _result);
            // Delete uses the same rule as Update: false whenever the procedure reports no
            // affected rows.
            if (_result > 0)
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
		public PELVOTO.Entity.Park_UserGroupM GetModel(int GroupID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt)			};
			parameters[0].Value = GroupID;


			// The using block disposes the reader even on the early return inside it. Only the
			// first row is mapped, and if no row comes back the method returns null.
			using (var dr = DbHelperMSSQL.RunProcedure("Park_UserGroupM_GetModel", parameters))
			{
			    if (dr.Read())
			    {
			        return new PELVOTO.Entity.Park_UserGroupM(dr);
			    }
			}
			return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_UserGroupM> GetList()
		{
			SqlParameter[] parameters = {};
			IList<PELVOTO.Entity.Park_UserGroupM> _Entitys = new List<PELVOTO.Entity.Park_UserGroupM>();
			// Returns every row, in whatever order the procedure produces. An empty result gives
			// an empty list, never null.
			using (var dr = DbHelperMSSQL.RunProcedure("Park_UserGroupM_GetList", parameters))
			{
				while (dr.Read())
				{
					_Entitys.Add(new PELVOTO.Entity.Park_UserGroupM(dr));
				}
			}
			return _Entitys;
		}

		/// <summary>
		/// 获得数据列表
		///</summary>
		///<param name="PageSize">每页几条</param>
		///<param name="PageIndex">第几页</param>
		///<param name="Where">SQL条件</param>
		///<param name="OrderBy">排序</param>
		public IList<PELVOTO.Entity.Park_UserGroupM> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{			
			if (string.IsNullOrWhiteSpace(Where))
			{
				// An always-true condition stands in so the paging procedure always receives a
				// usable WHERE clause. A caller-supplied Where must include its own "where"
				// keyword, because it is passed on as raw SQL text.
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

			


			parameters[0].Value =PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
            // The table name, the select list and the key column are fixed here. Only the page
            // size, page index, condition and ordering come from the caller.
            parameters[3].Value = "Park_UserGroupM"; 
			parameters[4].Value = @"*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "GroupID";
			// The dataset is read as two tables: table 0 holds the rows of the requested page, and
			// table 1 holds the total matching count in its first cell.
			var ds = DbHelperMSSQL.RunProcedure("Pageation", parameters,"ds");			

			IList<PELVOTO.Entity.Park_UserGroupM> _Entitys = new List<PELVOTO.Entity.Park_UserGroupM>();

			if (ds != null)
			{
				if (ds.Tables[0] != null)
				{
					_Entitys = PELVOTO.Entity.Park_UserGroupM.GetList(ds.Tables[0]);
				}
				// RecordCount keeps the caller's value if the dataset is null.
				RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}

			return _Entitys;
		}

	  
	}
}
