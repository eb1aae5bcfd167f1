/*
 * Looks up and deletes rows of Cat_DynamicCode through the DBAccessor inherited from DaoBase. The
 * lookup and the delete-by-code bind the code as a parameter: CreateParameters sizes the parameter
 * set, AddParameters fills slot 0, and ClearParameters is called after execution. The expired-row
 * delete takes no parameters and instead embeds the current time as SQL text. The class passes
 * itself to Query as the row processor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using tordenia.os.Util;

namespace tordenia.os.CATone.DynamicCode
{
    /// <summary>
    /// 动态口令信息DAO  (SQLServer实现)
    /// </summary>
    public partial class DynamicCodeDaoSqlServer : DaoBase, DynamicCodeDao, DBResultSetProcessor
    {
        /// <summary>
        /// 根据条件查询记录
        /// </summary>
        protected const string SQL_GET = @"
                SELECT AutoID,DynamicCode,AreaID,CtrlDeviceID,UseDate,ExpireDate,CreateDate
                  FROM Cat_DynamicCode a";

        /// <summary>
        /// 根据条件向数据库查询数据
        /// 返回带行号序号
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY CreateDate DESC)) AS RowNum,AutoID,DynamicCode,AreaID,CtrlDeviceID,UseDate,ExpireDate,CreateDate";

        /// <summary>
        /// 添加数据
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_DynamicCode
                       (DynamicCode,AreaID,CtrlDeviceID,UseDate,ExpireDate,CreateDate)
                 VALUES
                       (@DynamicCode,@AreaID,@CtrlDeviceID,@UseDate,@ExpireDate,@CreateDate)";

#region DBResultSetProcessor 成员
        #endregion

        #region DynamicCodeDao 成员

        /// <summary>
        /// 根据动态密码获取数据
        /// </summary>
        public virtual DynamicCodeModel GetDynamicCode(string dynamicCode)
        {
            // Appends a filter to SQL_GET and binds the code as @DynamicCode instead of
            // concatenating it.
            string sql = string.Format("{0} WHERE DynamicCode=@DynamicCode", SQL_GET);
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@DynamicCode", dynamicCode);
            IList<DynamicCodeModel> list = DBAccessor.Query<DynamicCodeModel>(sql, this, 0);
            // A null or empty result gives null; if several rows share the code, only the first is
            // returned.
            DynamicCodeModel model = list == null || list.Count == 0 ? null : list[0];
            this.DBAccessor.ClearParameters();
            return model;
        }

        /// <summary>
        /// 删除已过期的动态口令
        /// </summary>
        public int DeleteExpireDynamicCode()
        {
            // The cutoff is DateTime.Now on the application host, rendered into SQL text by
            // GetFieldValueSql; the strict < keeps rows expiring exactly at the cutoff.
            string sql = string.Format("DELETE FROM Cat_DynamicCode WHERE ExpireDate<{0}", this.GetFieldValueSql(DateTime.Now));
            // Returns the row count from ExecuteNonQuery, 0 when nothing had expired.
            int effectNum = DBAccessor.ExecuteNonQuery(sql);
            return effectNum;
        }

        /// <summary>
        /// 删除动态口令
        /// <param name="dynamicCode">动态口令编码</param>
        /// </summary>
        public int DeleteDynamicCode(string dynamicCode)
        {
            string sql = "DELETE FROM Cat_DynamicCode WHERE DynamicCode=@DynamicCode";
            DBAccessor.CreateParameters(1);
            // A null code is bound as an empty string, so only rows whose DynamicCode is empty
            // would be deleted.
            DBAccessor.AddParameters(0, "@DynamicCode", dynamicCode ?? string.Empty);
            int effectNum = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return effectNum;
        }
        #endregion
    }


}
