/*
 * Reads and writes per-area third-party platform settings in the Cat_ThirdPlatform table, using
 * SQL text assembled in code. GetThirdPlatform passes this object to DBAccessor.Query as the row
 * processor, so each DataRow comes back through ProcessResultSet as a ThirdPlatformModel.
 * AddThirdPlatform and UpdateThirdPlatform first fill empty create and update dates, then build
 * statements with GetInsertSql and GetUpdateSql. The update runs one IF EXISTS batch that updates
 * or inserts by AreaID. Empty strings are written as NULL, except that the update skips an empty
 * Option1 for one platform code, keeping the stored value.
 */
using tordenia.os.Pub.ThirdPlatform;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// 第三方扫码平台交互参数
    /// </summary>
    public class ThirdPlatformDaoSqlServer : DaoBase , ThirdPlatformDao, DBResultSetProcessor
    {

        #region SQL处理
        /// <summary>
        /// 获取数据SQL语句--Cat_thirdPlatform
        /// </summary>
        private const string SQL_GET = @"
            SELECT AreaID,PlatformNo,AppID,AppSecret,ProductCode,PublicKey,PrivateKey,OtherKey,Url,Option1,AheadOfTimeOnRefreshAccessToken,IsEnabled
                   ,CUserID,CDateTime,LMUserID,LMDateTime
              FROM Cat_ThirdPlatform";

        /// <summary>
        /// 新增数据SQL语句--Cat_thirdPlatform
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_ThirdPlatform(AreaID,PlatformNo,AppID,AppSecret,ProductCode,PublicKey,PrivateKey,OtherKey,Url,Option1,AheadOfTimeOnRefreshAccessToken,IsEnabled
                        ,CUserID,CDateTime,LMUserID,LMDateTime)
            VALUES({0});";

        /// <summary>
        /// 处理结果集
        /// </summary>
        /// <param name="row">一行数据</param>
        /// <returns>实体模型</returns>
        public object ProcessResultSet(DataRow row)
        {
            // Every column named in SQL_GET is copied into a new ThirdPlatformModel; a column
            // dropped from the select list makes the DataRow indexer fail here.
            ThirdPlatformModel model = new ThirdPlatformModel();
            // AreaID has no DBNull check, so each returned row must carry a non-null AreaID.
            model.AreaID = Convert.ToInt32(row["AreaID"]);
            // Convert.ToString turns DBNull into an empty string, so each of the nine text columns
            // reads a NULL as "". The insert and update builders write "" back as NULL.
            model.PlatformNo = Convert.ToString(row["PlatformNo"]);
            model.AppID = Convert.ToString(row["AppID"]);
            model.AppSecret = Convert.ToString(row["AppSecret"]);
            model.ProductCode = Convert.ToString(row["ProductCode"]);
            model.PublicKey = Convert.ToString(row["PublicKey"]);
            model.PrivateKey = Convert.ToString(row["PrivateKey"]);
            model.OtherKey = Convert.ToString(row["OtherKey"]);
            model.Url = Convert.ToString(row["Url"]);
            model.Option1 = Convert.ToString(row["Option1"]);

            // A NULL leaves AheadOfTimeOnRefreshAccessToken at the value the new model starts
            // with; IsEnabled and the four audit columns below follow the same rule.
            if (DBNull.Value != row["AheadOfTimeOnRefreshAccessToken"])
            {
                model.AheadOfTimeOnRefreshAccessToken = Convert.ToInt32(row["AheadOfTimeOnRefreshAccessToken"]);
            }
            if (DBNull.Value != row["IsEnabled"])
            {
                model.IsEnabled = Convert.ToBoolean(row["IsEnabled"]);
            }

            //创建人、时间
            if (DBNull.Value != row["CUserID"])
            {
                // CUserID and CDateTime fill CreateOperID and CreateDate; LMUserID and LMDateTime
                // fill UpdateOperID and UpdateDate.
                model.CreateOperID = Convert.ToInt32(row["CUserID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            //最后修改人、时间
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

        #region 对数据库操作


        /// <summary>
        /// 获取第三方平台配置
        /// </summary>
        /// <param name="areaId">车场号</param>
        /// <returns>第三方平台配置</returns>
        public ThirdPlatformModel GetThirdPlatform(int areaId)
        {
            // areaId is an int formatted straight into the WHERE clause; for areaId 7 the query
            // ends with "FROM Cat_ThirdPlatform WHERE areaId = 7".
            String sql = String.Format("{0} WHERE areaId = {1}", SQL_GET, areaId);
            // Passing this as the processor makes DBAccessor.Query send each row through
            // ProcessResultSet before the result is cast to a List of ThirdPlatformModel.
            List<ThirdPlatformModel> array = (List<ThirdPlatformModel>)DBAccessor.Query<ThirdPlatformModel>(sql, this);
            // A null or empty result gives null; if several rows share the AreaID, only the first
            // is returned.
            if (array == null || array.Count == 0)
            {
                return null;
            }
            return array[0];
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="thirdPlatform">第三方平台配置model</param>
        /// <returns>执行结果</returns>
        public int AddThirdPlatform(ThirdPlatformModel thirdPlatform)
        {
            // A single timestamp gives CreateDate and UpdateDate the same value when both are
            // empty; the caller's model is changed in place.
            DateTime now = DateTime.Now;
            if (DateUtil.IsEmpty(thirdPlatform.CreateDate))
            {
                thirdPlatform.CreateDate = now;
            }
            if (DateUtil.IsEmpty(thirdPlatform.UpdateDate))
            {
                thirdPlatform.UpdateDate = now;
            }
            // Returns whatever DBAccessor.ExecuteNonQuery reports for the INSERT.
            return DBAccessor.ExecuteNonQuery(this.GetInsertSql(thirdPlatform));
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="thirdPlatform">第三方平台配置model</param>
        /// <returns>执行结果</returns>
        public virtual int UpdateThirdPlatform(ThirdPlatformModel thirdPlatform)
        {
            DateTime now = DateTime.Now;
            // CreateDate must be set even on update, because the insert branch of the batch writes
            // CDateTime.
            if (DateUtil.IsEmpty(thirdPlatform.CreateDate))
            {
                thirdPlatform.CreateDate = now;
            }
            if (DateUtil.IsEmpty(thirdPlatform.UpdateDate))
            {
                thirdPlatform.UpdateDate = now;
            }

            //如果源中有则修改，否则就新增
            string insertSql = GetInsertSql(thirdPlatform);
            // Both statements are built before sending, since the IF EXISTS test on the database
            // picks which one runs.
            string updateSql = GetUpdateSql(thirdPlatform);
            // For AreaID 7 the batch reads "IF EXISTS(SELECT AreaID FROM Cat_ThirdPlatform WHERE
            // AreaID=7) UPDATE Cat_ThirdPlatform SET ... WHERE AreaID=7 else INSERT INTO
            // Cat_ThirdPlatform(...) VALUES(7,...);", sent as one call.
            var sql = string.Format("IF EXISTS(SELECT AreaID FROM Cat_ThirdPlatform WHERE AreaID={0}) {1} else {2}", thirdPlatform.AreaID, updateSql, insertSql);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除配置
        /// </summary>
        /// <param name="areaId">车场号</param>
        /// <returns>执行结果</returns>
        public int DeleteThirdPlatform(int areaId)
        {
            // Removes every row with this AreaID and returns what DBAccessor.ExecuteNonQuery
            // reports.
            String sql = String.Format("DELETE FROM Cat_ThirdPlatform WHERE areaId = {0};" , areaId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        #endregion

        #region 拼sql

        /// <summary>
        /// 拼接insert语句
        /// </summary>
        /// <param name="ThirdPlatform">第三方平台配置model</param>
        /// <returns>insert语句</returns>
        protected string GetInsertSql(ThirdPlatformModel ThirdPlatform)
        {
            StringBuilder sb = new StringBuilder();
            // Values follow the 16-column order of SQL_INSERT, so a column change must be made in
            // both places. AreaID goes in as a bare number.
            sb.Append("").Append(ThirdPlatform.AreaID).Append(",");
            // A null or empty string becomes an unquoted null; any other string is wrapped in
            // single quotes around the text GetFieldValueSql returns. The same rule repeats for
            // each text column below.
            if (String.IsNullOrEmpty(ThirdPlatform.PlatformNo))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(this.GetFieldValueSql(ThirdPlatform.PlatformNo)).Append("',");
            }
            if (String.IsNullOrEmpty(ThirdPlatform.AppID))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(this.GetFieldValueSql(ThirdPlatform.AppID)).Append("',");
            }
            if (String.IsNullOrEmpty(ThirdPlatform.AppSecret))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(this.GetFieldValueSql(ThirdPlatform.AppSecret)).Append("',");
            }
            if (String.IsNullOrEmpty(ThirdPlatform.ProductCode))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(this.GetFieldValueSql(ThirdPlatform.ProductCode)).Append("',");
            }
            if (String.IsNullOrEmpty(ThirdPlatform.PublicKey))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(this.GetFieldValueSql(ThirdPlatform.PublicKey)).Append("',");
            }
            if (String.IsNullOrEmpty(ThirdPlatform.PrivateKey))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(this.GetFieldValueSql(ThirdPlatform.PrivateKey)).Append("',");
            }
            if (String.IsNullOrEmpty(ThirdPlatform.OtherKey))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(this.GetFieldValueSql(ThirdPlatform.OtherKey)).Append("',");
            }
            if (String.IsNullOrEmpty(ThirdPlatform.Url))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(this.GetFieldValueSql(ThirdPlatform.Url)).Append("',");
            }
            // Option1 follows the plain null rule here for every platform; only GetUpdateSql
            // treats one platform code differently.
            if (String.IsNullOrEmpty(ThirdPlatform.Option1))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(this.GetFieldValueSql(ThirdPlatform.Option1)).Append("',");
            }
            // AheadOfTimeOnRefreshAccessToken goes in as a bare integer, and IsEnabled as
            // GetFieldValueSql renders it, with no quotes added.
            sb.Append("").Append(ThirdPlatform.AheadOfTimeOnRefreshAccessToken).Append(",");
            sb.Append("").Append(this.GetFieldValueSql(ThirdPlatform.IsEnabled)).Append(",");


            // Operator IDs are bare numbers and dates come from GetFieldValueSql without added
            // quotes, matching the CUserID, CDateTime, LMUserID, LMDateTime column order.
            sb.Append("").Append(ThirdPlatform.CreateOperID).Append(",");
            sb.Append(this.GetFieldValueSql(ThirdPlatform.CreateDate)).Append(",");
            sb.Append("").Append(ThirdPlatform.UpdateOperID).Append(",");
            // The last value has no trailing comma, so the list closes cleanly inside VALUES(...).
            sb.Append(this.GetFieldValueSql(ThirdPlatform.UpdateDate)).Append("");


            // The assembled list replaces {0} in SQL_INSERT, which supplies the closing
            // parenthesis and semicolon.
            return string.Format(SQL_INSERT, sb.ToString());
        }

        /// <summary>
        /// 拼接update语句
        /// </summary>
        /// <param name="thirdPlatform">第三方平台配置model</param>
        /// <returns>update语句</returns>
        protected string GetUpdateSql(ThirdPlatformModel thirdPlatform)
        {
            // Each text assignment ends with a comma because the fixed assignments for
            // AheadOfTimeOnRefreshAccessToken, IsEnabled, LMUserID and LMDateTime always follow.
            StringBuilder sb = new StringBuilder("UPDATE Cat_ThirdPlatform SET ");
            // An empty string clears the stored column to NULL instead of leaving it unchanged;
            // Option1 below is the only exception.
            if (String.IsNullOrEmpty(thirdPlatform.PlatformNo))
            {
                sb.Append("PlatformNo=null,");
            }
            else
            {
                sb.Append("PlatformNo='").Append(this.GetFieldValueSql(thirdPlatform.PlatformNo)).Append("',");
            }
            if (String.IsNullOrEmpty(thirdPlatform.AppID))
            {
                sb.Append("AppID=null,");
            }
            else
            {
                sb.Append("AppID='").Append(this.GetFieldValueSql(thirdPlatform.AppID)).Append("',");
            }
            if (String.IsNullOrEmpty(thirdPlatform.AppSecret))
            {
                sb.Append("AppSecret=null,");
            }
            else
            {
                sb.Append("AppSecret='").Append(this.GetFieldValueSql(thirdPlatform.AppSecret)).Append("',");
            }
            if (String.IsNullOrEmpty(thirdPlatform.ProductCode))
            {
                sb.Append("ProductCode=null,");
            }
            else
            {
                sb.Append("ProductCode='").Append(this.GetFieldValueSql(thirdPlatform.ProductCode)).Append("',");
            }
            if (String.IsNullOrEmpty(thirdPlatform.PublicKey))
            {
                sb.Append("PublicKey=null,");
            }
            else
            {
                sb.Append("PublicKey='").Append(this.GetFieldValueSql(thirdPlatform.PublicKey)).Append("',");
            }
            if (String.IsNullOrEmpty(thirdPlatform.PrivateKey))
            {
                sb.Append("PrivateKey=null,");
            }
            else
            {
                sb.Append("PrivateKey='").Append(this.GetFieldValueSql(thirdPlatform.PrivateKey)).Append("',");
            }
            if (String.IsNullOrEmpty(thirdPlatform.OtherKey))
            {
                sb.Append("OtherKey=null,");
            }
            else
            {
                sb.Append("OtherKey='").Append(this.GetFieldValueSql(thirdPlatform.OtherKey)).Append("',");
            }
            if (String.IsNullOrEmpty(thirdPlatform.Url))
            {
                sb.Append("Url=null,");
            }
            else
            {
                sb.Append("Url='").Append(this.GetFieldValueSql(thirdPlatform.Url)).Append("',");
            }
            if (String.IsNullOrEmpty(thirdPlatform.Option1))
            {
                // When PlatformNo is "Belleno", an empty Option1 emits no assignment, so the stored
                // Option1 keeps its value. For every other platform, an empty Option1 clears the
                // column to NULL. The statement stays valid either way, because fixed assignments
                // always follow.
                if (!"Belleno".Equals(thirdPlatform.PlatformNo))
                {
                    // The comparison is case-sensitive and reads the model's PlatformNo, so a null
                    // PlatformNo or a code that differs only in letter case still takes this
                    // branch and clears Option1.
                    sb.Append("Option1=null,");
                }
            }
            else
            {
                sb.Append("Option1='").Append(this.GetFieldValueSql(thirdPlatform.Option1)).Append("',");
            }
            // AheadOfTimeOnRefreshAccessToken is written as a bare integer, and IsEnabled as
            // GetFieldValueSql renders it.
            sb.Append("AheadOfTimeOnRefreshAccessToken=").Append(thirdPlatform.AheadOfTimeOnRefreshAccessToken).Append(",");
            sb.Append("IsEnabled=").Append(this.GetFieldValueSql(thirdPlatform.IsEnabled)).Append(",");
            // CUserID and CDateTime are never in the SET list, so an update keeps the stored
            // creator and creation time.
            sb.Append("LMUserID=").Append(thirdPlatform.UpdateOperID).Append(",");
            sb.Append("LMDateTime=").Append(this.GetFieldValueSql(thirdPlatform.UpdateDate)).Append("");
            // The WHERE clause restricts the update to rows with this AreaID; nothing else in the
            // statement filters rows.
            sb.Append(string.Format(" WHERE AreaID={0}", thirdPlatform.AreaID));

            return sb.ToString();
        }
        #endregion
    }
}
