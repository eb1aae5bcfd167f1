/*
 * Reads and writes Cat_SubSystemInfo rows. Queries combine SQL_GET with a WHERE built by GetWhere,
 * and pass this object to DBAccessor so ProcessResultSet maps each row to a SubSystemInfoModel.
 * Inserts and updates fill DBAccessor's shared parameter list by index, execute, and clear that
 * list in a finally block. The existence checks count matching rows and can exclude the row being
 * edited.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemInfo
{
    /// <summary>
    /// SQL Server access to Cat_SubSystemInfo. The MySQL DAO inherits everything here except list
    /// paging.
    /// Data access for Cat_SubSystemInfo rows; this class also maps each result row to a
    /// SubSystemInfoModel through ProcessResultSet.
    /// </summary>
    public partial class SubSystemInfoDaoSqlServer : DaoBase, SubSystemInfoDao, DBResultSetProcessor
    {
        #region sql语句
        /// <summary>
        /// Protected so the MySQL subclass can reuse it; its column names must match those read in
        /// ProcessResultSet.
        /// </summary>
        protected const string SQL_GET = @"SELECT AutoID,Code,Name,SiteAddress,TcpAddress,ComPassword,AutoRebootSite,Remark,CUserID,CDateTime,LMUserID,LMDateTime FROM Cat_SubSystemInfo";
        /// <summary>
        /// It has no FROM clause, because GetSubSystemInfoList appends a derived table over the
        /// filtered SQL_GET. This numbers the filtered rows by Name.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY Name)) AS RowNum,AutoID,Code,Name,SiteAddress,TcpAddress,ComPassword,AutoRebootSite,Remark,CUserID,CDateTime,LMUserID,LMDateTime";

        /// <summary>
        /// These are the eleven placeholders filled by AddSubSystemInfo, in the same order as its
        /// parameter indexes.
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_SubSystemInfo
                       (Code,Name,SiteAddress,TcpAddress,ComPassword,AutoRebootSite,Remark,CUserID,CDateTime,LMUserID,LMDateTime)
                 VALUES
                       (@Code,@Name,@SiteAddress,@TcpAddress,@ComPassword,@AutoRebootSite,@Remark,@CUserID,@CDateTime,@LMUserID,@LMDateTime)";

        /// <summary>
        /// CUserID and CDateTime are not in the SET list, so an update keeps the creation audit
        /// values.
        /// </summary>
        private const string SQL_UPDATE = @"
            UPDATE Cat_SubSystemInfo SET Code=@Code,Name=@Name,SiteAddress=@SiteAddress,TcpAddress=@TcpAddress,ComPassword=@ComPassword,AutoRebootSite=@AutoRebootSite
                         ,Remark=@Remark,LMUserID=@LMUserID,LMDateTime=@LMDateTime
                   WHERE AutoID=@AutoID";
        //要重启的子系统
        private const string SQL_GETNEDDRESTARTSYSTEM = @"SELECT * FROM Cat_SubSystemInfo WHERE COALESCE(AutoRebootSite,0) = 1 ";
        #endregion

        #region 实现DBResultSetProcessor接口
        /// <summary>
        /// AutoID and the string columns are converted without a null check, and Convert.ToString
        /// turns a DBNull into an empty string. The nullable columns are checked against DBNull, so
        /// their model properties keep defaults when the column is NULL.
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
            if(row["AutoRebootSite"] != DBNull.Value)
            {
                model.AutoRebootSite = Convert.ToBoolean(row["AutoRebootSite"]);
            }
            if (row["Remark"] != DBNull.Value)
            {
                model.Remark = Convert.ToString(row["Remark"]);
            }
            if (DBNull.Value != row["CUserID"])
            {
                model.CreateOperID = Convert.ToInt32(row["CUserID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                model.CreateDate =Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMUserID"])
            {
                model.UpdateOperID = Convert.ToInt32(row["LMUserID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            return model;
        }
        #endregion

        #region 实现SubSystemInfoDao接口
        /// <summary>
        /// 某个子系统Code是否已存在.
        /// </summary>
        /// <param name="code">子系统Code</param>
        /// <returns>true if SubSystemInfo exists, false otherwise.</returns>
        public virtual bool ExistsSubSystemInfo(string code)
        {
            // The code is passed through GetFieldValueSql before it goes inside the quotes; a null
            // or DBNull scalar counts as not existing.
            object objCount = DBAccessor.ExecuteScalar(string.Format("select count(*) from Cat_SubSystemInfo WHERE Code='{0}'", GetFieldValueSql(code)));
            return objCount != null && DBNull.Value != objCount && Convert.ToInt32(objCount) > 0;
        }

        /// <summary>
        /// 某个子系统Code是否已存在.
        /// </summary>
        /// <param name="autoId">子系统自动ID</param>
        /// <param name="code">子系统Code</param>
        /// <returns>true if SubSystemInfo exists, false otherwise.</returns>
        public virtual bool ExistsSubSystemInfo(long autoId, string code)
        {
            // The row with autoId is excluded, so an edited row does not match itself. For
            // example, if code "A" exists only on row 5, ExistsSubSystemInfo(5, "A") counts 0 and
            // returns false.
            object objCount = DBAccessor.ExecuteScalar(string.Format("select count(*) from Cat_SubSystemInfo WHERE Code='{0}' and AutoID<>{1}", GetFieldValueSql(code), autoId));
            return objCount != null && DBNull.Value != objCount && Convert.ToInt32(objCount) > 0;
        }

        /// <summary>
        /// 子系统名称是否已存在.
        /// </summary>
        /// <param name="autoId">子系统自动ID</param>
        /// <param name="name">子系统名称</param>
        /// <returns>true if SubSystemInfo exists, false otherwise.</returns>
        public virtual bool ExistsSubSystemInfoName(long autoId, string name)
        {
            // This is the same self-excluding check as above, applied to Name instead of Code.
            object objCount = DBAccessor.ExecuteScalar(string.Format("select count(*) from Cat_SubSystemInfo WHERE Name='{0}' and AutoID<>{1}", GetFieldValueSql(name), autoId));
            return objCount != null && DBNull.Value != objCount && Convert.ToInt32(objCount) > 0;
        }

        /// <summary>
        /// 获得子系统信息.
        /// </summary>
        /// <param name="autoId">子系统自动ID</param>
        /// <returns>The SubSystemInfo, null if it doesn't exist.</returns>
        public virtual SubSystemInfoModel GetSubSystemInfo(long autoId)
        {
            // AutoID should identify at most one row; only the first result is returned, or null
            // when there is none.
            List<SubSystemInfoModel> modelList = DBAccessor.Query<SubSystemInfoModel>(string.Format("{0} WHERE AutoID={1}", SQL_GET, autoId), this, 0);
            return modelList == null || modelList.Count == 0 ? null : modelList[0];
        }

        /// <summary>
        /// 获得子系统信息.
        /// </summary>
        /// <param name="code">子系统代号</param>
        /// <returns>The SubSystemInfo, null if it doesn't exist.</returns>
        public virtual SubSystemInfoModel GetSubSystemInfo(string code)
        {
            // Lookup by code also returns only the first match, or null.
            string sql = string.Format("{0} WHERE Code='{1}'", SQL_GET, GetFieldValueSql(code));
            List<SubSystemInfoModel> modelList = DBAccessor.Query<SubSystemInfoModel>(sql, this, 0);
            return modelList == null || modelList.Count == 0 ? null : modelList[0];
        }

        /// <summary>
        /// 获得子系统信息列表.
        /// </summary>
        /// <param name="condition">条件查询对象</param>
        /// <param name="queryFormat">分页查询格式化对象(传入该参数将实现分页查询，否则实现不分页查询)</param>
        /// <returns>The SubSystemInfo's List。</returns>
        public virtual DBQueryResult<SubSystemInfoModel> GetSubSystemInfoList(SubSystemInfoModel condition, DBQueryFormat queryFormat = null)
        {
            // With a null condition sqlWhere is empty, so both queries cover the whole table.
            string sqlWhere = GetWhere(condition);
            string sqlCount = string.Format("SELECT COUNT(1) AS rownum FROM Cat_SubSystemInfo {0}", sqlWhere);
            // For Code "X" this gives the ROW_NUMBER select FROM (SQL_GET WHERE 1=1 AND Code='X')
            // AS tempCat_SubSystemInfo, so the numbers run over the filtered rows only.
            string mainSql = string.Format("{0} FROM ({1} {2}) AS tempCat_SubSystemInfo", SQL_GET_WITH_ROWNUM, SQL_GET, sqlWhere); //该语句带滚动条件
            return DBAccessor.QueryWithFormat<SubSystemInfoModel>(sqlCount, mainSql, this, queryFormat);
        }

        /// <summary>
        /// 获得要重启的子系统信息列表.
        /// </summary>
        /// <returns>The SubSystemInfo's List。</returns>
        public virtual List<SubSystemInfoModel> GetNeedRestartSystem()
        {
            // Returns every row whose AutoRebootSite is 1; SELECT * works here because
            // ProcessResultSet reads columns by name.
            return DBAccessor.Query<SubSystemInfoModel>(SQL_GETNEDDRESTARTSYSTEM, this, 0);
        }

        /// <summary>
        /// 获得WHERE条件.
        /// </summary>
        /// <param name="condition">条件查询对象</param>
        /// <returns>Where</returns>
        protected virtual string GetWhere(SubSystemInfoModel condition)
        {
            StringBuilder sb = new StringBuilder();
            // A null condition yields an empty string and no WHERE at all; otherwise "WHERE 1=1"
            // lets each filter start with AND.
            if (condition != null)
            {
                sb.Append(" WHERE 1=1");
                if (!string.IsNullOrEmpty(condition.Code))
                {
                    sb.AppendFormat(" AND Code='{0}'", GetFieldValueSql(condition.Code));
                }
                if (!string.IsNullOrEmpty(condition.Name))
                {
                    // Name is a substring match, while Code above must match exactly.
                    sb.Append(" AND Name like '%").Append(GetFieldValueSql(condition.Name)).Append("%'");
                }
                if (condition.AutoRebootSite.HasValue)
                {
                    // A NULL AutoRebootSite is compared as 0.
                    sb.Append(string.Format(" AND COALESCE(AutoRebootSite,0)={0}", GetFieldValueSql(condition.AutoRebootSite.Value)));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 新增子系统信息.
        /// </summary>
        /// <param name="model">子系统信息</param>
        /// <returns>Return 1 if succeeded, 0 otherwise.</returns>
        public virtual int AddSubSystemInfo(SubSystemInfoModel model)
        {
            // Missing dates default to now, and UpdateDate copies CreateDate, so a new row starts
            // with equal create and update times.
            if (DateUtil.IsEmpty(model.CreateDate))
            {
                model.CreateDate = DateTime.Now;
            }
            if (DateUtil.IsEmpty(model.UpdateDate))
            {
                model.UpdateDate = model.CreateDate;
            }

            // The count must equal the number of AddParameters calls, and each index must stay
            // unique.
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
                // The new identity is written back to the model. The method returns 1 whenever no
                // exception is thrown.
                model.AutoID = DBAccessor.ExecuteIdentity(SQL_INSERT);
                return 1;
            }
            finally
            {
                // Clearing in finally keeps these parameters from reaching the next command, even
                // when the insert throws.
                DBAccessor.ClearParameters();
            }
        }

        /// <summary>
        /// 修改子系统信息.
        /// </summary>
        /// <param name="model">子系统信息</param>
        /// <returns>Return 1 if succeeded, 0 otherwise.</returns>
        public virtual int UpdateSubSystemInfo(SubSystemInfoModel model)
        {
            // Any UpdateDate the caller set is replaced with the current time.
            model.UpdateDate = DateTime.Now;
            // Ten parameters are used, because the creation user and time are not updated.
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
                // The result of ExecuteNonQuery is returned unchanged to the caller.
                return DBAccessor.ExecuteNonQuery(SQL_UPDATE);
            }
            finally
            {
                DBAccessor.ClearParameters();
            }
        }

        /// <summary>
        /// 删除某子系统信息.
        /// </summary>
        /// <param name="autoId">子系统自动ID</param>
        /// <returns>Return 1 if succeeded, 0 otherwise.</returns>
        public virtual int DeleteSubSystemInfo(long autoId)
        {
            // autoId is a long formatted as a number, and the shared parameter list is not used
            // here.
            string sql = string.Format("DELETE FROM Cat_SubSystemInfo WHERE AutoID={0}", autoId);
            return DBAccessor.ExecuteNonQuery(sql);
        }
        #endregion
    }
}
