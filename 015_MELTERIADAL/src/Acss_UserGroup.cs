/*
 * Reads and writes user group rows in the Acss_UserGroup table. Most calls go through stored
 * procedures run by DbHelperMSSQL, and the duplicate-name check uses an inline count query. Each
 * method builds a fresh SqlParameter array and fills it by index from the caller's arguments or
 * the entity, then hands it to DbHelperMSSQL. Rows that come back are turned into entities by the
 * entity's data-reader constructor, or by its static GetList over a DataTable. No state is kept
 * between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Dapper;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;
namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Acss_UserGroup
    /// <summary>

	public class Acss_UserGroup:IAcss_UserGroup
	{
		/// <summary>
		/// Holds no fields; every method makes its own independent call to DbHelperMSSQL.
		/// </summary>
		public Acss_UserGroup()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string GroupName,int GroupID)
		{
			// The count query goes to DbHelperMSSQL.Exists, whose answer is returned unchanged.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Acss_UserGroup");
            strSql.Append(" where ");
            strSql.Append(" GroupName = @GroupName  ");
            // A positive GroupID leaves that group's own row out of the count, so a group being
            // edited may keep its current name. For example, Exists("Admin", 5) only finds other
            // groups named Admin, while a GroupID of 0 checks every row.
            if (GroupID > 0)
            {
                strSql.Append(" and GroupID<>" + GroupID);
            }
            SqlParameter[] parameters =
            {
					new SqlParameter("@GroupName", SqlDbType.VarChar,20)			};
            // The name travels as a VarChar(20) parameter, not as text inside the SQL.
            parameters[0].Value = GroupName;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Acss_UserGroup model)
        {
            int result = 0;
            SqlParameter[] parameters =
            {
					new SqlParameter("@GroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@GroupCount", SqlDbType.TinyInt,1),
					new SqlParameter("@MasterSlave", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // GroupID is marked as output, so no value is set for it here; Acss_UserGroup_ADD
            // fills it in.
            parameters[0].Direction = ParameterDirection.Output;

            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.GroupCount;
            parameters[3].Value = model.MasterSlave;
            parameters[4].Value = model.Remark;
            parameters[5].Value = model.COperID;
            parameters[6].Value = model.CDateTime;
            parameters[7].Value = model.LMOperID;
            parameters[8].Value = model.LMDateTime;
            // The out result is not read by Add; the return value comes from the output parameter
            // instead.
            DbHelperMSSQL.RunProcedure("Acss_UserGroup_ADD", parameters, out result);
            // Returns the GroupID written by the procedure, converted to int through its string
            // form.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(MELTERIA.Entity.Acss_UserGroup model)
        {
            int result = 0;
            SqlParameter[] parameters =
            {
					new SqlParameter("@GroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@GroupCount", SqlDbType.TinyInt,1),
					new SqlParameter("@MasterSlave", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // Unlike in Add, GroupID is an input here and selects the row to change. Values are
            // set by position, so each index must match the array order above.
            parameters[0].Value = model.GroupID;
            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.GroupCount;
            parameters[3].Value = model.MasterSlave;
            parameters[4].Value = model.Remark;
            parameters[5].Value = model.COperID;
            parameters[6].Value = model.CDateTime;
            parameters[7].Value = model.LMOperID;
            parameters[8].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Acss_UserGroup_Update", parameters, out result);
            // Update returns true only when RunProcedure's out result is above zero; zero or a
            // negative value gives false.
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
		/// 删除一条数据
		/// </summary>
		public bool Delete(int GroupID)
		{
			int result=0;
			SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt)			};
			// Delete follows the same rule as Update: true only for an out result above zero.
			parameters[0].Value = GroupID;
			DbHelperMSSQL.RunProcedure("Acss_UserGroup_Delete",parameters,out result);
			if (result>0)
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
        public MELTERIA.Entity.Acss_UserGroup GetModel(int GroupID)
        {
            
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt)			};
            parameters[0].Value = GroupID;

            // The using block disposes the reader on both paths, including the early return of the
            // built entity.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_UserGroup_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    // Only the first row is used. A null return means no group has this ID.
                    return new MELTERIA.Entity.Acss_UserGroup(dataReader);
                }
                else
                {
                    return null;
                }
            }

        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Acss_UserGroup> GetList()
        {
            // Acss_UserGroup_GetList takes no arguments, so an empty array is passed.
            SqlParameter[] parameters =
            {
                
            };
            IList<MELTERIA.Entity.Acss_UserGroup> list = new List<MELTERIA.Entity.Acss_UserGroup>();

            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_UserGroup_GetList", parameters))
            {
                // Builds one entity per row. An empty result gives an empty list, never null.
                while (dataReader.Read())
                {
                    list.Add(new MELTERIA.Entity.Acss_UserGroup(dataReader));

                }

            }
            return list;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Acss_UserGroup> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A blank filter becomes an always-true clause, so Pageation receives a complete
                // where clause. A caller passing its own filter must therefore include the where
                // keyword, as in " where GroupName like 'A%' ".
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters =
            {
                    new SqlParameter("@PageSize",SqlDbType.Int,4),
                    new SqlParameter("@PageIndex",SqlDbType.Int,4),
                    new SqlParameter("@Condition",SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                     new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                     new SqlParameter("@TableID",SqlDbType.VarChar,8000),
            };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The shared Pageation procedure is told which table to read, to select every column,
            // and that GroupID is the key column. Where and OrderBy are passed in unchanged.
            parameters[3].Value = "Acss_UserGroup";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "GroupID";

            IList<MELTERIA.Entity.Acss_UserGroup> list = new List<MELTERIA.Entity.Acss_UserGroup>();
            // The DataSet holds two tables: table 0 carries the rows of the requested page, and
            // table 1 carries the total row count in its first cell.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                    list = MELTERIA.Entity.Acss_UserGroup.GetList(ds.Tables[0]);
                // RecordCount is written only when a DataSet comes back. Otherwise the caller's
                // value stays as it was and an empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

		#endregion

	}
} 
