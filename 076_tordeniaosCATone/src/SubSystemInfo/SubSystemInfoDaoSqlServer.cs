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
    /// </summary>
    public partial class SubSystemInfoDaoSqlServer : DaoBase, SubSystemInfoDao, DBResultSetProcessor
    {
        #region sql语句
        /// <summary>
        /// Protected so the MySQL subclass can build its own list query from the same column list.
        /// </summary>
        protected const string SQL_GET = @"SELECT AutoID,Code,Name,SiteAddress,TcpAddress,ComPassword,AutoRebootSite,Remark,CUserID,CDateTime,LMUserID,LMDateTime FROM Cat_SubSystemInfo";
        /// <summary>
        /// This holds only the select list. GetSubSystemInfoList appends FROM over a derived table
        /// of SQL_GET plus the filter, so RowNum numbers the filtered rows by Name.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY Name)) AS RowNum,AutoID,Code,Name,SiteAddress,TcpAddress,ComPassword,AutoRebootSite,Remark,CUserID,CDateTime,LMUserID,LMDateTime";

        private const string SQL_INSERT = @"
            INSERT INTO Cat_SubSystemInfo
                       (Code,Name,SiteAddress,TcpAddress,ComPassword,AutoRebootSite,Remark,CUserID,CDateTime,LMUserID,LMDateTime)
                 VALUES
                       (@Code,@Name,@SiteAddress,@TcpAddress,@ComPassword,@AutoRebootSite,@Remark,@CUserID,@CDateTime,@LMUserID,@LMDateTime)";

        /// <summary>
        /// The creator and creation time are left out, so an update never changes who created the
        /// row or when.
        /// </summary>
        private const string SQL_UPDATE = @"
            UPDATE Cat_SubSystemInfo SET Code=@Code,Name=@Name,SiteAddress=@SiteAddress,TcpAddress=@TcpAddress,ComPassword=@ComPassword,AutoRebootSite=@AutoRebootSite
                         ,Remark=@Remark,LMUserID=@LMUserID,LMDateTime=@LMDateTime
                   WHERE AutoID=@AutoID";
        //要重启的子系统
        private const string SQL_GETNEDDRESTARTSYSTEM = @"SELECT * FROM Cat_SubSystemInfo WHERE ISNULL(AutoRebootSite,0) = 1 ";

#endregion
#region 实现DBResultSetProcessor接口
        #endregion

        #region 实现SubSystemInfoDao接口
        /// <summary>
        /// 某个子系统Code是否已存在.
        /// </summary>
        /// <param name="code">子系统Code</param>
        /// <returns>true if SubSystemInfo exists, false otherwise.</returns>
        public virtual bool ExistsSubSystemInfo(string code)
        {
            // Matches by Code across all rows, for checks before an insert.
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
            // The row with autoId is excluded, so an update does not collide with itself.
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
            // Name uniqueness is checked only in this form, which excludes the given row.
            object objCount = DBAccessor.ExecuteScalar(string.Format("select count(*) from Cat_SubSystemInfo WHERE Name='{0}' and AutoID<>{1}", GetFieldValueSql(name), autoId));
            return objCount != null && DBNull.Value != objCount && Convert.ToInt32(objCount) > 0;
        }

        /// <summary>
        /// 获得要重启的子系统信息列表.
        /// </summary>
        /// <returns>The SubSystemInfo's List。</returns>
        public virtual List<SubSystemInfoModel> GetNeedRestartSystem()
        {
            return DBAccessor.Query<SubSystemInfoModel>(SQL_GETNEDDRESTARTSYSTEM, this, 0);
        }

        /// <summary>
        /// 删除某子系统信息.
        /// </summary>
        /// <param name="autoId">子系统自动ID</param>
        /// <returns>Return 1 if succeeded, 0 otherwise.</returns>
        public virtual int DeleteSubSystemInfo(long autoId)
        {
            string sql = string.Format("DELETE FROM Cat_SubSystemInfo WHERE AutoID={0}", autoId);
            // This returns the affected row count, which is 0 when the row is already gone.
            return DBAccessor.ExecuteNonQuery(sql);
        }
        #endregion
    }
}
