/*
 * Manages grant headers in the Acss_VGrantM table, mostly with parameterized SQL written in this
 * class; only paging uses the shared Pageation procedure. Every read fills a DataSet, and its rows
 * pass through ConvertDtToList and ConvertRowToEntity, the one place where column types are mapped
 * onto the entity. Delete passes the statements that remove a grant's Acss_VGrantD detail rows and
 * its header to ExecuteSqlTran in a single call. IsUsed reports whether any Acss_FaceEnroll row
 * refers to a grant, and Exists checks name uniqueness, so a caller can run these queries before
 * Delete, Add or Update. The class keeps no state.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;//Please add references
using System.Linq;
using System.Collections.Generic;
using Dapper;
using TordeNia.CardSystem.Function;
using System.Text;
using ALROREN.AM.Entity;
using ALROREN.AM.Interface;

namespace ALROREN.AM.DAL
{
    /// <summary>
    /// Unlike the area and group classes, it builds SQL text itself and maps rows by hand instead
    /// of calling entity constructors.
    /// </summary>
    public class Acss_VGrantM : IAcss_VGrantM
    {
        public Acss_VGrantM()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该Grant信息
        /// </summary>
        /// <param name="GrantName">权限名称</param>
        /// <param name="AutoID">检查的权限信息ID（修改时检查）</param>
        public bool Exists(string GrantName, int AutoID)
        {
            // Always leaves out the row whose AutoID is passed in. An edit therefore passes its
            // own id, while a check for a new grant must pass an id that matches no row. Example:
            // renaming grant 7 to a name held by grant 9 returns true.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_VGrantM");
            strSql.Append(" where GrantName=@GrantName and AutoID<>@AutoID ");
            SqlParameter[] parameters = { new SqlParameter("@GrantName", SqlDbType.VarChar,20),
                                        new SqlParameter("@AutoID", SqlDbType.Int,4)};
            parameters[0].Value = GrantName;
            parameters[1].Value = AutoID;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        public bool IsUsed(int grantId)
        {
            // The count is 1 only when the grant exists and at least one Acss_FaceEnroll row has
            // that GrantID, so a grant id that matches no row also gives false.
            string strSql = (@"select count(m.AutoID) from Acss_VGrantM m
                          where exists(select * from Acss_FaceEnroll e where e.GrantID=m.AutoID)
                          and m.AutoID=@GrantID ");
            SqlParameter[] parameters = { 
                                        new SqlParameter("@GrantID", grantId)};
                                        
            // A count query always returns one number, so the conversion has a value to work on.
            object count = DbHelperMSSQL.GetSingle(strSql, parameters);
            return Convert.ToInt32(count) > 0;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_VGrantM model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Acss_VGrantM(");
            strSql.Append("GrantName,Remark,COperID,CDateTime,LMOperID,LMDateTime)");
            strSql.Append(" values (");
            strSql.Append("@GrantName,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime)");
            // Selecting @@IDENTITY right after the insert makes GetSingle return the new AutoID in
            // the same round trip.
            strSql.Append(";select @@IDENTITY");
            // Slots are positional: index 0 to 5 must match the assignments below; AutoID is not
            // sent because the insert leaves it to the table.
            SqlParameter[] parameters = {
					new SqlParameter("@GrantName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.GrantName;
            parameters[1].Value = model.Remark;
            parameters[2].Value = model.COperID;
            parameters[3].Value = model.CDateTime;
            parameters[4].Value = model.LMOperID;
            parameters[5].Value = model.LMDateTime;

            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar becomes 0, so a return of 0 means no id came back.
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
        public bool Update(ALROREN.AM.Entity.Acss_VGrantM model)
        {
            // Every column is overwritten, including the creation operator and time. The model
            // must therefore carry the original COperID and CDateTime, or those values are
            // replaced.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Acss_VGrantM set ");
            strSql.Append("Remark=@Remark,");
            strSql.Append("GrantName=@GrantName,");

            strSql.Append("COperID=@COperID,");
            strSql.Append("CDateTime=@CDateTime,");
            strSql.Append("LMOperID=@LMOperID,");
            strSql.Append("LMDateTime=@LMDateTime");
            strSql.Append(" where AutoID=@AutoID");
            // The parameters are matched by name, so their order need not follow the SET list;
            // each type is inferred from the model value.
            SqlParameter[] parameters = {
					new SqlParameter("@Remark", model.Remark),
					new SqlParameter("@COperID", model.COperID),
					new SqlParameter("@CDateTime", model.CDateTime),
					new SqlParameter("@LMOperID", model.LMOperID),
					new SqlParameter("@LMDateTime", model.LMDateTime),
					new SqlParameter("@AutoID", model.AutoID),
					new SqlParameter("@GrantName", model.GrantName)};

            // False when the helper reports no rows affected, for example when no grant has the
            // given AutoID.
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
        public bool Delete(int AutoID)
        {
            // Each Hashtable key is one SQL statement and its value is that statement's parameter
            // array.
            Hashtable ht = new Hashtable();

            // Detail rows are found by GrantID, which holds the header's AutoID.
            ht.Add("delete from Acss_VGrantD where GrantID=@GrantID ", new SqlParameter[] { new SqlParameter("@GrantID", AutoID) });
            ht.Add("delete from Acss_VGrantM where AutoID=@AutoID ",   new SqlParameter[] { new SqlParameter("@AutoID", AutoID) });

            DbHelperMSSQL.ExecuteSqlTran(ht);

            return true;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ALROREN.AM.Entity.Acss_VGrantM GetModel(int AutoID)
        {
            StringBuilder strSql = new StringBuilder();
            // The top 1 with an AutoID filter returns at most one row, and ConvertRowToEntity
            // reads exactly this column list.
            strSql.Append("select  top 1 AutoID,GrantName,Remark,COperID,CDateTime,LMOperID,LMDateTime from Acss_VGrantM ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            ALROREN.AM.Entity.Acss_VGrantM model = new ALROREN.AM.Entity.Acss_VGrantM();
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            
            // No row means no grant has that id, so null is returned.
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
        /// 根据grant name 获得一个对象实体
        /// </summary>
        public ALROREN.AM.Entity.Acss_VGrantM GetModelByGrantName(string grantName)
        {
            StringBuilder strSql = new StringBuilder();
            // If several grants share a name, top 1 with no order by returns one of them, and
            // which one is not fixed.
            strSql.Append("select  top 1 AutoID,GrantName,Remark,COperID,CDateTime,LMOperID,LMDateTime from Acss_VGrantM ");
            strSql.Append(" where GrantName=@GrantName ");
            // The parameter's type and size are inferred from the string.
            SqlParameter[] parameters = {
					new SqlParameter("@GrantName", grantName)};
              
            ALROREN.AM.Entity.Acss_VGrantM model = new ALROREN.AM.Entity.Acss_VGrantM();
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

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public List<ALROREN.AM.Entity.Acss_VGrantM> GetListByPage(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes a clause that is true for every row. Any other filter is
            // passed on unchanged, so it must start with where.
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
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)			};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_VGrantM";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // AutoID is sent as @TableID for the paging procedure.
            parameters[6].Value = "AutoID";

            DataSet set = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            List<ALROREN.AM.Entity.Acss_VGrantM> list = new List<ALROREN.AM.Entity.Acss_VGrantM>();
            if (set != null)
            {
                if (set.Tables[0] != null)
                {
                    // Page rows go through ConvertDtToList, so the procedure's result must contain
                    // every column that ConvertRowToEntity reads; selecting * meets this.
                    list = ConvertDtToList(set.Tables[0]); 
                }
                // RecordCount comes from the first cell of the second table and is set only when a
                // DataSet was returned.
                RecordCount = Convert.ToInt32(set.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        public List<ALROREN.AM.Entity.Acss_VGrantM> GetAll()
        {
            // Reads every grant, sorted by name and without paging; an empty table gives an empty
            // list.
            string strSql = ("select AutoID,GrantName,Remark,COperID,CDateTime,LMOperID,LMDateTime from Acss_VGrantM order by GrantName ");

            DataSet set = DbHelperMSSQL.Query(strSql);
            List<ALROREN.AM.Entity.Acss_VGrantM> list = new List<ALROREN.AM.Entity.Acss_VGrantM>();
            if (set != null)
            {
                if (set.Tables[0] != null)
                {
                    list = ConvertDtToList(set.Tables[0]);
                }
            }
            return list;
        }
        #endregion  BasicMethod
        private List<ALROREN.AM.Entity.Acss_VGrantM> ConvertDtToList(DataTable dt) 
        {
            // ToList copies the row sequence once before the loop; AsEnumerable comes from the
            // DataSet extensions to LINQ.
            List<DataRow> rows = dt.AsEnumerable().ToList();
            List<ALROREN.AM.Entity.Acss_VGrantM> list = new List<ALROREN.AM.Entity.Acss_VGrantM>();

            foreach (DataRow dr in rows)
            {
                var model = ConvertRowToEntity(dr);
           
                list.Add(model);
            }

            return list;
        }

        private ALROREN.AM.Entity.Acss_VGrantM ConvertRowToEntity(DataRow row)
        {

            // Field<T> casts each column directly. AutoID must therefore be a non-null int, and
            // the operator ids must be SmallInt columns read as short? and widened to int?.
            // Example: a stored 12 becomes 12, and NULL stays null. A DBNull in a nullable field
            // becomes null, but in AutoID it throws.
            var model = new ALROREN.AM.Entity.Acss_VGrantM
            {
                AutoID = row.Field<int>("AutoID"),
                GrantName = row.Field<string>("GrantName"),
                Remark = row.Field<string>("Remark"),
                COperID = row.Field<short?>("COperID") == null ? null : (int?)row.Field<short?>("COperID"),
                LMOperID = row.Field<short?>("LMOperID") == null ? null : (int?)row.Field<short?>("LMOperID"),
                CDateTime = row.Field<DateTime?>("CDateTime"),
                LMDateTime = row.Field<DateTime?>("LMDateTime"),
            };

            return model;

        }
        
    }
}
