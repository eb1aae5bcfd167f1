/*
 * Keeps track of which license plates a user has opened for small no-password payment, per area,
 * in the Cat_NoPswPayOpen table. Every method builds a SQL string and hands it to DBAccessor. The
 * read methods pass this object as the row processor, so ProcessResultSet turns each DataRow
 * produced by SQL_GET into a NoPswPayOpenModel. A record is identified by UserID, LicensePlate and
 * AreaID together, and the delete, the three-argument exist check and the single get all filter on
 * those three columns. The two-argument overloads leave out the area, so they match a plate in any
 * area.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Common;

namespace tordenia.os.CATone.LicensePlate
{
    /// <summary>
    /// 小额免密支付开启接口
    /// </summary>
    public class NoPswPayOpenDaoSqlServer : DaoBase, NoPswPayOpenDao, DBResultSetProcessor
    {
        /// <summary>
        /// Shared SELECT for every read method. The LEFT JOIN is there only to fetch AreaName, so a
        /// record whose AreaID has no row in Cat_AreaParams is still returned, with AreaName NULL.
        /// Callers append WHERE clauses that use the alias a.
        /// </summary>
        private const string SQL_GET = @"SELECT a.AutoID,a.UserID,a.LicensePlate,a.AreaID,a.WxOpenID,a.CDateTime,a.LMDateTime,b.AreaName 
                FROM Cat_NoPswPayOpen a 
           LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID";

        /// <summary>
        /// 表格行转换为实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // AutoID, AreaID and UserID are converted without a DBNull check, so a NULL in any of
            // them makes Convert throw InvalidCastException. A NULL LicensePlate becomes an empty
            // string.
            NoPswPayOpenModel carInfo = new NoPswPayOpenModel();
            carInfo.SeqNo = Convert.ToInt64(row["AutoID"]);
            carInfo.AreaID = Convert.ToInt32(row["AreaID"]);
            carInfo.UserID = Convert.ToInt32(row["UserID"]);
            carInfo.LicensePlate = Convert.ToString(row["LicensePlate"]);
            // The optional columns are checked against DBNull so that the model keeps its default
            // values when they are NULL.
            if (DBNull.Value != row["WxOpenID"])
            {
                carInfo.WxOpenID = Convert.ToString(row["WxOpenID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                carInfo.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                carInfo.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            // When the LEFT JOIN found no area, AreaName is DBNull and Convert.ToString turns it
            // into an empty string.
            carInfo.AreaName = Convert.ToString(row["AreaName"]);
            return carInfo;
        }

        /// <summary>
        /// 添加开启小额免密支付记录
        /// </summary>
        /// <param name="noPswPayOpen"></param>
        /// <returns></returns>
        public virtual int AddNoPswPayOpen(NoPswPayOpenModel noPswPayOpen)
        {
            // CreateDate is filled with the current time only when DateUtil reports it as empty,
            // so a caller can still supply its own creation time.
            if (DateUtil.IsEmpty(noPswPayOpen.CreateDate))
            {
                noPswPayOpen.CreateDate = DateTime.Now;
            }
            // The same formatted value fills placeholder {4} twice, so a new row starts with
            // CDateTime equal to LMDateTime.
            string fieldvalue = GetFieldValueSql(noPswPayOpen.CreateDate);
            string sql = string.Format(@"INSERT INTO Cat_NoPswPayOpen(UserID,LicensePlate,AreaID,WxOpenID,CDateTime,LMDateTime) VALUES({0},'{1}',{2},'{3}',{4},{4})"
                 , noPswPayOpen.UserID, GetFieldValueSql(noPswPayOpen.LicensePlate), noPswPayOpen.AreaID, GetFieldValueSql(noPswPayOpen.WxOpenID), fieldvalue);
            // Returns the affected row count, which is 1 when the insert succeeds.
            return this.DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除开启小额免密支付记录
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public virtual int DeleteNoPswPayOpen(int areaId, int userId, string licensePlate)
        {
            // Deletes every row that matches the user, plate and area, and returns how many were
            // removed; the result is 0 when nothing matched.
            string sql = string.Format("DELETE FROM Cat_NoPswPayOpen WHERE UserID={0} AND LicensePlate='{1}' AND AreaID={2}", userId, GetFieldValueSql(licensePlate), areaId);
            return this.DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 判断区域的车牌是否开启小额免密支付
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public virtual bool ExistNoPswPayOpen(int areaId, int userId, string licensePlate)
        {
            object val = this.DBAccessor.ExecuteScalar(string.Format("SELECT COUNT(*) FROM Cat_NoPswPayOpen WHERE UserID={0} AND LicensePlate='{1}' AND AreaID={2}", userId, GetFieldValueSql(licensePlate), areaId));
            // A null or DBNull scalar counts as "not opened"; any count above 0 means at least one
            // matching record exists.
            return val != null && DBNull.Value != val && Convert.ToInt32(val) > 0;
        }

        /// <summary>
        /// 判断车牌是否开启小额免密支付
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public virtual bool ExistNoPswPayOpen(int userId, string licensePlate)
        {
            // With no area condition, a plate opened in any area makes this return true.
            object val = this.DBAccessor.ExecuteScalar(string.Format("SELECT COUNT(*) FROM Cat_NoPswPayOpen WHERE UserID={0} AND LicensePlate='{1}'", userId, GetFieldValueSql(licensePlate)));
            return val != null && DBNull.Value != val && Convert.ToInt32(val) > 0;
        }

        /// <summary>
        /// 获取区域的车牌开启小额免密支付实体
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public virtual NoPswPayOpenModel GetNoPswPayOpen(int areaId, int userId, string licensePlate)
        {
            List<NoPswPayOpenModel> list = this.DBAccessor.Query<NoPswPayOpenModel>(string.Format("{0} WHERE a.UserID={1} AND a.LicensePlate='{2}' AND a.AreaID={3}", SQL_GET, userId, GetFieldValueSql(licensePlate), areaId), this);
            // Only the first row is returned when several match, and the query has no ORDER BY, so
            // which row comes first is not fixed; the result is null when nothing matched.
            return (list != null && list.Count > 0) ? list[0] : null;
        }

        /// <summary>
        /// 获取区域的车牌开启小额免密支付实体
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public virtual List<NoPswPayOpenModel> GetNoPswPayOpenList(int userId)
        {
            // Returns every record of the user, across all plates and areas.
            string sql = string.Format("{0} WHERE a.UserID={1}", SQL_GET, userId);
            return this.DBAccessor.Query<NoPswPayOpenModel>(sql, this);
        }

        /// <summary>
        /// 获取区域的车牌开启小额免密支付实体
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public virtual List<NoPswPayOpenModel> GetNoPswPayOpenList(int userId, string licensePlate)
        {
            // Returns the user's records for one plate across all areas, where the three-argument
            // get returns a single area's record.
            return this.DBAccessor.Query<NoPswPayOpenModel>(string.Format("{0} WHERE a.UserID={1} AND a.LicensePlate='{2}'", SQL_GET, userId, GetFieldValueSql(licensePlate)), this);
        }
    }
}
