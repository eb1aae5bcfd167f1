/*
 * Reads and writes role records in the Pub_Role_Info table through DbHelperMSSQL. Each method
 * builds an array of typed SqlParameter objects and passes it either to an ad hoc count query or
 * to a named stored procedure. Add, Update, Delete and Restore turn the output value or count that
 * the helper fills in into a new ID or a success flag. The read methods build Entity.Pub_Role_Info
 * objects from a data reader, or from the rows of a paged DataSet. The class has no fields, so no
 * state carries over between calls and the methods need no particular call order.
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
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Implements IPub_Role_Info with no fields of its own, so every call goes through
    /// DbHelperMSSQL independently.
    /// </summary>
    public class Pub_Role_Info : IPub_Role_Info
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="FullName">角色名称</param>
        /// <returns>是否存在</returns>
        public bool Exists(string FullName,int AutoID)
        {
            // Counts roles with the given name. When AutoID is positive, the row with that AutoID
            // is left out, so an edited role is checked against every other role and not against
            // itself. For example, Exists("Admin", 5) counts only rows named Admin whose AutoID is
            // not 5. Passing 0 or a negative value checks every row, as when adding a new role.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_Role_Info");
            strSql.Append(" where ");
            strSql.Append(" FullName = @FullName  ");
            if (AutoID > 0) {
                // Only reached when AutoID is above 0, so the appended text is just digits; the
                // name itself travels in the @FullName parameter.
                strSql.Append(" and AutoID<>" + AutoID.ToString());
            }
            SqlParameter[] parameters = {
					new SqlParameter("@FullName", SqlDbType.NVarChar,256)};
            parameters[0].Value = FullName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Pub_Role_Info model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@FullName", SqlDbType.NVarChar,256),
					new SqlParameter("@IsEnable", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,256),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@OperID", SqlDbType.Int,4)};
            // @AutoID is output only: it is left unset going in, and the stored procedure writes
            // the new key into it.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.FullName;
            parameters[2].Value = model.IsEnable;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.CreateTime;
            parameters[5].Value = model.OperID;

            DbHelperMSSQL.RunProcedure("Pub_Role_Info_ADD", parameters, ref result);
            // The return value is the key read back from @AutoID, not the count the helper writes
            // into result.
            return (int)parameters[0].Value;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Pub_Role_Info model)
        {
            int rows = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@FullName", SqlDbType.NVarChar,256),
					new SqlParameter("@IsEnable", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,256),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@OperID", SqlDbType.Int,4)};
            // Unlike in Add, @AutoID is an input here and identifies the row the procedure
            // changes.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.FullName;
            parameters[2].Value = model.IsEnable;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.CreateTime;
            parameters[5].Value = model.OperID;

            DbHelperMSSQL.RunProcedure("Pub_Role_Info_Update", parameters, ref rows);
            // Success means the helper reported a count above 0 through rows; a count of 0 gives
            // false.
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
        public bool Delete(int AutoID)
        {
            int rows = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)};
            parameters[0].Value = AutoID;

            // Same contract as Update: true only when the count written into rows is above 0.
            DbHelperMSSQL.RunProcedure("Pub_Role_Info_Delete", parameters, ref rows);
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
        /// 数据恢复
        /// </summary>
        /// <returns></returns>
        public bool Restore()
        {
            int rows = 0;
            SqlParameter[] parameters = {
					};

            // No parameters are sent, so the procedure alone decides what is restored; the method
            // reports true when the returned count is above 0.
            DbHelperMSSQL.RunProcedure("Pub_Role_Info_Restore", parameters, ref rows);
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
        public Entity.Pub_Role_Info GetModel(int AutoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)};
            parameters[0].Value = AutoID;

            IDataReader dataReader;
            // The finally block disposes the reader in every case: when an entity is built from
            // the first row, when the constructor throws, and when no row is found.
            dataReader = DbHelperMSSQL.RunProcedure("Pub_Role_Info_GetModel", parameters);
            try
            {
                if (dataReader.Read())
                {
                    // Only the first row is read; any further rows are ignored, and an AutoID with
                    // no match falls through to return null.
                    return new Entity.Pub_Role_Info(dataReader);
                }
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Dispose();
            }
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Pub_Role_Info> GetList()
        {

            SqlParameter[] parameters = {
					};
            IList<Entity.Pub_Role_Info> list = new List<Entity.Pub_Role_Info>();

            IDataReader dataReader;
            dataReader = DbHelperMSSQL.RunProcedure("Pub_Role_Info_GetList", parameters);
            try
            {
                // Maps every row in reader order; an empty result gives an empty list, never null.
                while (dataReader.Read())
                {
                    list.Add(new Entity.Pub_Role_Info(dataReader));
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
        public IList<Entity.Pub_Role_Info> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A null, empty or whitespace filter becomes " where 2>1 ", a predicate that is always
            // true, so the paging procedure always gets a where clause and returns all rows. A
            // caller's filter is passed on unchanged, so it should take the same form as the
            // default, including its own where keyword.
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
            // The table name, the column list "*" and the key column AutoID are fixed; only the
            // page size, page index, filter and order come from the caller.
            parameters[3].Value = "Pub_Role_Info";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds;
            IList<Entity.Pub_Role_Info> list;

            ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            list = new List<Entity.Pub_Role_Info>();
            // If ds is null, the list stays empty and RecordCount keeps whatever value the caller
            // passed in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        list.Add(new Entity.Pub_Role_Info(ds.Tables[0].Rows[i]));
                }
                // Tables[0] holds one page of rows, and the first cell of Tables[1] holds the
                // total number of matches. For example, 45 matching roles with PageSize 20 give at
                // most 20 rows here but a RecordCount of 45, from which a caller gets 3 pages (45
                // / 20, rounded up).
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
    }
}
