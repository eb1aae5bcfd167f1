/*
 * Keeps links between a RoleID and a ResourceID in the Pub_Role_Resource_Relation table, where the
 * two IDs together identify a link. Exists and Delete take both IDs, Add reports success as a bool
 * instead of returning a new key, and the class has no update method. Reads use the same
 * DbHelperMSSQL reader and paging calls as the role and resource classes. Each call sends its own
 * parameter array and keeps no state.
 */
namespace TordeNia.CardSystem.Role.DAL
{
    using Entity = TordeNia.CardSystem.Role.Entity;
    using TordeNia.CardSystem.Role.Interface;
    using TordeNia.CardSystem.Function;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using System.Linq;

    /// <summary>
    /// Implements IPub_Role_Resource_Relation; it has no fields, so calls are independent of each
    /// other.
    /// </summary>
    public class Pub_Role_Resource_Relation : IPub_Role_Resource_Relation
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="RoleID">角色ID</param>
        /// <param name="ResourceID">模块ID</param>
        /// <returns>是否存在</returns>
        public bool Exists(int RoleID, int ResourceID)
        {
            // Matches on both IDs at once, so a caller can check whether a role already has a
            // given resource before calling Add.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_Role_Resource_Relation");
            strSql.Append(" where ");
            strSql.Append(" RoleID = @RoleID and  ");
            strSql.Append(" ResourceID = @ResourceID  ");
            SqlParameter[] parameters = {
					new SqlParameter("@RoleID", SqlDbType.Int,4),
					new SqlParameter("@ResourceID", SqlDbType.Int,4)};
            parameters[0].Value = RoleID;
            parameters[1].Value = ResourceID;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Entity.Pub_Role_Resource_Relation model)
        {
            // A link has no key of its own, so Add returns whether the helper reported a count
            // above 0 rather than an ID.
            int rows = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@RoleID", SqlDbType.Int,4),
					new SqlParameter("@ResourceID", SqlDbType.Int,4)};
            parameters[0].Value = model.RoleID;
            parameters[1].Value = model.ResourceID;

            DbHelperMSSQL.RunProcedure("Pub_Role_Resource_Relation_ADD", parameters, ref rows);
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
        public bool Delete(int RoleID, int ResourceID)
        {
            // Both IDs are needed to name a link; the method returns true only when the helper's
            // count in rows is above 0.
            int rows = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@RoleID", SqlDbType.Int,4),
					new SqlParameter("@ResourceID", SqlDbType.Int,4)};
            parameters[0].Value = RoleID;
            parameters[1].Value = ResourceID;

            DbHelperMSSQL.RunProcedure("Pub_Role_Resource_Relation_Delete", parameters, ref rows);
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
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Pub_Role_Resource_Relation> GetList()
        {

            SqlParameter[] parameters = {
					};
            IList<Entity.Pub_Role_Resource_Relation> list = new List<Entity.Pub_Role_Resource_Relation>();

            IDataReader dataReader;
            dataReader = DbHelperMSSQL.RunProcedure("Pub_Role_Resource_Relation_GetList", parameters);
            try
            {
                // Every link is mapped in reader order, and an empty table gives an empty list,
                // never null.
                while (dataReader.Read())
                {
                    list.Add(new Entity.Pub_Role_Resource_Relation(dataReader));
                }
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="PageSize">每页显示的记录数</param>
        /// <param name="PageIndex">当前显示第几页</param>
        /// <param name="Where">外部查询条件</param>
        /// <returns></returns>
        public IList<Entity.Pub_Role_Resource_Relation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty or whitespace filter becomes the always-true " where 2>1 ", so the paging
            // procedure always gets a where clause and returns every link.
            if (string.IsNullOrWhiteSpace(Where)) { Where = " where 2>1 "; }
            SqlParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Pub_Role_Resource_Relation";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // The key column sent as @TableID is RoleID here, while the role and resource classes
            // send AutoID.
            parameters[6].Value = "RoleID";

            DataSet ds;
            IList<Entity.Pub_Role_Resource_Relation> list;

            ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            list = new List<Entity.Pub_Role_Resource_Relation>();
            // If ds is null, an empty list is returned and RecordCount keeps the caller's value.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        list.Add(new Entity.Pub_Role_Resource_Relation(ds.Tables[0].Rows[i]));
                }
                // The first cell of Tables[1] holds the total number of matching links across all
                // pages, not just the number of rows in this page.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
    }
}
