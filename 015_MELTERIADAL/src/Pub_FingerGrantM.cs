/*
 * Stores and queries fingerprint grant headers in Pub_FingerGrantM, using parameterized SQL text
 * sent through DbHelperMSSQL; the paged read goes through the shared Pageation stored procedure
 * instead. Every read that returns entities passes its DataRows through ConvertRowToEntity, either
 * directly or via ConvertDtToList, so the column mapping and the rule that ModuleType must be
 * present live in one place. Exists and IsUsed are plain count checks that callers can use
 * alongside Add, Update and Delete. Delete removes the detail rows in Pub_FingerGrantD and the
 * header row in one transactional call. The class keeps no state.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_FingerGrantM
    /// </summary>
    public class Pub_FingerGrantM : MELTERIA.Interface.IPub_FingerGrantM
    {
        public Pub_FingerGrantM()
        {}
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string GrantName,string ModuleType,int AutoID)
        {
            // Counts other rows with the same GrantName and ModuleType while leaving out the given
            // AutoID. For example, when row 5 is edited and keeps its own name, row 5 is excluded
            // and the check is false; a different row with that name and module makes it true.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from Pub_FingerGrantM");
            strSql.Append(" where GrantName=@GrantName and ModuleType=@ModuleType and AutoID<>@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@GrantName", GrantName),
                    new SqlParameter("@ModuleType", ModuleType),
                    new SqlParameter("@AutoID", AutoID)
			};
            return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
        }
        /// <summary>
        /// 是否被使用
        /// </summary>
        public bool IsUsed(int grantId)
        {
            // The count is 1 only when the header with this AutoID exists and at least one
            // Pub_FingerGrant row points to it through GrantID; otherwise it is 0.
            string strSql = @"select count(m.AutoID) from Pub_FingerGrantM m
                          where exists(select * from Pub_FingerGrant e where e.GrantID=m.AutoID)
                          and m.AutoID=@GrantID ";
            SqlParameter[] parameters = {
					new SqlParameter("@GrantID", grantId)
			};
            // Convert.ToInt32 turns a null scalar into 0, so an empty result reads as unused.
            object count = DbHelperMSSQL.GetSingle(strSql, parameters);
            return Convert.ToInt32(count) > 0;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_FingerGrantM model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Pub_FingerGrantM(");
            strSql.Append("GrantName,Remark,COperID,CDateTime,LMOperID,LMDateTime,ModuleType)");
            strSql.Append(" values (");
            strSql.Append("@GrantName,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@ModuleType)");
            // Because select @@IDENTITY runs in the same batch, GetSingle returns the identity
            // value the insert generated, and that value becomes the new AutoID.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {					
					new SqlParameter("@GrantName", model.GrantName),
					new SqlParameter("@Remark", model.Remark),
					new SqlParameter("@COperID", model.COperID),
					new SqlParameter("@CDateTime", model.CDateTime),
					new SqlParameter("@LMOperID", model.LMOperID),
					new SqlParameter("@LMDateTime", model.LMDateTime),
					new SqlParameter("@ModuleType", model.ModuleType)};

            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar maps to 0; otherwise the identity, which may come back as a decimal,
            // is converted to int.
            if (newId == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(newId);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_FingerGrantM model)
        {
            StringBuilder strSql = new StringBuilder();
            // ModuleType is not in the set list, so a grant keeps the module type it was inserted
            // with, while the creator and creation-time columns are overwritten with whatever the
            // model holds.
            strSql.Append("update Pub_FingerGrantM set ");
            strSql.Append("Remark=@Remark,");
            strSql.Append("GrantName=@GrantName,");
            strSql.Append("COperID=@COperID,");
            strSql.Append("CDateTime=@CDateTime,");
            strSql.Append("LMOperID=@LMOperID,");
            strSql.Append("LMDateTime=@LMDateTime");
            strSql.Append(" where AutoID=@AutoID");
            // The parameters are listed in a different order from the SQL text; this works because
            // SqlClient binds them by name.
            SqlParameter[] parameters = {					
					new SqlParameter("@Remark", model.Remark),
					new SqlParameter("@COperID", model.COperID),
					new SqlParameter("@CDateTime", model.CDateTime),
					new SqlParameter("@LMOperID", model.LMOperID),
					new SqlParameter("@LMDateTime", model.LMDateTime),
					new SqlParameter("@AutoID", model.AutoID),
					new SqlParameter("@GrantName", model.GrantName)};

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            // Gives false when no row matched, e.g. an AutoID that no longer exists affects 0
            // rows.
            return rows > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {            
            // The detail delete is keyed by GrantID and the header delete by AutoID, both with the
            // same id, and ExecuteSqlTran runs the two statements together.
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            ht.Add("delete from Pub_FingerGrantD where GrantID=@GrantID ", new SqlParameter[] { new SqlParameter("@GrantID", AutoID) });
            ht.Add("delete from Pub_FingerGrantM where AutoID=@AutoID ", new SqlParameter[] { new SqlParameter("@AutoID", AutoID) });
            DbHelperMSSQL.ExecuteSqlTran(ht);
            // Always returns true, whatever ExecuteSqlTran did.
            return true;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_FingerGrantM GetModel(int AutoID)
        {

            StringBuilder strSql = new StringBuilder();
            // top 1 keeps the read to a single row, even though AutoID is the key.
            strSql.Append("select  top 1 * from Pub_FingerGrantM ");
            strSql.Append(" where AutoID=@AutoID");

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            // An empty result returns null instead of throwing.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ConvertRowToEntity(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Finds a grant by the GrantName and ModuleType pair that Exists checks, returning the
        /// first match or null.
        /// </summary>
        public MELTERIA.Entity.Pub_FingerGrantM GetModelByGrantName(string grantName,string moduleType)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Pub_FingerGrantM ");
            strSql.Append(" where GrantName=@GrantName and ModuleType=@ModuleType ");

            SqlParameter[] parameters = {
					new SqlParameter("@GrantName", grantName),
					new SqlParameter("@ModuleType", moduleType)};

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ConvertRowToEntity(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        #endregion  BasicMethod

        #region  ExtensionMethod

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM> GetListByPage(MELTERIA.Entity.Pub_PageVM pageVM, ref int RecordCount)
        {

            // The default filter is written into the caller's pageVM, so the caller sees the
            // changed Where after the call.
            if (string.IsNullOrWhiteSpace(pageVM.Where))
            {
                pageVM.Where = " where 1=1 ";
            }

            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
			        new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
			        new SqlParameter("@TableID", SqlDbType.VarChar,8000)};

            parameters[0].Value = pageVM.PageSize;
            parameters[1].Value = pageVM.PageIndex;
            parameters[2].Value = pageVM.Where;
            parameters[3].Value = "Pub_FingerGrantM";
            parameters[4].Value = "*";
            parameters[5].Value = pageVM.OrderByString;
            // AutoID is passed as the key column that the paging procedure uses, along with
            // OrderByString, to cut out the requested page.
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM> list = new System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
                // The total count from the second result table is passed back through RecordCount;
                // if ds is null, the caller's value is left unchanged.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        /// <summary>
        /// 获取所有的公共指纹模板
        /// </summary>
        public System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM> GetAll()
        {
            // Returns grants of every module type, sorted by name; mapping throws if any row lacks
            // a ModuleType.
            string sql = "select * from Pub_FingerGrantM order by GrantName ";
            DataSet ds = DbHelperMSSQL.Query(sql);
            System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM> list = new System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
            }
            return list;
        }
        /// <summary>
        /// 获取指定模块类型的公共指纹模板
        /// </summary>
        public System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM> GetGrantList(string moduleType)
        {
            // Same as GetAll but limited to a single module type; an unknown type gives an empty
            // list.
            string sql = "select * from Pub_FingerGrantM where ModuleType=@ModuleType order by GrantName ";

            SqlParameter[] parameters = {
			    new SqlParameter("@ModuleType", moduleType)};

            DataSet ds = DbHelperMSSQL.Query(sql,parameters);
            System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM> list = new System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
            }
            return list;
        }
        #endregion  ExtensionMethod

        #region methods
        private System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM> ConvertDtToList(DataTable dt)
        {
            // Each row goes through ConvertRowToEntity in table order, so one bad row aborts the
            // whole list.
            var rows = dt.AsEnumerable().ToList();
            var list = new System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM>();
            MELTERIA.Entity.Pub_FingerGrantM model;
            foreach (var row in rows)
            {
                model = ConvertRowToEntity(row);
                list.Add(model);
            }
            return list;
        }
        private MELTERIA.Entity.Pub_FingerGrantM ConvertRowToEntity(DataRow row)
        {
            // ModuleType is checked first because the entity constructor needs it; a null or empty
            // value throws ArgumentNullException named ModuleType.
            var moduleType = row.Field<string>("ModuleType");
            if (string.IsNullOrEmpty(moduleType))
            {
                throw new ArgumentNullException("ModuleType");
            }
            MELTERIA.Entity.Pub_FingerGrantM model = new MELTERIA.Entity.Pub_FingerGrantM(moduleType);
            model.AutoID = row.Field<int>("AutoID");
            model.GrantName = row.Field<string>("GrantName");
            model.Remark = row.Field<string>("Remark");
            // The column is read as a nullable smallint and widened to int?, e.g. 12 becomes 12
            // and DBNull stays null; a column of another type makes Field throw an
            // InvalidCastException.
            model.COperID = row.Field<short?>("COperID") == null ? (int?)null : row.Field<short?>("COperID");
            model.LMOperID = row.Field<short?>("LMOperID") == null ? (int?)null : row.Field<short?>("LMOperID");
            // The date columns are read as nullable, so DBNull becomes null rather than
            // DateTime.MinValue.
            model.CDateTime = row.Field<DateTime?>("CDateTime");
            model.LMDateTime = row.Field<DateTime?>("LMDateTime");            
            return model;
        }
        #endregion
    }
}
