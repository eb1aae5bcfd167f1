/*
 * Maps the Cat_AdConfig table to AdConfigModel objects for Sql Server by building SQL text through
 * string formatting and running it on the inherited DBAccessor. Reads combine the shared SQL_GET
 * column list with a WHERE clause, and ProcessResultSet turns each returned row into a model.
 * Inserts and updates first stamp empty create and update dates with the current time, then build
 * their statements value by value with GetInsertSql or GetUpdateSql. Deletes go by key, by area,
 * by every area except one, or clear the whole table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using tordenia.os.Park;
using tordenia.os.Park.Area;
using tordenia.os.Util;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// 描述：产品区域配置相关接口数据访问层 - Sql Server具体实现
    /// </summary>
    public class AdConfigDaoSqlServer : DaoBase, AdConfigDao, DBResultSetProcessor
    {
        /// <summary>
        /// Base SELECT with no WHERE clause; each reader appends its own filter. Every column named
        /// here must be readable by ProcessResultSet, which looks each one up by name.
        /// </summary>
        private const string SQL_GET =
            @"
            SELECT AutoID,AreaID,Page,Position,ShowType,ShowTime,OriginalAdHeight,OriginalAdWidth,MinPopMargin,VendorPositionID,Vendor,PlayInMp,PlayInMini,PlayInApp,PlayInFuwu
                   ,CUserID,CDateTime,LMUserID,LMDateTime
              FROM Cat_AdConfig";


        /// <summary>
        /// The {0} placeholder receives the 18 comma-separated values from GetInsertSql, in the
        /// same order as this column list. AutoID is left out because ExecuteIdentity returns the
        /// generated key.
        /// </summary>
        private const string SQL_INSERT =
            @"
            INSERT INTO Cat_AdConfig(AreaID,Page,Position,ShowType,ShowTime,OriginalAdHeight,OriginalAdWidth,MinPopMargin,VendorPositionID,Vendor,PlayInMp,PlayInMini,PlayInApp,PlayInFuwu
                        ,CUserID,CDateTime,LMUserID,LMDateTime)
            VALUES({0});";

        /// <summary>
        /// 功能：转换查询记录集数据行为自定义结果对象
        /// </summary>
        public Object ProcessResultSet(DataRow row)
        {
            // Nullable columns are read only when they are not DBNull, so a SQL NULL leaves that
            // property at whatever value a new AdConfigModel starts with.
            AdConfigModel adConfig = new AdConfigModel();

            // The five key and layout columns up to ShowType are converted without a DBNull check,
            // so a NULL in any of them makes Convert throw InvalidCastException.
            adConfig.AutoID = Convert.ToInt64(row["AutoID"]);

            adConfig.AreaID = Convert.ToInt32(row["AreaID"]);

            adConfig.Page = Convert.ToInt32(row["Page"]);

            adConfig.Position = Convert.ToInt32(row["Position"]);

            adConfig.ShowType = Convert.ToInt32(row["ShowType"]);

            if (DBNull.Value != row["ShowTime"])
            {
                adConfig.ShowTime = Convert.ToInt32(row["ShowTime"]);
            }
            if (DBNull.Value != row["OriginalAdHeight"])
                adConfig.OriginalAdHeight = Convert.ToInt32(row["OriginalAdHeight"]);

            if (DBNull.Value != row["OriginalAdWidth"])
                adConfig.OriginalAdWidth = Convert.ToInt32(row["OriginalAdWidth"]);

            if (DBNull.Value != row["MinPopMargin"])
                adConfig.MinPopMargin = Convert.ToInt32(row["MinPopMargin"]);

            if (DBNull.Value != row["Vendor"])
                adConfig.Vendor = Convert.ToInt32(row["Vendor"]);
            // No DBNull check is needed here: Convert.ToString of DBNull.Value gives an empty
            // string, so a NULL VendorPositionID is read back as "".
            adConfig.VendorPositionID = Convert.ToString(row["VendorPositionID"]);
            if (DBNull.Value != row["PlayInMp"])
                adConfig.PlayInMp = Convert.ToBoolean(row["PlayInMp"]);
            if (DBNull.Value != row["PlayInMini"])
                adConfig.PlayInMini = Convert.ToBoolean(row["PlayInMini"]);
            if (DBNull.Value != row["PlayInApp"])
                adConfig.PlayInApp = Convert.ToBoolean(row["PlayInApp"]);
            if (DBNull.Value != row["PlayInFuwu"])
                adConfig.PlayInFuwu = Convert.ToBoolean(row["PlayInFuwu"]);
            // The audit columns map to differently named model properties: CUserID and CDateTime
            // fill CreateOperID and CreateDate, and LMUserID and LMDateTime fill UpdateOperID and
            // UpdateDate.
            if (DBNull.Value != row["CUserID"])
            {
                adConfig.CreateOperID = Convert.ToInt32(row["CUserID"]);
            }

            if (DBNull.Value != row["CDateTime"])
            {
                adConfig.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }

            if (DBNull.Value != row["LMUserID"])
            {
                adConfig.UpdateOperID = Convert.ToInt32(row["LMUserID"]);
            }

            if (DBNull.Value != row["LMDateTime"])
            {
                adConfig.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            return adConfig;
        }

        /// <summary>
        /// 功能：查询指定广告位配置是否已经存在
        /// </summary>
        public bool Exists(int areaId, int page,int position)
        {
            // Matches on all three of area, page and position. For example, with two rows for area
            // 3, page 1, position 2, the count is 2 and the method returns true.
            string sql = string.Format("select count(*) from Cat_AdConfig WHERE AreaID={0} AND Page={1} AND Position={2} ",
                                       areaId, page, position);

            // The scalar is checked for null and DBNull before converting, so a missing result
            // reads as false instead of throwing.
            object objValue = DBAccessor.ExecuteScalar(sql);
            return null != objValue && DBNull.Value != objValue
                    && Convert.ToInt32(objValue) > 0;
        }

        /// <summary>
        /// 功能：根据主键autoId查询一条广告位配置
        /// </summary>
        public virtual AdConfigModel GetAdConfig(long autoId)
        {
            string sql = string.Format("{0} WHERE AutoID = {1}", SQL_GET, autoId);
            // This object is passed as the DBResultSetProcessor, so its ProcessResultSet builds
            // the models. An empty or null list yields null rather than an exception.
            List<AdConfigModel> adConfigList = DBAccessor.Query<AdConfigModel>(sql, this, 0);
            return (null != adConfigList && 0 < adConfigList.Count) ? adConfigList[0] : null;
        }

        /// <summary>
        /// 功能：根据登陆用户产品区域查询广告位配置列表
        /// </summary>
        public virtual List<AdConfigModel> GetAdConfigList(int areaId)
        {
            // Returns the list exactly as Query gives it, with no null or empty check of its own.
            string sql = string.Format("{0} WHERE areaId = {1}", SQL_GET, areaId);
            return DBAccessor.Query<AdConfigModel>(sql, this, 0);
        }

        /// <summary>
        /// 功能：添加一条广告位配置
        /// </summary>
        public virtual long AddAdConfig(AdConfigModel adConfig)
        {
            // One timestamp is read once, so when both dates are empty, CreateDate and UpdateDate
            // get exactly the same value.
            DateTime curTime = System.DateTime.Now;
            if (DateUtil.IsEmpty(adConfig.CreateDate))
            {
                adConfig.CreateDate = curTime;
            }
            if (DateUtil.IsEmpty(adConfig.UpdateDate))
            {
                adConfig.UpdateDate = curTime;
            }
            DBAccessor.ClearParameters();
            // The identity returned by the insert is written back onto the model, so the caller's
            // object carries its new key as well as getting it returned.
            adConfig.AutoID=DBAccessor.ExecuteIdentity(GetInsertSql(adConfig));
            return adConfig.AutoID;
        }

        /// <summary>
        /// 功能：修改一条广告位配置
        /// </summary>
        public virtual int UpdateAdConfig(AdConfigModel adConfig)
        {
            // The same date defaulting as AddAdConfig, so LMDateTime is never written from an
            // empty date.
            DateTime curTime = System.DateTime.Now;
            if (DateUtil.IsEmpty(adConfig.CreateDate))
            {
                adConfig.CreateDate = curTime;
            }
            if (DateUtil.IsEmpty(adConfig.UpdateDate))
            {
                adConfig.UpdateDate = curTime;
            }
            // Returns the count reported by ExecuteNonQuery for the UPDATE, which is keyed on
            // adConfig.AutoID.
            return DBAccessor.ExecuteNonQuery(GetUpdateSql(adConfig));
        }

        /// <summary>
        /// 功能：删除一条广告位配置
        /// </summary>
        public virtual int DeleteAdConfig(long autoId)
        {
            return DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Cat_AdConfig WHERE AutoID = {0};", autoId));
        }

        /// <summary>
        /// 功能：删除所有广告位配置
        /// </summary>
        public virtual int DeleteAllAdConfigs()
        {
            // Has no WHERE clause and removes every row in the table, whatever its area.
            return DBAccessor.ExecuteNonQuery("DELETE FROM Cat_AdConfig");
        }

        /// <summary>
        /// 功能：删除所有广告位配置但指定的产品区域的除外
        /// </summary>
        public virtual int DeleteAllAdConfigsBut(int areaId)
        {
            // Keeps only the rows whose AreaID equals areaId and deletes all the others.
            return DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Cat_AdConfig WHERE AreaID <> {0};", areaId));
        }

        /// <summary>
        /// 功能：删除指定的产品区域的所有广告位配置
        /// </summary>
        public virtual int DeleteAllAdConfigs(int areaId)
        {
            return DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Cat_AdConfig WHERE AreaID = {0};", areaId));
        }

        /// <summary>
        /// 功能：获取广告位配置插入语句
        /// </summary>
        protected string GetInsertSql(AdConfigModel adConfig)
        {
            // Each value is appended in the column order of SQL_INSERT, and the last one has no
            // trailing comma. Adding or reordering a column means changing both places together.
            StringBuilder sqlField = new StringBuilder();
            sqlField.Append("").Append(adConfig.AreaID).Append(",");
            sqlField.Append("").Append(adConfig.Page).Append(",");
            sqlField.Append("").Append(adConfig.Position).Append(",");
            sqlField.Append("").Append(adConfig.ShowType).Append(",");
            sqlField.Append("").Append(adConfig.ShowTime).Append(",");
            sqlField.Append("").Append(adConfig.OriginalAdHeight).Append(",");
            sqlField.Append("").Append(adConfig.OriginalAdWidth).Append(",");
            sqlField.Append("").Append(adConfig.MinPopMargin).Append(",");
            // Only VendorPositionID gets quotes added here. Booleans and dates get no quotes in
            // this method, so their SQL form comes entirely from GetFieldValueSql.
            sqlField.Append("'").Append(GetFieldValueSql(adConfig.VendorPositionID)).Append("',");
            sqlField.Append("").Append(adConfig.Vendor).Append(",");
            sqlField.Append("").Append(GetFieldValueSql(adConfig.PlayInMp)).Append(",");
            sqlField.Append("").Append(GetFieldValueSql(adConfig.PlayInMini)).Append(",");
            sqlField.Append("").Append(GetFieldValueSql(adConfig.PlayInApp)).Append(",");
            sqlField.Append("").Append(GetFieldValueSql(adConfig.PlayInFuwu)).Append(",");
            sqlField.Append("").Append(adConfig.CreateOperID).Append(",");
            sqlField.Append(GetFieldValueSql(adConfig.CreateDate)).Append(",");
            sqlField.Append("").Append(adConfig.UpdateOperID).Append(",");
            sqlField.Append(GetFieldValueSql(adConfig.UpdateDate)).Append("");
            return string.Format(SQL_INSERT, sqlField.ToString());
        }

        /// <summary>
        /// 功能：组合广告位配置修改语句
        /// </summary>
        protected string GetUpdateSql(AdConfigModel adConfig)
        {
            // Sets every editable column plus LMUserID and LMDateTime. CUserID and CDateTime are
            // not written, so an update leaves the creation audit values as stored.
            StringBuilder sqlBuild = new StringBuilder("UPDATE Cat_AdConfig SET ");
            sqlBuild.Append("AreaID=").Append(adConfig.AreaID).Append(",");
            sqlBuild.Append("Page=").Append(adConfig.Page).Append(",");
            sqlBuild.Append("Position=").Append(adConfig.Position).Append(",");
            sqlBuild.Append("ShowType=").Append(adConfig.ShowType).Append(",");
            sqlBuild.Append("ShowTime=").Append(adConfig.ShowTime).Append(",");
            sqlBuild.Append("OriginalAdHeight=").Append(adConfig.OriginalAdHeight).Append(",");
            sqlBuild.Append("OriginalAdWidth=").Append(adConfig.OriginalAdWidth).Append(",");
            sqlBuild.Append("MinPopMargin=").Append(adConfig.MinPopMargin).Append(",");
            // A null or empty VendorPositionID is written as SQL NULL instead of a quoted value.
            if (string.IsNullOrEmpty(adConfig.VendorPositionID))
            {
                sqlBuild.Append("VendorPositionID=null,");
            }
            else
            {
                sqlBuild.Append("VendorPositionID='").Append(GetFieldValueSql(adConfig.VendorPositionID)).Append("',");
            }
            sqlBuild.Append("Vendor=").Append(adConfig.Vendor).Append(",");
            sqlBuild.Append("PlayInMp=").Append(GetFieldValueSql(adConfig.PlayInMp)).Append(",");
            sqlBuild.Append("PlayInMini=").Append(GetFieldValueSql(adConfig.PlayInMini)).Append(",");
            sqlBuild.Append("PlayInApp=").Append(GetFieldValueSql(adConfig.PlayInApp)).Append(",");
            sqlBuild.Append("PlayInFuwu=").Append(GetFieldValueSql(adConfig.PlayInFuwu)).Append(",");
            sqlBuild.Append("LMUserID=").Append(adConfig.UpdateOperID).Append(",");
            sqlBuild.Append("LMDateTime=").Append(GetFieldValueSql(adConfig.UpdateDate)).Append("");
            // The row is chosen only by AutoID, so a model whose AutoID matches no row updates
            // nothing.
            sqlBuild.Append(string.Format(" WHERE AutoID={0}", adConfig.AutoID));
            return sqlBuild.ToString();
        }

    }
}
