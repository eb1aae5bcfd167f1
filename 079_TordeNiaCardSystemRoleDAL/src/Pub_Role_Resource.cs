/*
 * Stores and loads resource records in the Pub_Role_Resource table. Each row carries 21 columns,
 * among them Code, FullName, URL, three icon paths, OrderNum, OpenWidth, OpenHeight, the flags,
 * and the PID, PIDS, IsLeaf and CommonPIDS fields. Every method builds typed SqlParameter arrays
 * and calls DbHelperMSSQL, either with an ad hoc count query or with a named stored procedure. Add
 * and Update declare the same 21 parameters in the same order, so a new column has to be added to
 * both declarations and both assignment blocks at matching indexes. Records can be looked up by
 * AutoID or by Code. Lists are built from a data reader, or for paging through the entity's static
 * GetList over a DataTable.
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
    /// Implements IPub_Role_Resource with no fields, so calls share no state and can come in any
    /// order.
    /// </summary>
    public class Pub_Role_Resource : IPub_Role_Resource
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="Code">模块编码</param>
        /// <returns>是否存在</returns>
        public bool Exists(string Code, string FullName,int AutoID=0)
        {
            // Counts resources with the given Code, leaving out the row with the given AutoID when
            // that value is positive, so an edited resource does not clash with itself. The
            // default AutoID of 0 checks every row, as needed before adding a new resource.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_Role_Resource");
            strSql.Append(" where ");
            strSql.Append("( Code = @Code)  ");
            if (AutoID > 0)  {
                // AutoID is above 0 at this point, so only digits are appended to the query text.
                strSql.Append(" and AutoID<>" + AutoID.ToString());
            }
            SqlParameter[] parameters = {
					new SqlParameter("@Code", SqlDbType.NVarChar,256),
					new SqlParameter("@FullName", SqlDbType.NVarChar,256)};
            parameters[0].Value = Code;
            parameters[1].Value = FullName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Pub_Role_Resource model)
        {
            int result = 0;
            SqlParameter[] parameters = {
                    new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@Icon48", SqlDbType.NVarChar,256),
					new SqlParameter("@OrderNum", SqlDbType.Int,4),
					new SqlParameter("@IsShowInMenu", SqlDbType.Bit,1),
					new SqlParameter("@IsEnable", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@OperID", SqlDbType.Int,4),
					new SqlParameter("@IsToolBar", SqlDbType.Bit,1),
					new SqlParameter("@IsCommon", SqlDbType.Bit,1),
					new SqlParameter("@CommonPIDS", SqlDbType.NVarChar,1024),
					new SqlParameter("@IsModule", SqlDbType.Bit,1),
					new SqlParameter("@Code", SqlDbType.NVarChar,256),
					new SqlParameter("@OpenWidth", SqlDbType.Int,4),
					new SqlParameter("@OpenHeight", SqlDbType.Int,4),
					new SqlParameter("@FullName", SqlDbType.NVarChar,256),
					new SqlParameter("@URL", SqlDbType.NVarChar,256),
					new SqlParameter("@PID", SqlDbType.Int,4),
					new SqlParameter("@PIDS", SqlDbType.NVarChar,1024),
					new SqlParameter("@IsLeaf", SqlDbType.Bit,1),
					new SqlParameter("@Icon16", SqlDbType.NVarChar,256),
					new SqlParameter("@Icon32", SqlDbType.NVarChar,256)};
            // @AutoID is the only output parameter; the stored procedure writes the new key into
            // it, so its value is never set here.
            parameters[0].Direction = ParameterDirection.Output;
            // Values are assigned by array index, so each index must point at the parameter with
            // the matching name. Inserting a parameter into the declaration shifts every later
            // index, and each of these assignments has to move with it.
            parameters[1].Value = model.Icon48;
            parameters[2].Value = model.OrderNum;
            parameters[3].Value = model.IsShowInMenu;
            parameters[4].Value = model.IsEnable;
            parameters[5].Value = model.CreateTime;
            parameters[6].Value = model.OperID;
            parameters[7].Value = model.IsToolBar;
            parameters[8].Value = model.IsCommon;
            parameters[9].Value = model.CommonPIDS;
            parameters[10].Value = model.IsModule;
            parameters[11].Value = model.Code;
            parameters[12].Value = model.OpenWidth;
            parameters[13].Value = model.OpenHeight;
            parameters[14].Value = model.FullName;
            parameters[15].Value = model.URL;
            parameters[16].Value = model.PID;
            parameters[17].Value = model.PIDS;
            parameters[18].Value = model.IsLeaf;
            parameters[19].Value = model.Icon16;
            parameters[20].Value = model.Icon32;

            DbHelperMSSQL.RunProcedure("Pub_Role_Resource_ADD", parameters, ref result);
            // Convert.ToInt32 turns the output value into the new AutoID that the method returns;
            // the count written into result plays no part in the return value.
            int AutoID = Convert.ToInt32(parameters[0].Value);
            return AutoID;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Pub_Role_Resource model)
        {
            int rows = 0;
            SqlParameter[] parameters = {
                    new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@Icon48", SqlDbType.NVarChar,256),
					new SqlParameter("@OrderNum", SqlDbType.Int,4),
					new SqlParameter("@IsShowInMenu", SqlDbType.Bit,1),
					new SqlParameter("@IsEnable", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@OperID", SqlDbType.Int,4),
					new SqlParameter("@IsToolBar", SqlDbType.Bit,1),
					new SqlParameter("@IsCommon", SqlDbType.Bit,1),
					new SqlParameter("@CommonPIDS", SqlDbType.NVarChar,1024),
					new SqlParameter("@IsModule", SqlDbType.Bit,1),
					new SqlParameter("@Code", SqlDbType.NVarChar,256),
					new SqlParameter("@OpenWidth", SqlDbType.Int,4),
					new SqlParameter("@OpenHeight", SqlDbType.Int,4),
					new SqlParameter("@FullName", SqlDbType.NVarChar,256),
					new SqlParameter("@URL", SqlDbType.NVarChar,256),
					new SqlParameter("@PID", SqlDbType.Int,4),
					new SqlParameter("@PIDS", SqlDbType.NVarChar,1024),
					new SqlParameter("@IsLeaf", SqlDbType.Bit,1),
					new SqlParameter("@Icon16", SqlDbType.NVarChar,256),
					new SqlParameter("@Icon32", SqlDbType.NVarChar,256)};
            // Update repeats Add's layout index for index, except that @AutoID is an input that
            // identifies the row to change.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.Icon48;
            parameters[2].Value = model.OrderNum;
            parameters[3].Value = model.IsShowInMenu;
            parameters[4].Value = model.IsEnable;
            parameters[5].Value = model.CreateTime;
            parameters[6].Value = model.OperID;
            parameters[7].Value = model.IsToolBar;
            parameters[8].Value = model.IsCommon;
            parameters[9].Value = model.CommonPIDS;
            parameters[10].Value = model.IsModule;
            parameters[11].Value = model.Code;
            parameters[12].Value = model.OpenWidth;
            parameters[13].Value = model.OpenHeight;
            parameters[14].Value = model.FullName;
            parameters[15].Value = model.URL;
            parameters[16].Value = model.PID;
            parameters[17].Value = model.PIDS;
            parameters[18].Value = model.IsLeaf;
            parameters[19].Value = model.Icon16;
            parameters[20].Value = model.Icon32;

            DbHelperMSSQL.RunProcedure("Pub_Role_Resource_Update", parameters, ref rows);
            // true only when the helper reports a count above 0 through rows.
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

            // Deletes by AutoID and follows the same contract as Update, returning true only when
            // the count in rows is above 0.
            DbHelperMSSQL.RunProcedure("Pub_Role_Resource_Delete", parameters, ref rows);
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
        public Entity.Pub_Role_Resource GetModel(int AutoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)};
            parameters[0].Value = AutoID;

            IDataReader dataReader;
            // The reader is disposed in finally whether an entity is built, the constructor
            // throws, or no row comes back. Only the first row is used, and a missing AutoID ends
            // in null.
            dataReader = DbHelperMSSQL.RunProcedure("Pub_Role_Resource_GetModel", parameters);
            try
            {
                if (dataReader.Read())
                {
                    return new Entity.Pub_Role_Resource(dataReader);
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
        /// 得到一个对象实体（根据模块编码）
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public Entity.Pub_Role_Resource GetModel(string code)
        {
            // Looks up a resource by Code through its own procedure. The parameter here is
            // declared as VarChar of length 20, whereas Add, Update and Exists declare @Code as
            // NVarChar of length 256.
            SqlParameter[] parameters = {
					new SqlParameter("@Code",SqlDbType.VarChar,20)};
            parameters[0].Value = code;

            IDataReader dataReader;
            dataReader = DbHelperMSSQL.RunProcedure("Pub_Role_Resource_GetModel_ByCode", parameters);
            try
            {
                // As in the AutoID overload, only the first matching row is read, and null is
                // returned when no row matches.
                if (dataReader.Read())
                {
                    return new Entity.Pub_Role_Resource(dataReader);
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
        public IList<Entity.Pub_Role_Resource> GetList()
        {
            IList<Entity.Pub_Role_Resource> result = new List<Entity.Pub_Role_Resource>();
            SqlParameter[] parameters = {
					};

            IDataReader dataReader;
            dataReader = DbHelperMSSQL.RunProcedure("Pub_Role_Resource_GetList", parameters);
            try
            {
                // Every row is mapped in reader order; if there are none, the list created above
                // comes back empty rather than null.
                while (dataReader.Read())
                {
                    result.Add(new Entity.Pub_Role_Resource(dataReader));
                }
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Dispose();
            }
            return result;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="PageSize">每页显示的记录数</param>
        /// <param name="PageIndex">当前显示第几页</param>
        /// <param name="Where">外部查询条件</param>
        /// <returns></returns>
        public IList<Entity.Pub_Role_Resource> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty or whitespace filter is replaced by the always-true " where 2>1 ", so the
            // paging procedure always receives a where clause; a caller's filter is passed on as
            // written.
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
            // The table, the column list "*" and the key column AutoID are fixed; only the size,
            // index, filter and order vary per call.
            parameters[3].Value = "Pub_Role_Resource";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds;
            IList<Entity.Pub_Role_Resource> list;

            ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            list = new List<Entity.Pub_Role_Resource>();
            // When ds is null, the empty list is returned and RecordCount keeps the value the
            // caller passed in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Unlike the row-by-row loops in the role and relation classes, mapping is
                    // left to the static Entity.Pub_Role_Resource.GetList, whose result replaces
                    // the empty list created above.
                    list = Entity.Pub_Role_Resource.GetList(ds.Tables[0]);
                }
                // The total number of matches is read from the first cell of the second table. For
                // example, 95 resources with PageSize 10 give at most 10 rows in Tables[0] but a
                // RecordCount of 95.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }


    }
}
