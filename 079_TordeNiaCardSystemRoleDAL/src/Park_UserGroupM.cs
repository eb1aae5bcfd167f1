/*
 * Reads user-group records from the database: one group by its ID through a stored procedure, or
 * one page of groups through the shared Pageation paging procedure. Both methods build a fresh
 * SqlParameter array, hand it to DbHelperMSSQL, and turn the returned rows into
 * Entity.Park_UserGroupM objects. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.Interface;

namespace TordeNia.CardSystem.Role.DAL
{
    public class Park_UserGroupM : IPark_UserGroupM
    {
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Park_UserGroupM GetModelByCache(int groupId)
        {
            // The group ID is declared as smallint, so it must fit -32768 to 32767 even though the
            // argument is an int.
            SqlParameter[] parameters = {					
					new SqlParameter("@GroupID", SqlDbType.SmallInt)
			};
            parameters[0].Value = groupId;
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Park_UserGroupM_GetModel", parameters))
            {
                // Only the first row is mapped. When the procedure returns no row, control falls
                // through and the method returns null.
                if (reader.Read())
                {
                    return new Entity.Park_UserGroupM(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<Entity.Park_UserGroupM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes an always-true clause, so the paging procedure always
            // receives a condition. A supplied filter must carry its own where keyword, as the
            // default does.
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
            // The table name, the select list and the key column are fixed here. Only page size,
            // page index, filter and order come from the caller.
            parameters[3].Value = "Park_UserGroupM";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "GroupID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Park_UserGroupM> list = new List<Entity.Park_UserGroupM>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = Entity.Park_UserGroupM.GetList(ds.Tables[0]);
                }
                // The total is taken from the first cell of the second result table whenever ds is
                // not null, so that table must be returned. When ds is null, RecordCount keeps the
                // caller's value and the list stays empty.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
    }
}
