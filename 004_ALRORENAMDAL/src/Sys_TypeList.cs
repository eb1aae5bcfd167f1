/*
 * Reads and writes rows of the Sys_TypeList dictionary table through DbHelperMSSQL, using
 * parameterised SQL text keyed by a bigint AutoID. Add returns the identity the insert produced,
 * while Update and Delete report whether any row changed. The paged GetList hands filtering and
 * paging to the shared Pageation procedure. GetListBySysType fetches the entries for a set of
 * SysType codes and maps each DataRow by hand, reading more columns than the basic insert and
 * update write.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using ALROREN.AM.Interface;
using System.Collections.Generic;
using ALROREN.AM.Entity;
using System.Linq;

namespace ALROREN.AM.DAL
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
            // Counts rows that match all four values together, so a row that differs in any one of
            // LangID, SysType, ItemID or ItemName is not counted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Sys_TypeList");
            strSql.Append(" where ");
            strSql.Append(" LangID = @LangID and  ");
            strSql.Append(" SysType = @SysType and  ");
            strSql.Append(" ItemID = @ItemID and  ");
            strSql.Append(" ItemName = @ItemName  ");
            SqlParameter[] parameters = {
					new SqlParameter("@LangID", SqlDbType.TinyInt,1),
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemID", SqlDbType.Int,4),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100)			};
            parameters[0].Value = LangID;
            parameters[1].Value = SysType;
            parameters[2].Value = ItemID;
            parameters[3].Value = ItemName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(ALROREN.AM.Entity.Sys_TypeList model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Sys_TypeList(");
            strSql.Append("LangID,SysType,ItemID,ItemName,ItemValue");
            strSql.Append(") values (");
            strSql.Append("@LangID,@SysType,@ItemID,@ItemName,@ItemValue");
            strSql.Append(") ");
            // Appends a select of @@IDENTITY, the last identity value created in the session, so
            // GetSingle reads back the new AutoID in the same round trip.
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

            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            // A null from GetSingle becomes 0, so a return of 0 means no key came back.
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
        public bool Update(ALROREN.AM.Entity.Sys_TypeList model)
        {
            // Overwrites all five written columns of the row whose AutoID matches. Columns that
            // GetListBySysType reads, such as CategoryID or Remark, are not touched here.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Sys_TypeList set ");
            strSql.Append(" LangID = @LangID , ");
            strSql.Append(" SysType = @SysType , ");
            strSql.Append(" ItemID = @ItemID , ");
            strSql.Append(" ItemName = @ItemName , ");
            strSql.Append(" ItemValue = @ItemValue  ");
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

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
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
        public bool Delete(long AutoID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Sys_TypeList ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;

            // An AutoID with no matching row gives false rather than an error.
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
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
        public ALROREN.AM.Entity.Sys_TypeList GetModel(long AutoID)
        {

            StringBuilder strSql = new StringBuilder();
            // Selects six named columns while GetList uses select *; both results feed the same
            // entity constructor.
            strSql.Append("select LangID, SysType, ItemID, ItemName, ItemValue, AutoID  ");
            strSql.Append("  from Sys_TypeList ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;

            // Returns the first row's entity or null; the using block disposes the reader on both
            // paths.
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    return new ALROREN.AM.Entity.Sys_TypeList(dr);
                }
                else return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Sys_TypeList> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from  Sys_TypeList ");
            IList<ALROREN.AM.Entity.Sys_TypeList> list = new List<ALROREN.AM.Entity.Sys_TypeList>();
            using (IDataReader reader = DbHelperMSSQL.ExecuteReader(strSql.ToString()))
            {
                while (reader.Read())
                {
                    list.Add(new ALROREN.AM.Entity.Sys_TypeList(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Sys_TypeList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // An empty or whitespace filter becomes an always-true clause, because the paging
                // procedure expects the condition text to include its own where.
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex",SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID",SqlDbType.VarChar,8000)
            };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Sys_TypeList";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // Table 0 holds the page rows and table 1 a single cell with the total count.
            // RecordCount keeps its incoming value if no DataSet returns.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AM.Entity.Sys_TypeList> list = new List<ALROREN.AM.Entity.Sys_TypeList>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ALROREN.AM.Entity.Sys_TypeList.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return list;
        }
        #region  ExtensionMethod



        /// <summary>
        /// 根据sysType 所对应的字典
        /// </summary>
        /// <param name="sysTypes"></param>
        public IList<ALROREN.AM.Entity.Sys_TypeList> GetListBySysType(List<string> sysTypes)
        {
            string sysTypelist = string.Empty;
            List<SqlParameter> pm = new List<SqlParameter>();
            // Each code gets its own numbered parameter. For the codes A and B, the list becomes
            // @SysType0,@SysType1 and the filter becomes SysType in(@SysType0,@SysType1).
            for (int i = 0; i < sysTypes.Count; i++)
            {
                var pmName = "@SysType" + i;
                sysTypelist += string.Format("{0},", pmName);
                pm.Add(new SqlParameter(pmName, sysTypes[i]));
            }
            sysTypelist = sysTypelist.TrimEnd(',');
            string query = "select * from Sys_TypeList where 1=1 ";
            // With an empty list no IN clause is added and every row in the table is returned. A
            // null list throws at sysTypes.Count before any query runs.
            if (!string.IsNullOrEmpty(sysTypelist))
            {
                query += string.Format(" and SysType in({0})", sysTypelist);
            }
            var ds = DbHelperMSSQL.Query(query, pm.ToArray());
            IList<ALROREN.AM.Entity.Sys_TypeList> list = new List<ALROREN.AM.Entity.Sys_TypeList>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Field<T> throws when a column is missing or when a value-type column holds
                    // DBNull. AutoID, LangID, ItemID, CategoryID, OrderNum, IsEnable, CreateTime
                    // and OperID must therefore exist and be non-null, while the string columns
                    // accept null.
                    List<DataRow> pk = ds.Tables[0].AsEnumerable().ToList();
                    ALROREN.AM.Entity.Sys_TypeList model = null;
                    foreach (DataRow item in pk)
                    {
                        model = new  ALROREN.AM.Entity.Sys_TypeList();
                        // The generic types must match the stored column types exactly, for
                        // example bigint for AutoID and tinyint for LangID, or the cast fails with
                        // InvalidCastException.
                        model.AutoID = item.Field<Int64>("AutoID");
                        model.LangID = item.Field<byte>("LangID");
                        model.SysType = item.Field<string>("SysType");
                        model.ItemID = item.Field<int>("ItemID");
                        model.ItemName = item.Field<string>("ItemName");
                        model.ItemValue = item.Field<string>("ItemValue");
                        model.CategoryID = item.Field<int>("CategoryID");
                        model.PingYing = item.Field<string>("PingYing");
                        model.WuBi = item.Field<string>("WuBi");
                        model.InputCode = item.Field<string>("InputCode");
                        model.Remark = item.Field<string>("Remark");
                        model.OrderNum = item.Field<int>("OrderNum");
                        model.IsEnable = item.Field<Boolean>("IsEnable");
                        model.CreateTime = item.Field<DateTime>("CreateTime");
                        model.OperID = item.Field<int>("OperID");
                        list.Add(model);
                    }
                }
            }
            // An empty list, not null, comes back when the query returns no DataSet or no rows.
            return list;

        }
        #endregion  ExtensionMethod
        #endregion  BasicMethod
    }
}
