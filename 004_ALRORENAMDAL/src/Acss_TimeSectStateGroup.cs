/*
 * Reads and writes rows of the Acss_TimeSectStateGroup table, each holding a GroupName and a
 * Remark under an AutoID key. Most operations run named stored procedures through DbHelperMSSQL,
 * and paged lists go through the shared Pageation procedure. Exists checks whether a group name is
 * already in use, and it can leave out one row so that an edited group is not counted against
 * itself. The class keeps no state between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
using ALROREN.AM.Entity;
using ALROREN.AM.Interface;
namespace ALROREN.AM.DAL
{
	/// <summary>
	/// 时间段状态通组表
	/// </summary>
	public class Acss_TimeSectStateGroup:IAcss_TimeSectStateGroup
	{
        /// <summary>
        /// Checks whether GroupName is already taken. With an AutoID above 0, the row with that key
        /// is excluded, so saving a group under its own name is not a duplicate; with 0 or less,
        /// every row counts. For example, GroupName "A" with AutoID 7 counts the rows named A whose
        /// AutoID is not 7.
        /// </summary>
        public bool Exists(string GroupName,int AutoID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_TimeSectStateGroup");
            strSql.Append(" where ");
            strSql.Append(" GroupName = @GroupName  ");
            if (AutoID > 0) strSql.Append(" and AutoID <>" + AutoID);
            SqlParameter[] parameters = {					
					new SqlParameter("@GroupName", SqlDbType.VarChar,20)
			};
            parameters[0].Value = GroupName;
            return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(ALROREN.AM.Entity.Acss_TimeSectStateGroup model)
		{
			int rowsAffected=0;
			// @AutoID is an output that receives the generated key. GroupName and Remark are
			// declared as VarChar 20 and 50.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)};
			parameters[0].Direction = ParameterDirection.Output;
			
			parameters[1].Value = model.GroupName;
			parameters[2].Value = model.Remark;

			DbHelperMSSQL.RunProcedure("Acss_TimeSectStateGroup_ADD",parameters,out rowsAffected);	
			// Returns that key, read after the procedure completes.
			return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_TimeSectStateGroup model)
		{
			int rowsAffected=0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)};
			// Here @AutoID is an input that chooses the row to update; the method returns true
			// only when the helper reports at least one affected row.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.GroupName;
			parameters[2].Value = model.Remark;

			DbHelperMSSQL.RunProcedure("Acss_TimeSectStateGroup_Update",parameters,out rowsAffected);
			if(rowsAffected>0)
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
			
			int rowsAffected=0;
			// Group keys are passed as Int, so the SmallInt range used for time-section keys does
			// not apply here.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			DbHelperMSSQL.RunProcedure("Acss_TimeSectStateGroup_Delete",parameters,out rowsAffected);
			if (rowsAffected > 0)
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
		public ALROREN.AM.Entity.Acss_TimeSectStateGroup GetModel(int AutoID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			// Only the first row is mapped; when there is no row the method returns null, and the
			// using block disposes the reader in both cases.
			using(IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_TimeSectStateGroup_GetModel",parameters))
			{
				if(dr.Read())
				{
					
					return  new ALROREN.AM.Entity.Acss_TimeSectStateGroup(dr);
				}
			}
			return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>	
        public IList<ALROREN.AM.Entity.Acss_TimeSectStateGroup> GetList()
		{
			SqlParameter[] parameters = {};
            var colorParameters = new List<ALROREN.AM.Entity.Acss_TimeSectStateGroup>();
			// Every row from the procedure becomes an entity; an empty result gives an empty list,
			// never null.
			using(IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_TimeSectStateGroup_GetList",parameters))
			{
				while(dr.Read())
				{
                    colorParameters.Add(new ALROREN.AM.Entity.Acss_TimeSectStateGroup(dr));
				}
			}
            return colorParameters;
		}

        /// <summary>
        /// 分页实体列表
        /// </summary>
        /// <param name="PageSize">页面数量</param>
        /// <param name="PageIndex">当前页索引</param>
        /// <param name="Where">条件</param>
        /// <param name="OrderBy">排序规则</param>
        /// <param name="RecordCount">记录记数</param>
        /// <returns></returns>
        public IList<ALROREN.AM.Entity.Acss_TimeSectStateGroup> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // This follows the same paging path as the time-section class. A blank filter becomes
            // an always-true clause, and Pageation pages Acss_TimeSectStateGroup by AutoID. The
            // first result table supplies the rows, and the first cell of the second table
            // supplies the total in RecordCount, which stays unchanged when no dataset returns.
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
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_TimeSectStateGroup";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            var ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AM.Entity.Acss_TimeSectStateGroup> linkTels = new List<ALROREN.AM.Entity.Acss_TimeSectStateGroup>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    linkTels = ALROREN.AM.Entity.Acss_TimeSectStateGroup.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return linkTels;
        }

    }
}
