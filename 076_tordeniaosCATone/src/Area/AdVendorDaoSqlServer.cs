/*
 * Reads and writes Cat_AdVendor rows, which are keyed by area and vendor and hold app credentials
 * and park location fields. Queries add a WHERE clause to SQL_GET and pass this object to
 * DBAccessor.Query, which maps each row through ProcessResultSet. Saving goes through GetInsertSql
 * and GetUpdateSql, which render a model as complete SQL text and store empty strings as null.
 * UpdateAdVendor joins both statements into one IF EXISTS batch, and the builders are protected so
 * a subclass can reuse them. Filter values are numbers formatted straight into the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Park.Area;
using System.Web;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// 广告车场设备配置数据表访问对象
    /// </summary>
    public class AdVendorDaoSqlServer : DaoBase, AdVendorDao, DBResultSetProcessor
    {
        #region 公共操作

        /// <summary>
        /// 查询用的sql语句
        /// </summary>
        private const string SQL_GET = @"
            SELECT AreaID,Vendor,AppID,Secret,ProvinceID,CityID,DistrictID,ParkAddress,ParkID
                   ,CUserID,CDateTime,LMUserID,LMDateTime
              FROM Cat_AdVendor";

        // 根据数据读取器，生成业务对象
        public object ProcessResultSet(DataRow row)
        {
            AdVendorModel obj = new AdVendorModel();

            // AreaID and Vendor are converted without a null check, so a null in either column
            // makes Convert.ToInt32 throw. The text columns go through Convert.ToString, which
            // turns a database null into an empty string.
            obj.AreaID = Convert.ToInt32(row["AreaID"]);
            obj.Vendor = Convert.ToInt32(row["Vendor"]);
            obj.AppID = Convert.ToString(row["AppID"]);
            obj.Secret = Convert.ToString(row["Secret"]);
            obj.ProvinceID = Convert.ToString(row["ProvinceID"]);
            obj.CityID = Convert.ToString(row["CityID"]);
            obj.DistrictID = Convert.ToString(row["DistrictID"]);
            obj.ParkAddress = Convert.ToString(row["ParkAddress"]);
            obj.ParkID = Convert.ToString(row["ParkID"]);

            // The audit columns may be null, so each one is copied only when present; otherwise
            // the model's default is left in place.
            if (DBNull.Value != row["CUserID"])
            {
                obj.CreateOperID = Convert.ToInt32(row["CUserID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                obj.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMUserID"])
            {
                obj.UpdateOperID = Convert.ToInt32(row["LMUserID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                obj.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            return obj;
        }

        /// <summary>
        /// 根据车场序号获得广告车场对象
        /// </summary>
        /// <returns>广告车场对象</returns>
        public virtual AdVendorModel GetAdVendor(int areaId, int vendor)
        {
            // Returns only the first matching row, or null when nothing matches or the query
            // returns null.
            string sql = string.Format("{0} WHERE areaId = {1} and vendor = {2}", SQL_GET, areaId, vendor);
            List<AdVendorModel> list = DBAccessor.Query<AdVendorModel>(sql, this, 0);
            if (list == null || list.Count == 0)
            {
                return null;
            }
            else
            {
                return list[0];
            }
        }

        /// <summary>
        /// 根据车场序号获得广告车场对象
        /// </summary>
        /// <param name="areaId">车场序号</param>
        /// <returns>广告车场对象列表</returns>
        public virtual List<AdVendorModel> GetAdVendorList(int areaId)
        {
            // Unlike GetAdVendor, this returns the list exactly as DBAccessor gives it, so a
            // caller may get null or an empty list when the area has no vendors.
            string sql = string.Format("{0} WHERE areaId = {1}", SQL_GET, areaId);
            return DBAccessor.Query<AdVendorModel>(sql, this, 0);
        }

        /// <summary>
        /// 新增广告车场。
        /// </summary>
        /// <param name="adVendor">准备被保存的广告车场对象</param>
        /// <returns>影响的行数</returns>
        public virtual int AddAdVendor(AdVendorModel adVendor)
        {
            // 如果为空表示是新生产的对象，那么需要生成默认的数据
            System.DateTime currentTime = System.DateTime.Now;
            // Missing dates get one shared timestamp before the SQL is built, so both CDateTime
            // and LMDateTime are filled; dates that are already set are kept.
            if (DateUtil.IsEmpty(adVendor.CreateDate))
            {
                adVendor.CreateDate = currentTime;
            }

            if (DateUtil.IsEmpty(adVendor.UpdateDate))
            {
                adVendor.UpdateDate = currentTime;
            }

            // This is a plain insert with no existence check; UpdateAdVendor adds or replaces a
            // row.
            return DBAccessor.ExecuteNonQuery(GetInsertSql(adVendor));
        }

        /// <summary>
        /// 更新广告车场信息。
        /// </summary>
        /// <param name="adVendor">准备被保存的广告车场对象</param>
        /// <returns>影响的行数</returns>
        public virtual int UpdateAdVendor(AdVendorModel adVendor)
        {
            // 如果为空表示是新生产的对象，那么需要生成默认的数据
            System.DateTime currentTime = System.DateTime.Now;
            // The creation date reaches the database only through the insert branch, because the
            // update SQL leaves CUserID and CDateTime untouched.
            if (DateUtil.IsEmpty(adVendor.CreateDate))
            {
                adVendor.CreateDate = currentTime;
            }

            if (DateUtil.IsEmpty(adVendor.UpdateDate))
            {
                adVendor.UpdateDate = currentTime;
            }

            // Both statements are rendered first and joined into one T-SQL batch, so the existence
            // check and the write run in a single round trip. The returned count comes from
            // whichever branch ran, for example 1 for a row that was updated or inserted.
            string insertSql = GetInsertSql(adVendor);
            string updateSql = GetUpdateSql(adVendor);

            string sql = string.Format(@"IF EXISTS(SELECT AreaID FROM Cat_AdVendor WHERE AreaID={0} and vendor = {1}) {2} else {3}", 
                adVendor.AreaID, adVendor.Vendor, updateSql, insertSql);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除广告车场信息。
        /// </summary>
        /// <param name="areaId">车场序号</param>
        /// <returns>影响的行数</returns>
        public virtual int DeleteAdVendor(int areaId)
        {
            // Removes every vendor row for the area, whatever its vendor.
            string sql = string.Format("DELETE FROM Cat_AdVendor WHERE areaId = {0}", areaId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除广告车场信息。
        /// </summary>
        /// <param name="areaId">车场序号</param>
        /// <param name="vendor">广告运营商</param>
        /// <returns>影响的行数</returns>
        public virtual int DeleteAdVendor(int areaId, int vendor)
        {
            // Removes only the row for this area and vendor pair.
            string sql = string.Format("DELETE FROM Cat_AdVendor WHERE areaId = {0} and vendor = {1}", areaId, vendor);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Keeps the rows of the given area and deletes the rows of every other area. For example,
        /// with rows for areas 1, 2 and 3, a call with 2 leaves only area 2's rows.
        /// </summary>
        public virtual int DeleteAllAdVendorsBut(int areaId)
        {
            return DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Cat_AdVendor WHERE areaId <> {0}", areaId));
        }

        #endregion
        #region 新增更新使用

        /// <summary>
        /// 生成新增的SQL
        /// </summary>
        /// <param name="adVendor">广告车场内容</param>
        /// <returns>SQL语句</returns>
        protected string GetInsertSql(AdVendorModel adVendor)
        {
            // Values are emitted in SQL_INSERT's column order, thirteen in all: AreaID, Vendor,
            // the seven text fields, then CUserID, CDateTime, LMUserID and LMDateTime. A change to
            // either list must be made in the other as well.
            StringBuilder fieldSql = new StringBuilder();

            // The integer keys are appended as bare numbers; concatenating with "" turns them into
            // text.
            fieldSql.Append("" + adVendor.AreaID).Append(",");
            fieldSql.Append("" + adVendor.Vendor).Append(",");

            // Null and empty strings both become SQL null, so an empty string cannot be stored.
            // Any other text is wrapped in single quotes around GetFieldValueSql's output.
            if (string.IsNullOrEmpty(adVendor.AppID))
            {
                fieldSql.Append("null,");
            }
            else
            {
                fieldSql.Append("'").Append(GetFieldValueSql(adVendor.AppID)).Append("',");
            }
            if (string.IsNullOrEmpty(adVendor.Secret))
            {
                fieldSql.Append("null,");
            }
            else
            {
                fieldSql.Append("'").Append(GetFieldValueSql(adVendor.Secret)).Append("',");
            }
            if (string.IsNullOrEmpty(adVendor.ProvinceID))
            {
                fieldSql.Append("null,");
            }
            else
            {
                fieldSql.Append("'").Append(GetFieldValueSql(adVendor.ProvinceID)).Append("',");
            }
            if (string.IsNullOrEmpty(adVendor.CityID))
            {
                fieldSql.Append("null,");
            }
            else
            {
                fieldSql.Append("'").Append(GetFieldValueSql(adVendor.CityID)).Append("',");
            }
            if (string.IsNullOrEmpty(adVendor.DistrictID))
            {
                fieldSql.Append("null,");
            }
            else
            {
                fieldSql.Append("'").Append(GetFieldValueSql(adVendor.DistrictID)).Append("',");
            }
            if (string.IsNullOrEmpty(adVendor.ParkAddress))
            {
                fieldSql.Append("null,");
            }
            else
            {
                fieldSql.Append("'").Append(GetFieldValueSql(adVendor.ParkAddress)).Append("',");
            }
            if (string.IsNullOrEmpty(adVendor.ParkID))
            {
                fieldSql.Append("null,");
            }
            else
            {
                fieldSql.Append("'").Append(GetFieldValueSql(adVendor.ParkID)).Append("',");
            }

            // Operator IDs are written as bare numbers, and dates are written exactly as
            // GetFieldValueSql renders them, with no quotes added here.
            fieldSql.Append("" + adVendor.CreateOperID).Append(",");
            fieldSql.Append(GetFieldValueSql(adVendor.CreateDate)).Append(",");
            fieldSql.Append("" + adVendor.UpdateOperID).Append(",");
            // The last value has no trailing comma, so the list closes cleanly inside VALUES(...).
            fieldSql.Append(GetFieldValueSql(adVendor.UpdateDate)).Append("");

            // Example: AreaID 5, Vendor 1 and only AppID set produce VALUES(5,1, then the quoted
            // AppID, then six nulls, then the operator IDs and dates.
            return string.Format(SQL_INSERT, fieldSql.ToString());
        }

        /// <summary>
        /// 新增广告车场的SQL
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_AdVendor(AreaID,Vendor,AppID,Secret,ProvinceID,CityID,DistrictID,ParkAddress,ParkID
                        ,CUserID,CDateTime,LMUserID,LMDateTime)
            VALUES({0});";

        /// <summary>
        /// SQL更新的共通部分
        /// </summary>
        /// <param name="adVendor">广告车场内容</param>
        /// <returns>SQL语句</returns>
        protected string GetUpdateSql(AdVendorModel adVendor)
        {
            // Sets the seven text columns and the last-modified pair. AreaID, Vendor, CUserID and
            // CDateTime are left unchanged, so the row key and the creation record survive an
            // update.
            StringBuilder updateSql = new StringBuilder("UPDATE Cat_AdVendor SET ");

            // Follows the same null rule as GetInsertSql: null or empty text clears the column to
            // null.
            if (string.IsNullOrEmpty(adVendor.AppID))
            {
                updateSql.Append("AppID=null,");
            }
            else
            {
                updateSql.Append("AppID='").Append(GetFieldValueSql(adVendor.AppID)).Append("',");
            }
            if (string.IsNullOrEmpty(adVendor.Secret))
            {
                updateSql.Append("Secret=null,");
            }
            else
            {
                updateSql.Append("Secret='").Append(GetFieldValueSql(adVendor.Secret)).Append("',");
            }
            if (string.IsNullOrEmpty(adVendor.ProvinceID))
            {
                updateSql.Append("ProvinceID=null,");
            }
            else
            {
                updateSql.Append("ProvinceID='").Append(GetFieldValueSql(adVendor.ProvinceID)).Append("',");
            }
            if (string.IsNullOrEmpty(adVendor.CityID))
            {
                updateSql.Append("CityID=null,");
            }
            else
            {
                updateSql.Append("CityID='").Append(GetFieldValueSql(adVendor.CityID)).Append("',");
            }
            if (string.IsNullOrEmpty(adVendor.DistrictID))
            {
                updateSql.Append("DistrictID=null,");
            }
            else
            {
                updateSql.Append("DistrictID='").Append(GetFieldValueSql(adVendor.DistrictID)).Append("',");
            }
            if (string.IsNullOrEmpty(adVendor.ParkAddress))
            {
                updateSql.Append("ParkAddress=null,");
            }
            else
            {
                updateSql.Append("ParkAddress='").Append(GetFieldValueSql(adVendor.ParkAddress)).Append("',");
            }
            if (string.IsNullOrEmpty(adVendor.ParkID))
            {
                updateSql.Append("ParkID=null,");
            }
            else
            {
                updateSql.Append("ParkID='").Append(GetFieldValueSql(adVendor.ParkID)).Append("',");
            }

            updateSql.Append("LMUserID=").Append(adVendor.UpdateOperID).Append(",");
            // There is no trailing comma after the last assignment, so the WHERE clause can follow
            // directly.
            updateSql.Append("LMDateTime=").Append(GetFieldValueSql(adVendor.UpdateDate)).Append("");

            // Matches on the same AreaID and Vendor pair used by UpdateAdVendor's IF EXISTS check
            // and by GetAdVendor, so it changes the row that check found.
            updateSql.Append(string.Format(" WHERE AreaID={0} and Vendor={1}", adVendor.AreaID, adVendor.Vendor));

            return updateSql.ToString();
        }

        #endregion
    }
}
