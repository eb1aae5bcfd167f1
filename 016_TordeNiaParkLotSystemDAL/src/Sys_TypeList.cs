/*
 * Reads and writes rows of Sys_TypeList, whose entries are identified by a bigint AutoID and
 * grouped by SysType and LangID. The single-row methods and the paged list send a parameterized
 * statement or stored procedure through DbHelperSQL and turn the results into Entity.Sys_TypeList
 * objects. The two GetListBySysType overloads build an IN list with one parameter per requested
 * type. They map each DataRow field by field, treating some columns as required and four as
 * optional. The second overload also narrows the result to one language when a positive langID is
 * given.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
using System.Collections;

using System.Collections.Generic;
using System.Linq;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:Sys_TypeList
    /// </summary>
    public class Sys_TypeList : ISys_TypeList
    {
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int LangID, string SysType, int ItemID, string ItemName)
        {
            // A row matches only when all four values are equal, so the same ItemName under
            // another LangID or SysType counts as absent.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Sys_TypeList");
            strSql.Append(" where ");
            strSql.Append(" LangID = @LangID and  ");
            strSql.Append(" SysType = @SysType and  ");
            strSql.Append(" ItemID = @ItemID and  ");
            strSql.Append(" ItemName = @ItemName  ");
            // LangID is sent as TinyInt, the 0 to 255 range of that SQL type.
            SqlParameter[] parameters = {
					new SqlParameter("@LangID", SqlDbType.TinyInt,1),
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemID", SqlDbType.Int,4),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100)			};
            parameters[0].Value = LangID;
            parameters[1].Value = SysType;
            parameters[2].Value = ItemID;
            parameters[3].Value = ItemName;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(Entity.Sys_TypeList model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Sys_TypeList(");
            strSql.Append("LangID,SysType,ItemID,ItemName,ItemValue");
            strSql.Append(") values (");
            strSql.Append("@LangID,@SysType,@ItemID,@ItemName,@ItemValue");
            strSql.Append(") ");
            // @@IDENTITY is read in the same batch as the insert, returning the last identity
            // value made in the session.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@LangID", SqlDbType.TinyInt,1),
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemID", SqlDbType.Int,4),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100),
					new SqlParameter("@ItemValue", SqlDbType.VarChar,100)};
            parameters[0].Value = model.LangID;
            parameters[1].Value = model.SysType;
            parameters[2].Value = model.ItemID;
            parameters[3].Value = model.ItemName;
            parameters[4].Value = model.ItemValue;

            // Returns 0 when GetSingle yields null. Otherwise the value is converted to long to
            // match the bigint AutoID.
            object newId = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (newId == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt64(newId);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Sys_TypeList model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Sys_TypeList set ");
            strSql.Append(" LangID = @LangID , ");
            strSql.Append(" SysType = @SysType , ");
            strSql.Append(" ItemID = @ItemID , ");
            strSql.Append(" ItemName = @ItemName , ");
            strSql.Append(" ItemValue = @ItemValue  ");
            // Matches one row by AutoID and overwrites all five data columns from the model.
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@LangID", SqlDbType.TinyInt,1),
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemID", SqlDbType.Int,4),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100),
					new SqlParameter("@ItemValue", SqlDbType.VarChar,100),
					new SqlParameter("@AutoID", SqlDbType.BigInt,8)};
            parameters[0].Value = model.LangID;
            parameters[1].Value = model.SysType;
            parameters[2].Value = model.ItemID;
            parameters[3].Value = model.ItemName;
            parameters[4].Value = model.ItemValue;
            parameters[5].Value = model.AutoID;

            // True only when at least one row matched the AutoID.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long autoID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Sys_TypeList ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)
			};
            parameters[0].Value = autoID;

            // True only when a row with that AutoID was deleted.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Sys_TypeList GetModel(long autoID)
        {

            StringBuilder strSql = new StringBuilder();
            // Only these six columns are read here, while GetList and GetListBySysType select
            // every column.
            strSql.Append("select LangID, SysType, ItemID, ItemName, ItemValue, AutoID  ");
            strSql.Append("  from Sys_TypeList ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)
			};
            parameters[0].Value = autoID;

            // The reader is disposed on both paths, and null is returned when no row has that
            // AutoID.
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    return new Entity.Sys_TypeList(dr);
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Sys_TypeList> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            // Loads every row, unfiltered and unordered.
            strSql.Append("select  * from  Sys_TypeList ");
            IList<Entity.Sys_TypeList> result = new List<Entity.Sys_TypeList>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    result.Add(new Entity.Sys_TypeList(dr));
                }
            }
            return result;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<Entity.Sys_TypeList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            SqlParameter[] parameters ={
										new SqlParameter("@PageSize", SqlDbType.Int,4),
										new SqlParameter("@PageIndex", SqlDbType.Int,4),
										new SqlParameter("@Condition", SqlDbType.VarChar,8000),
										new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
										new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
										new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
										new SqlParameter("@TableID", SqlDbType.VarChar,8000)
										};
            // A blank or whitespace Where becomes an always-true condition. The replacement starts
            // with the keyword where, so the procedure is given a full clause rather than a bare
            // predicate.
            if (string.IsNullOrWhiteSpace(Where))
            { Where = " where 2>1 "; }


            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table, the field list and the key column are fixed, and they are sent along with
            // the caller's Where and OrderBy text.
            parameters[3].Value = "Sys_TypeList";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";            //主键

            DataSet val = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Sys_TypeList> result = new List<Entity.Sys_TypeList>();
            if (val != null)
            {
                if (val.Tables[0] != null)
                {
                    // Converts the whole first result table in one call rather than row by row.
                    result = Entity.Sys_TypeList.GetList(val.Tables[0]);
                }
                // The total count is read from the first cell of the second result table. If val
                // is null, RecordCount keeps the caller's value.
                RecordCount = Convert.ToInt32(val.Tables[1].Rows[0][0].ToString());
            }

            return result;
        }

        /// <summary>
        /// 根据系统类型读取类型
        /// </summary>
        /// <param name="sysTypes"></param>
        /// <returns></returns>
        public IList<Entity.Sys_TypeList> GetListBySysType(List<string> sysTypes)
        {
            string innature = string.Empty;
            List<SqlParameter> param = new List<SqlParameter>();
            // Builds one placeholder per type. For example, for ["A","B"] the loop yields
            // "@SysType0,@SysType1," plus two parameters, and the trailing comma is trimmed
            // afterwards.
            for (int i = 0; i < sysTypes.Count; i++)
            {
                string paramName = "@SysType" + i;
                innature += string.Format("{0},", paramName);
                // This constructor infers the SQL type from the string value, so each type name is
                // sent as nvarchar.
                param.Add(new SqlParameter(paramName, sysTypes[i]));
            }

            innature = innature.TrimEnd(',');

            string sql = "select * from Sys_TypeList where 1=1 ";
            // An empty list leaves innature empty, so no SysType filter is added and every row is
            // returned. A null list fails earlier, at sysTypes.Count.
            if (!string.IsNullOrEmpty(innature))
            {
                sql += string.Format(" and SysType in({0})", innature);
            }

            DataSet ds = DbHelperSQL.Query(sql, param.ToArray());
            IList<Entity.Sys_TypeList> result = new List<Entity.Sys_TypeList>();

            if (ds != null && ds.Tables[0] != null)
            {
                var rows = ds.Tables[0].AsEnumerable().ToList();
                foreach (var row in rows)
                {
                    var model = new Entity.Sys_TypeList();
                    // Field<T> unboxes directly, so AutoID, LangID, ItemID and CategoryID must
                    // come back as bigint, tinyint, int and int. A null in any of them throws,
                    // while a null string column simply becomes null.
                    model.AutoID = row.Field<long>("AutoID");
                    model.LangID = row.Field<byte>("LangID");
                    model.SysType = row.Field<string>("SysType");
                    model.ItemID = row.Field<int>("ItemID");
                    model.ItemName = row.Field<string>("ItemName");
                    model.ItemValue = row.Field<string>("ItemValue");
                    model.CategoryID = row.Field<int>("CategoryID");
                    model.PingYing = row.Field<string>("PingYing");
                    model.WuBi = row.Field<string>("WuBi");
                    model.InputCode = row.Field<string>("InputCode");
                    model.Remark = row.Field<string>("Remark");

                    // These four columns may be null, and in that case the model keeps its
                    // property's initial value.
                    if (row["OrderNum"] != DBNull.Value)
                    {
                        model.OrderNum = row.Field<int>("OrderNum");
                    }
                    if (row["IsEnable"] != DBNull.Value)
                    {
                        model.IsEnable = row.Field<bool>("IsEnable");
                    }
                    if (row["CreateTime"] != DBNull.Value)
                    {
                        model.CreateTime = row.Field<DateTime>("CreateTime");
                    }
                    if (row["OperID"] != DBNull.Value)
                    {
                        model.OperID = row.Field<int>("OperID");
                    }
                    result.Add(model);
                }
            }

            return result;
        }

        /// <summary>
        /// Works like the single-argument overload, plus an optional language filter.
        /// </summary>
        public IList<Entity.Sys_TypeList> GetListBySysType(List<string> sysTypes, int langID)
        {
            string innature = string.Empty;
            List<SqlParameter> param = new List<SqlParameter>();
            for (int i = 0; i < sysTypes.Count; i++)
            {
                string paramName = "@SysType" + i;
                innature += string.Format("{0},", paramName);
                param.Add(new SqlParameter(paramName, sysTypes[i]));
            }

            innature = innature.TrimEnd(',');

            string sql = "select * from Sys_TypeList where 1=1 ";
            if (!string.IsNullOrEmpty(innature))
            {
                sql += string.Format(" and SysType in({0})", innature);
            }
            // A langID of 0 or less adds no language filter. For example, langID 2 appends " and
            // LangID=2", and since the value is a positive int only digits enter the text.
            if (langID > 0)
            {
                sql += string.Format(" and LangID={0}", langID);
            }

            DataSet ds = DbHelperSQL.Query(sql, param.ToArray());
            IList<Entity.Sys_TypeList> result = new List<Entity.Sys_TypeList>();

            if (ds != null && ds.Tables[0] != null)
            {
                var rows = ds.Tables[0].AsEnumerable().ToList();
                foreach (var row in rows)
                {
                    var model = new Entity.Sys_TypeList();
                    // Uses the same field mapping and the same required and nullable columns as
                    // the single-argument overload.
                    model.AutoID = row.Field<long>("AutoID");
                    model.LangID = row.Field<byte>("LangID");
                    model.SysType = row.Field<string>("SysType");
                    model.ItemID = row.Field<int>("ItemID");
                    model.ItemName = row.Field<string>("ItemName");
                    model.ItemValue = row.Field<string>("ItemValue");
                    model.CategoryID = row.Field<int>("CategoryID");
                    model.PingYing = row.Field<string>("PingYing");
                    model.WuBi = row.Field<string>("WuBi");
                    model.InputCode = row.Field<string>("InputCode");
                    model.Remark = row.Field<string>("Remark");

                    if (row["OrderNum"] != DBNull.Value)
                    {
                        model.OrderNum = row.Field<int>("OrderNum");
                    }
                    if (row["IsEnable"] != DBNull.Value)
                    {
                        model.IsEnable = row.Field<bool>("IsEnable");
                    }
                    if (row["CreateTime"] != DBNull.Value)
                    {
                        model.CreateTime = row.Field<DateTime>("CreateTime");
                    }
                    if (row["OperID"] != DBNull.Value)
                    {
                        model.OperID = row.Field<int>("OperID");
                    }
                    result.Add(model);
                }
            }

            return result;
        }



        #endregion  BasicMethod
    }
}
