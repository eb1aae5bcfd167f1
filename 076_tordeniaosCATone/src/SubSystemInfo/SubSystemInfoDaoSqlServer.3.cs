using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Pub;
using System.Data;
using System.Data.SqlClient;

namespace tordenia.os.CATone.SubSystemInfo
{
    /// <summary>
    /// Data access for Cat_SubSystemInfo rows; this class also maps each result row to a
    /// SubSystemInfoModel through ProcessResultSet.
    /// </summary>
    public class SubSystemInfoDaoSqlServer : DaoBase, SubSystemInfoDao, DBResultSetProcessor
    {
        #region SQL定义

        /// <summary>
        /// Shared column list for every single-row and list read; it must stay in step with the
        /// columns ProcessResultSet reads, or the indexer lookups there throw.
        /// </summary>
        protected const string SQL_GET = "SELECT AutoID,Code,Name,SiteAddress,TcpAddress,ComPassword,AutoRebootSite,Remark,CUserID,CDateTime,LMUserID,LMDateTime FROM Cat_SubSystemInfo";

        /// <summary>
        /// Outer select of the paging query; it wraps SQL_GET as a derived table and numbers rows
        /// by Name so that page bounds can be applied to RowNum.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY Name)) AS RowNum,AutoID,Code,Name,SiteAddress,TcpAddress,ComPassword,AutoRebootSite,Remark,CUserID,CDateTime,LMUserID,LMDateTime";

        private const string SQL_INSERT = @"
            INSERT INTO Cat_SubSystemInfo
                       (Code,Name,SiteAddress,TcpAddress,ComPassword,AutoRebootSite,Remark,CUserID,CDateTime,LMUserID,LMDateTime)
                 VALUES
                       (@Code,@Name,@SiteAddress,@TcpAddress,@ComPassword,@AutoRebootSite,@Remark,@CUserID,@CDateTime,@LMUserID,@LMDateTime)";

        private const string SQL_UPDATE = @"
            UPDATE Cat_SubSystemInfo SET Code=@Code,Name=@Name,SiteAddress=@SiteAddress,TcpAddress=@TcpAddress,ComPassword=@ComPassword,AutoRebootSite=@AutoRebootSite
                         ,Remark=@Remark,LMUserID=@LMUserID,LMDateTime=@LMDateTime
                   WHERE AutoID=@AutoID";


        /// <summary>
        /// ISNULL treats a NULL AutoRebootSite as off, so only rows explicitly set to 1 are
        /// returned.
        /// </summary>
        private const string SQL_GETNEDDRESTARTSYSTEM = "SELECT * FROM Cat_SubSystemInfo WHERE ISNULL(AutoRebootSite,0) = 1 ";
        #endregion

        #region DBResultSetProcessor 成员

        /// <summary>
        /// AutoID, Code, Name, SiteAddress, TcpAddress and ComPassword are read without a DBNull
        /// check; NULL text columns come back as empty strings, while a NULL AutoID would throw.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            SubSystemInfoModel model = new SubSystemInfoModel();
            model.AutoID = Convert.ToInt64(row["AutoID"]);
            model.Code = Convert.ToString(row["Code"]);
            model.Name = Convert.ToString(row["Name"]);
            model.SiteAddress = Convert.ToString(row["SiteAddress"]);
            model.TcpAddress = Convert.ToString(row["TcpAddress"]);
            model.ComPassword = Convert.ToString(row["ComPassword"]);
            // AutoRebootSite is left unset when the column is NULL, so a condition built from this
            // model does not filter on it.
            if(row["AutoRebootSite"] != DBNull.Value)
            {
                model.AutoRebootSite = Convert.ToBoolean(row["AutoRebootSite"]);
            }
            if(row["Remark"] != DBNull.Value)
            {
                model.Remark = Convert.ToString(row["Remark"]);
            }
            if (DBNull.Value != row["CUserID"]) { model.CreateOperID = Convert.ToInt32(row["CUserID"]); }
            if (DBNull.Value != row["CDateTime"]) { model.CreateDate = Convert.ToDateTime(row["CDateTime"]); }
            if (DBNull.Value != row["LMUserID"]) { model.UpdateOperID = Convert.ToInt32(row["LMUserID"]); }
            if (DBNull.Value != row["LMDateTime"]) { model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]); }
            return model;
        }

        #endregion

        #region 自定义方法

        /// <summary>
        /// 从数据库中判断指定编码的站点是否存在
        /// </summary>
        /// <param name="code">站点编码</param>
        /// <returns></returns>
        public virtual bool ExistsSubSystemInfo(string code)
        {
            object scalar = DBAccessor.ExecuteScalar(string.Format("select count(*) from Cat_SubSystemInfo WHERE Code='{0}'", GetFieldValueSql(code)));
            // count(*) always yields a number, but null and DBNull are still checked before the
            // conversion.
            return (scalar != null && DBNull.Value != scalar && Convert.ToInt32(scalar) > 0);
        }

        /// <summary>
        /// 从数据库中判断编码为code的站点是否存在
        /// </summary>
        /// <param name="autoId">站点自增编号</param>
        /// <param name="code">站点编码</param>
        /// <returns></returns>
        public virtual bool ExistsSubSystemInfo(long autoId, string code)
        {
            // Excludes the row being edited, so saving a site under its own unchanged code does
            // not count as a duplicate.
            object scalar = DBAccessor.ExecuteScalar(string.Format("select count(*) from Cat_SubSystemInfo WHERE Code='{0}' and AutoID<>{1}", GetFieldValueSql(code), autoId));
            return (scalar != null && DBNull.Value != scalar && Convert.ToInt32(scalar) > 0);
        }
        /// <summary>
        /// 从数据库中判断名称为name的站点是否存在
        /// </summary>
        /// <param name="autoId">站点自增编号</param>
        /// <param name="name">站点名称</param>
        /// <returns></returns>
        public virtual bool ExistsSubSystemInfoName(long autoId, string name)
        {
            object scalar = DBAccessor.ExecuteScalar(string.Format("select count(*) from Cat_SubSystemInfo WHERE Name='{0}' and AutoID<>{1}", GetFieldValueSql(name), autoId));
            return (scalar != null && DBNull.Value != scalar && Convert.ToInt32(scalar) > 0);
        }

        /// <summary>
        ///  从数据库中检索指定自增编号的站点
        /// </summary>
        /// <param name="autoId">站点自增编号</param>
        /// <returns></returns>
        public virtual SubSystemInfoModel GetSubSystemInfo(long autoId)
        {
            List<SubSystemInfoModel> models = DBAccessor.Query<SubSystemInfoModel>(string.Format("{0} WHERE AutoID={1}", SQL_GET, autoId), this);
            return (models != null && models.Count > 0) ? models[0] : null;
        }

        /// <summary>
        ///  从数据库中检索指定编码的站点
        /// </summary>
        /// <param name="code">站点编码</param>
        /// <returns></returns>
        public virtual SubSystemInfoModel GetSubSystemInfo(string code)
        {
            string sql = string.Format("{0} WHERE Code='{1}'", SQL_GET, GetFieldValueSql(code));
            List<SubSystemInfoModel> models = DBAccessor.Query<SubSystemInfoModel>(sql, this);
            return (models != null && models.Count > 0) ? models[0] : null;
        }

        /// <summary>
        ///  从数据库中检索符合条件的站点
        /// </summary>
        /// <param name="condition">检索条件</param>
        /// <param name="queryFormat">分页格式</param>
        /// <returns></returns>
        public virtual DBQueryResult<SubSystemInfoModel> GetSubSystemInfoList(SubSystemInfoModel condition, DBQueryFormat queryFormat = null)
        {
            string sqlWhere = GetWhere(condition);
            string sqlWithoutRowNumber = string.Format("SELECT COUNT(1) AS rownum FROM Cat_SubSystemInfo {0}", sqlWhere);
            // The WHERE clause sits inside the derived table, so rows are filtered before they are
            // numbered.
            string sqlWithRowNumber = string.Format("{0} FROM ({1} {2}) AS tempCat_SubSystemInfo", SQL_GET_WITH_ROWNUM, SQL_GET, sqlWhere);
            return DBAccessor.QueryWithFormat<SubSystemInfoModel>(sqlWithoutRowNumber, sqlWithRowNumber, this, queryFormat);
        }

        public virtual List<SubSystemInfoModel> GetNeedRestartSystem()
        {
            return DBAccessor.Query<SubSystemInfoModel>(SQL_GETNEDDRESTARTSYSTEM, this);
        }

        /// <summary>
        /// 将检索条件转换为SQL语句的Where部分
        /// </summary>
        /// <param name="condition">检索条件</param>
        /// <returns></returns>
        protected virtual string GetWhere(SubSystemInfoModel condition)
        {
            StringBuilder sql = new StringBuilder();
            // A null condition gives an empty string, so the list query and the count run over the
            // whole table.
            if (condition != null)
            {
                // The 1=1 lets every later filter start with AND, whichever of them apply.
                sql.Append(" WHERE 1=1");

                if (!string.IsNullOrEmpty(condition.Code))
                {
                    sql.AppendFormat(" AND Code='{0}'", GetFieldValueSql(condition.Code));
                }

                if (!string.IsNullOrEmpty(condition.Name))
                {
                    // Name is a substring match while Code is an exact match.
                    sql.Append(" AND Name like '%").Append(GetFieldValueSql(condition.Name)).Append("%'");
                }

                if (condition.AutoRebootSite != null)
                {
                    sql.Append(string.Format(" AND isnull(AutoRebootSite,0)={0}", GetFieldValueSql((bool)condition.AutoRebootSite)));
                }
            }
            return sql.ToString();
        }

        /// <summary>
        /// 添加站点
        /// </summary>
        /// <param name="model">站点</param>
        /// <returns>影响行数</returns>
        public virtual int AddSubSystemInfo(SubSystemInfoModel model)
        {
            // A missing create date becomes now, and a missing update date then copies it, so a
            // new row starts with equal timestamps.
            if (DateUtil.IsEmpty(model.CreateDate)) { model.CreateDate = DateTime.Now; }
            if (DateUtil.IsEmpty(model.UpdateDate)) { model.UpdateDate = model.CreateDate; }

            // The count must equal the number of AddParameters calls, and the indexes must run 0
            // to 10 without gaps.
            DBAccessor.CreateParameters(11);
            DBAccessor.AddParameters(0, "@Code", model.Code);
            DBAccessor.AddParameters(1, "@Name", model.Name);
            DBAccessor.AddParameters(2, "@SiteAddress", model.SiteAddress);
            DBAccessor.AddParameters(3, "@TcpAddress", model.TcpAddress);
            DBAccessor.AddParameters(4, "@ComPassword", model.ComPassword);
            DBAccessor.AddParameters(5, "@AutoRebootSite", model.AutoRebootSite);
            DBAccessor.AddParameters(6, "@Remark", model.Remark);
            DBAccessor.AddParameters(7, "@CUserID", model.CreateOperID);
            DBAccessor.AddParameters(8, "@CDateTime", model.CreateDate);
            DBAccessor.AddParameters(9, "@LMUserID", model.UpdateOperID);
            DBAccessor.AddParameters(10, "@LMDateTime", model.UpdateDate);
            try
            {
                return DBAccessor.ExecuteNonQuery(SQL_INSERT);
            }
            finally
            {
                // Parameters stay on the shared accessor, so they are cleared even when the insert
                // throws; otherwise they would leak into the next command.
                DBAccessor.ClearParameters();
            }
        }

        /// <summary>
        /// 修改站点
        /// </summary>
        /// <param name="model">站点信息</param>
        /// <returns>影响行数</returns>
        public virtual int UpdateSubSystemInfo(SubSystemInfoModel model)
        {
            // Every update stamps the current time, overwriting any LMDateTime the caller set, and
            // CUserID and CDateTime are never changed here.
            model.UpdateDate = DateTime.Now;
            DBAccessor.CreateParameters(10);
            DBAccessor.AddParameters(0, "@Code", model.Code);
            DBAccessor.AddParameters(1, "@Name", model.Name);
            DBAccessor.AddParameters(2, "@SiteAddress", model.SiteAddress);
            DBAccessor.AddParameters(3, "@TcpAddress", model.TcpAddress);
            DBAccessor.AddParameters(4, "@ComPassword", model.ComPassword);
            DBAccessor.AddParameters(5, "@AutoRebootSite", model.AutoRebootSite);
            DBAccessor.AddParameters(6, "@Remark", model.Remark);
            DBAccessor.AddParameters(7, "@LMUserID", model.UpdateOperID);
            DBAccessor.AddParameters(8, "@LMDateTime", model.UpdateDate);
            DBAccessor.AddParameters(9, "@AutoID", model.AutoID);
            try
            {
                return DBAccessor.ExecuteNonQuery(SQL_UPDATE);
            }
            finally
            {
                DBAccessor.ClearParameters();
            }
        }

        public virtual int DeleteSubSystemInfo(long autoId)
        {
            string sql = string.Format("DELETE FROM Cat_SubSystemInfo WHERE AutoID={0}", autoId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        #endregion
    }
}
