/*
 * Gives data access to Acss_CtrlGroup rows mostly through stored procedures run by DbHelperMSSQL,
 * with each operation passing typed parameters to its matching Acss_CtrlGroup_* procedure. Add
 * returns the new GroupID from an output parameter, while Update and Delete decide success from
 * the row count the helper hands back. Reads wrap the returned data reader in using and build
 * entities through the entity's reader constructor. Paged listing goes through the shared
 * Pageation procedure, which receives table, columns, filter, order and key column as strings and
 * returns the page together with a total count.
 */
using TordeNia.CardSystem.Function;
using ALROREN.AM.Entity;
using ALROREN.AM.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ALROREN.AM.DAL
{
	public class Acss_CtrlGroup:IAcss_CtrlGroup
	{
		public bool Exists(string GroupName,int GroupID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Acss_CtrlGroup");
			strSql.Append(" where ");
			strSql.Append(" GroupName = @GroupName  ");
			// A GroupID above zero leaves that group out of the check, so a name can be tested
			// against all other groups; zero or less checks every group. Example: GroupID 5 gives
			// "GroupName = @GroupName and GroupID<>5".
			if (GroupID>0)
			{
				strSql.Append(" and GroupID<>" + GroupID);
			}
			// The name parameter is sized 20, the same length Add and Update use for GroupName.
			SqlParameter[] parameters = {
					new SqlParameter("@GroupName", SqlDbType.VarChar,20)};
			parameters[0].Value = GroupName;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}
		public int Add(ALROREN.AM.Entity.Acss_CtrlGroup model)
		{
			int rows=0; 
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // GroupID is output only: its Value is not set here, and the procedure fills it with
            // the new key, which is read after the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Acss_CtrlGroup_ADD", parameters, out rows);
            // Returns the GroupID written by the procedure; the rows value from the helper plays
            // no part in the result.
            return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_CtrlGroup model)
		{
			int rows=0;
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // Unlike Add, GroupID is an input here and selects the row; creation fields are sent
            // as well, and the procedure decides which columns it writes.
            parameters[0].Value = model.GroupID;
            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Acss_CtrlGroup_Update", parameters, out rows);
            // The affected row count comes back through the out argument; zero, as when no group
            // has this GroupID, gives false.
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
		public bool Delete(int GroupID)
		{
			
			
			int rows=0;
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt)			};
            parameters[0].Value = GroupID;

            // Deleting a GroupID that does not exist reports zero rows and returns false rather
            // than throwing.
            DbHelperMSSQL.RunProcedure("Acss_CtrlGroup_Delete", parameters, out rows);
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
		/// 得到一个对象实体
		/// </summary>
		public ALROREN.AM.Entity.Acss_CtrlGroup GetModel(int GroupID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt)			};
			parameters[0].Value = GroupID;

            // The reader is disposed by using even when the method returns from inside the block;
            // only the first row is read, and null is returned when there is none.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_CtrlGroup_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new ALROREN.AM.Entity.Acss_CtrlGroup(dr);
                }
            }
            return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_CtrlGroup> GetList()
		{
            // The list procedure takes no arguments, so an empty parameter array is passed.
            SqlParameter[] parameters = new SqlParameter[]{};

            IList<ALROREN.AM.Entity.Acss_CtrlGroup> list = new List<ALROREN.AM.Entity.Acss_CtrlGroup>();
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Acss_CtrlGroup_GetList", parameters))
            {
                while (reader.Read())
                {
                    list.Add(new ALROREN.AM.Entity.Acss_CtrlGroup(reader)); 
                }
            }
            return list;
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_CtrlGroup> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
             // A blank filter becomes " where 2>1 ", a condition true for every row, so the whole
             // table is paged; since the default carries its own "where", a caller's Where is
             // passed in that same form, unchanged.
             if(string.IsNullOrWhiteSpace(Where))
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
                    // Table, column list and key column are fixed here; GroupID is the key name
                    // Pageation receives as TableID.
                    parameters[3].Value = "Acss_CtrlGroup";
                    parameters[4].Value = "*";
                    parameters[5].Value = OrderBy;
                    parameters[6].Value = "GroupID";


            DataSet ds= DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<ALROREN.AM.Entity.Acss_CtrlGroup> list = new List<ALROREN.AM.Entity.Acss_CtrlGroup>();
            // The DataSet is read as two tables: the first holds the page rows, turned into
            // entities by the entity's static GetList, and the second holds the total count in its
            // first cell, written back through RecordCount. If ds is null, RecordCount keeps the
            // caller's value and an empty list is returned.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ALROREN.AM.Entity.Acss_CtrlGroup.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
       }
	}
}
