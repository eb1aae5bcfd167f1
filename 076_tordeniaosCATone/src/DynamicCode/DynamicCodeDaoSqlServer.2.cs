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
                SELECT DynamicCode,AreaID,CtrlDeviceID,UseDate,ExpireDate,CDateTime
                  FROM Cat_DynamicCodes a";

        /// <summary>
        /// 根据条件向数据库查询数据
        /// 返回带行号序号
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY CDateTime DESC)) AS RowNum,DynamicCode,AreaID,CtrlDeviceID,UseDate,ExpireDate,CDateTime";

        /// <summary>
        /// 添加数据
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_DynamicCodes
                       (DynamicCode,AreaID,CtrlDeviceID,UseDate,ExpireDate,CDateTime)
                 VALUES
                       (@DynamicCode,@AreaID,@CtrlDeviceID,@UseDate,@ExpireDate,@CDateTime)";

        #region DBResultSetProcessor 成员

        /// <summary>
        /// 将数据库的一条记录的内容制动转换为类对象
        /// </summary>
        /// <param name="row">数据表一行数据</param>
        /// <returns>动态口令信息</returns>
        public object ProcessResultSet(DataRow row)
        {
            DynamicCodeModel model = new DynamicCodeModel();
            // Nullable columns are copied only when they are not DBNull. A null column leaves the
            // model's default value in place.
            if (row["AreaID"] != DBNull.Value)
            {
                model.AreaID = Convert.ToInt32(row["AreaID"]);
            }
            // Convert.ToString turns DBNull into an empty string, so a null code reads as "" and
            // not as null.
            model.DynamicCode = Convert.ToString(row["DynamicCode"]);
            if (row["CtrlDeviceID"] != DBNull.Value)
            {
                model.CtrlDeviceID = Convert.ToInt32(row["CtrlDeviceID"]);
            }
            if (row["UseDate"] != DBNull.Value)
            {
                model.UseDate = Convert.ToDateTime(row["UseDate"]);
            }
            if (row["ExpireDate"] != DBNull.Value)
            {
                model.ExpireDate = Convert.ToDateTime(row["ExpireDate"]);
            }
            if (row["CDateTime"] != DBNull.Value)
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            return model;
        }
        #endregion

        #region DynamicCodeDao 成员

        /// <summary>
        /// 根据动态密码获取数据
        /// </summary>
        public virtual DynamicCodeModel GetDynamicCode(string dynamicCode)
        {
            // The code is passed as a parameter. Only the first matching row is returned, and null
            // is returned when nothing matches.
            string sql = string.Format("{0} WHERE DynamicCode=@DynamicCode", SQL_GET);
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@DynamicCode", dynamicCode);
            IList<DynamicCodeModel> list = DBAccessor.Query<DynamicCodeModel>(sql, this, 0);
            DynamicCodeModel model = list == null || list.Count == 0 ? null : list[0];
            // Parameters are cleared only after the query succeeds. If Query throws, they stay on
            // DBAccessor for the next call.
            this.DBAccessor.ClearParameters();
            return model;
        }

        /// <summary>
        /// 按条件查询动态口令
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="queryFormat">分页查询格式</param>
        /// <returns>动态口令</returns>
        public virtual DBQueryResult<DynamicCodeModel> GetDynamicCodeList(DynamicCodeModel condition, DBQueryFormat queryFormat = null)
        {
            StringBuilder whereSql = new StringBuilder();
            if (condition != null)
            {
                // When condition is null, no WHERE clause is added and every row is counted and
                // returned.
                whereSql.Append(" WHERE 1=1");
                if (condition.AreaID > 0)
                {
                    // An AreaID of zero or less means "any area".
                    whereSql.Append(" AND AreaID=").Append(condition.AreaID);
                }
                if (!string.IsNullOrEmpty(condition.DynamicCode))
                {
                    // The code value is inlined as a literal through GetFieldValueSql and is not
                    // bound as a parameter.
                    whereSql.Append(" AND DynamicCode='").Append(this.GetFieldValueSql(condition.DynamicCode)).Append("'");
                }

                if (condition.CreateDateStart.HasValue)
                {
                    // Both date bounds are inclusive. For example, a range from 01:00 to 02:00
                    // also matches rows created exactly at 02:00.
                    whereSql.Append(string.Format(" AND CDateTime>={0}", this.GetFieldValueSql(condition.CreateDateStart.Value)));
                }

                if (condition.CreateDateEnd.HasValue)
                {
                    whereSql.Append(string.Format(" AND CDateTime<={0}", this.GetFieldValueSql(condition.CreateDateEnd.Value)));
                }
            }

            // The count query and the page query must use the same WHERE text, or the total will
            // not match the rows that can be paged.
            string sqlCount = string.Format("SELECT COUNT(1) AS rownum FROM Cat_DynamicCodes {0}", whereSql.ToString());

            // SQL_GET is wrapped in a derived table so that ROW_NUMBER, ordered by CDateTime
            // descending, can number the filtered rows for paging.
            string sql = string.Format("{0} FROM ({1} {2}) AS tempCat_DynamicCodes", SQL_GET_WITH_ROWNUM, SQL_GET, whereSql.ToString());
            return this.DBAccessor.QueryWithFormat<DynamicCodeModel>(sqlCount, sql, this, queryFormat);
        }

        /// <summary>
        /// 删除已过期的动态口令
        /// </summary>
        public int DeleteExpireDynamicCode()
        {
            // The cutoff is the server's local DateTime.Now. Codes that expire exactly at this
            // moment are kept because the comparison is strict.
            string sql = string.Format("DELETE FROM Cat_DynamicCodes WHERE ExpireDate<{0}", this.GetFieldValueSql(DateTime.Now));
            int effectNum = DBAccessor.ExecuteNonQuery(sql);
            return effectNum;
        }

        /// <summary>
        /// 删除动态口令
        /// <param name="dynamicCode">动态口令编码</param>
        /// </summary>
        public int DeleteDynamicCode(string dynamicCode)
        {
            string sql = "DELETE FROM Cat_DynamicCodes WHERE DynamicCode=@DynamicCode";
            DBAccessor.CreateParameters(1);
            // A null code is replaced by an empty string, so passing null deletes only rows whose
            // code is "".
            DBAccessor.AddParameters(0, "@DynamicCode", dynamicCode ?? string.Empty);
            int effectNum = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return effectNum;
        }
        #endregion
    }


}
