/*
 * Loads and saves a parking area's charging-platform settings in Cat_ChargingConfig. Every SQL
 * statement is built as text by string formatting. Reads are filtered by area and turned into
 * ChargingConfigModel objects by ProcessResultSet. Writes go through the shared builders
 * GetInsertSql and GetUpdateSql, and the MySql subclass reuses them. Before building SQL, both
 * write paths fill an empty CreateDate or UpdateDate with the current time. UpdateChargingConfig
 * is an upsert keyed by AreaID plus PlatformType: SQL Server does it in one IF EXISTS batch, and
 * the MySql subclass runs an update and falls back to an insert.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using System.Data.SqlClient;

namespace tordenia.os.CATone.Area
{
    public class ChargingConfigDaoSqlServer : DaoBase, ChargingConfigDao, DBResultSetProcessor
    {
        #region SQL语句

        /// <summary>
        /// The column list matches the fields read in ProcessResultSet. There is no WHERE clause,
        /// so callers append their own filter.
        /// </summary>
        private const string SQL_GET = @"
            SELECT AreaID,PlatformType,ParkCode,Secret,Remark,Enabled
                   ,CUserID,CDateTime,LMUserID,LMDateTime
              FROM Cat_ChargingConfig";

        /// <summary>
        /// {0} takes the ten comma-separated values from GetInsertSql, in the same column order as
        /// listed here.
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_ChargingConfig(AreaID,PlatformType,ParkCode,Secret,Remark,Enabled
                        ,CUserID,CDateTime,LMUserID,LMDateTime)
            VALUES({0});";
        #endregion

        #region 查询
        /// <summary>
        /// Called by DBAccessor.Query for each row, because the DAO passes itself as the row
        /// processor. AreaID is converted with no DBNull check, so that column must not be null.
        /// Secret and Remark pass through Convert.ToString, so a DBNull there becomes an empty
        /// string. For the other nullable columns, a null leaves the model's default value.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            ChargingConfigModel chargingConfig = new ChargingConfigModel();
            chargingConfig.AreaID = Convert.ToInt32(row["AreaID"]);
            if (DBNull.Value != row["PlatformType"])
                chargingConfig.PlatformType = Convert.ToInt32(row["PlatformType"]);
            if (DBNull.Value != row["ParkCode"])
                chargingConfig.ParkCode = Convert.ToString(row["ParkCode"]);
            chargingConfig.Secret = Convert.ToString(row["Secret"]);
            chargingConfig.Remark = Convert.ToString(row["Remark"]);
            if (DBNull.Value != row["Enabled"])
                chargingConfig.Enabled = Convert.ToBoolean(row["Enabled"]);
            if (DBNull.Value != row["CUserID"])
                chargingConfig.CreateOperID = Convert.ToInt32(row["CUserID"]);
            if (DBNull.Value != row["CDateTime"])
                chargingConfig.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            if (DBNull.Value != row["LMUserID"])
                chargingConfig.UpdateOperID = Convert.ToInt32(row["LMUserID"]);
            if (DBNull.Value != row["LMDateTime"])
                chargingConfig.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            return chargingConfig;
        }

        /// <summary>
        /// 获取收费平台配置信息
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public List<ChargingConfigModel> GetChargingConfigList(Int32 areaId)
        {
            // areaId is an int, so it is formatted as a bare number, e.g. areaId 7 gives "... FROM
            // Cat_ChargingConfig WHERE areaId = 7". The result can hold one row per PlatformType.
            string sql = string.Format("{0} WHERE areaId = {1}", SQL_GET, areaId);
            return this.DBAccessor.Query<ChargingConfigModel>(sql, this, 0);
        }        
        #endregion
        #region 增加、修改、删除
        /// <summary>
        /// 增加收费平台
        /// </summary>
        /// <param name="chargingConfig"></param>
        /// <returns></returns>
        public int AddChargingConfig(ChargingConfigModel chargingConfig)
        {
            // One timestamp is taken so that CreateDate and UpdateDate are equal when both start
            // empty.
            DateTime time = DateTime.Now;
            if (DateUtil.IsEmpty(chargingConfig.CreateDate)) chargingConfig.CreateDate = time;
            if (DateUtil.IsEmpty(chargingConfig.UpdateDate)) chargingConfig.UpdateDate = time;
            return this.DBAccessor.ExecuteNonQuery(GetInsertSql(chargingConfig));
        }

        /// <summary>
        /// 更新收费平台
        /// </summary>
        /// <param name="chargingConfig"></param>
        /// <returns></returns>
        public virtual int UpdateChargingConfig(ChargingConfigModel chargingConfig)
        {
            // As in AddChargingConfig, empty dates are filled first. The insert branch needs them,
            // and the update branch writes UpdateDate.
            DateTime time = DateTime.Now;
            if (DateUtil.IsEmpty(chargingConfig.CreateDate)) chargingConfig.CreateDate = time;
            if (DateUtil.IsEmpty(chargingConfig.UpdateDate)) chargingConfig.UpdateDate = time;
            // Both statements are built up front because SQL Server picks the branch inside a
            // single batch. For AreaID 5 and PlatformType 2 it sends "IF EXISTS(... AreaID=5 and
            // PlatformType=2) UPDATE ... else INSERT ...".
            string insertSql = GetInsertSql(chargingConfig);
            string updateSql = GetUpdateSql(chargingConfig);
            string sql = string.Format( "IF EXISTS(SELECT AreaID FROM Cat_ChargingConfig WHERE AreaID={0} and PlatformType={1}) {2} else {3}",
               chargingConfig.AreaID, chargingConfig.PlatformType, updateSql, insertSql);
            return this.DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 根据停车场id删除收费平台
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public int DeleteChargingConfig(Int32 areaId)
        {
            // Removes the rows for every platform type of the area, not just one.
            string sql = string.Format("DELETE FROM Cat_ChargingConfig WHERE areaId = {0};", areaId);
            return this.DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// The value order must match the column list in SQL_INSERT. Numeric ids are appended raw;
        /// strings go through GetFieldValueSqlEx, and booleans and dates through GetFieldValueSql.
        /// The method is protected so the MySql subclass can run the insert on its own.
        /// </summary>
        protected string GetInsertSql(ChargingConfigModel chargingConfig)
        {
            StringBuilder sbValueSql = new StringBuilder();
            sbValueSql.Append(chargingConfig.AreaID).Append(",");
            sbValueSql.Append(chargingConfig.PlatformType).Append(",");
            sbValueSql.Append(GetFieldValueSqlEx(chargingConfig.ParkCode)).Append(",");
            sbValueSql.Append(GetFieldValueSqlEx(chargingConfig.Secret)).Append(",");
            sbValueSql.Append(GetFieldValueSqlEx(chargingConfig.Remark)).Append(",");
            sbValueSql.Append(GetFieldValueSql(chargingConfig.Enabled)).Append(",");
            sbValueSql.Append(chargingConfig.CreateOperID).Append(",");
            sbValueSql.Append(GetFieldValueSql(chargingConfig.CreateDate)).Append(",");
            sbValueSql.Append(chargingConfig.UpdateOperID).Append(",");
            sbValueSql.Append(GetFieldValueSql(chargingConfig.UpdateDate));

            return string.Format(SQL_INSERT, sbValueSql.ToString());
        }

        /// <summary>
        /// Only the editable columns are set. AreaID and PlatformType are the key, and CUserID and
        /// CDateTime keep their stored values, so the creation audit survives updates.
        /// </summary>
        protected string GetUpdateSql(ChargingConfigModel chargingConfig)
        {
            StringBuilder sbSetSql = new StringBuilder("UPDATE Cat_ChargingConfig SET ");
            sbSetSql.Append("ParkCode=").Append(GetFieldValueSqlEx(chargingConfig.ParkCode)).Append(",");
            sbSetSql.Append("Secret=").Append(GetFieldValueSqlEx(chargingConfig.Secret)).Append(",");
            sbSetSql.Append("Remark=").Append(GetFieldValueSqlEx(chargingConfig.Remark)).Append(",");
            sbSetSql.Append("Enabled=").Append(GetFieldValueSql(chargingConfig.Enabled)).Append(",");
            sbSetSql.Append("LMUserID=").Append(chargingConfig.UpdateOperID).Append(",");
            sbSetSql.Append("LMDateTime=").Append(GetFieldValueSql(chargingConfig.UpdateDate));

            // The key used here is the same AreaID and PlatformType pair that the IF EXISTS test
            // and the MySql fallback rely on.
            sbSetSql.Append(string.Format(" WHERE AreaID={0} and PlatformType={1}", chargingConfig.AreaID, chargingConfig.PlatformType));
            return sbSetSql.ToString();
        }
        #endregion
    }

    /// <summary>
    /// MySql
    /// </summary>
    public class ChargingConfigDaoMySql : ChargingConfigDaoSqlServer
    {
        #region 增加、修改、删除
        /// <summary>
        /// 更新收费平台
        /// </summary>
        /// <param name="chargingConfig"></param>
        /// <returns></returns>
        public override int UpdateChargingConfig(ChargingConfigModel chargingConfig)
        {
            DateTime time = DateTime.Now;
            if (DateUtil.IsEmpty(chargingConfig.CreateDate)) chargingConfig.CreateDate = time;
            if (DateUtil.IsEmpty(chargingConfig.UpdateDate)) chargingConfig.UpdateDate = time;
            string updateSql = GetUpdateSql(chargingConfig);
            // MySql variant of the upsert: the update runs alone first, and when it reports no
            // affected rows the insert runs, so two statements are sent instead of one batch.
            int result = this.DBAccessor.ExecuteNonQuery(updateSql);
            if (result == 0)
            {
                string insertSql = GetInsertSql(chargingConfig);
                result = this.DBAccessor.ExecuteNonQuery(insertSql);
            }
            return result;
        }
        #endregion
    }
}
