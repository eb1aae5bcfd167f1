using System;
using System.Data;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.CATone.Shake
{
    /// <summary>
    /// Mssql服务器的摇一摇数据操作类
    /// </summary>
    public class ShakeDaoSqlServer : DaoBase, ShakeDao, DBResultSetProcessor
    {
        #region DBResultSetProcessor 实现

        /// <summary>
        /// 对数据进行封装
        /// </summary>
        /// <param name="row">请求匹配的结果集</param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            ShakeModel result = new ShakeModel();
            result.UserID = Convert.ToInt32(row["UserID"]);
            result.ShakeID = Convert.ToInt32(row["ShakeID"]);
            result.DeviceSN = Convert.ToString(row["DeviceSN"]);
            if (DBNull.Value != row["CDateTime"])
            {
                result.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                result.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            result.ShakeAreaList = GetShakeAreaList(result.UserID);
            return result;
        }

        /// <summary>
        /// 摇一摇区域对象DBResultSetProcessor子类
        /// </summary>
        private class ShakeAreaProcessResultSet : DBResultSetProcessor
        {
            /// <summary>
            /// 将结果集行封装成ShakeArea类并返回
            /// </summary>
            /// <param name="row">结果集行</param>
            /// <returns></returns>
            public object ProcessResultSet(DataRow row)
            {
                ShakeAreaModel result = new ShakeAreaModel();
                result.ShakeID = Convert.ToInt32(row["ShakeID"]);
                result.AreaID = Convert.ToInt32(row["AreaID"]);
                result.Mobile = Convert.ToString(row["Mobile"]);
                if (DBNull.Value != row["CDateTime"])
                {
                    result.CreateDate = Convert.ToDateTime(row["CDateTime"]);
                }
                if (DBNull.Value != row["LMDateTime"])
                {
                    result.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
                }
                return result;
            }
        }

        #endregion

        #region ShakeDAO 成员

        protected const string SQL_GET = "SELECT a.UserID,a.ShakeID,a.DeviceSN,a.CDateTime,a.LMDateTime " +
                                         "FROM Cat_ShakeInfo a";

        private const string SQL_GET_AREA = "SELECT a.ShakeID,a.AreaID,a.Mobile,a.CDateTime,a.LMDateTime " +
                                            "FROM Cat_ShakeAreaList a";

        /// <summary>
        /// 添加摇一摇信息
        /// </summary>
        /// <returns></returns>
        public int AddShake(int shakeId, int userId, string deviceSN)
        {
            StringBuilder sql = new StringBuilder(
                "INSERT INTO Cat_ShakeInfo(UserID,ShakeID,DeviceSN,CDateTime,LMDateTime) VALUES(");
            sql.Append(userId).Append(",");
            sql.Append(shakeId).Append(",");
            sql.Append("'").Append(GetFieldValueSql(deviceSN)).Append("',");
            sql.Append(GetFieldValueSql(DateTime.Now)).Append(",");
            sql.Append(GetFieldValueSql(DateTime.Now)).Append("");
            sql.Append(")");
            return DBAccessor.ExecuteNonQuery(sql.ToString());
        }

        /// <summary>
        /// 添加摇一摇区域信息
        /// </summary>
        /// <returns></returns>
        public int AddShakeArea(int shakeId, int areaId, string mobile)
        {
            StringBuilder sql = new StringBuilder(
                "INSERT INTO Cat_ShakeAreaList(ShakeID,AreaID,Mobile,CDateTime,LMDateTime) VALUES(");
            sql.Append(shakeId).Append(",");
            sql.Append(areaId).Append(",");
            sql.Append("'").Append(GetFieldValueSql(mobile)).Append("',");
            sql.Append(GetFieldValueSql(DateTime.Now)).Append(",");
            sql.Append(GetFieldValueSql(DateTime.Now)).Append("");
            sql.Append(")");
            return DBAccessor.ExecuteNonQuery(sql.ToString());
        }

        /// <summary>
        /// 更新摇一摇ID
        /// </summary>
        /// <returns></returns>
        public int UpdateShakeID(int oldShakeID, int newShakeID, int userId, string deviceSN)
        {
            string sql = string.Format("UPDATE Cat_ShakeInfo SET ShakeID={1},UserID={2},DeviceSN='{3}',LMDateTime={4} WHERE ShakeID={0};" +
                "UPDATE Cat_ShakeAreaList SET ShakeID={1},LMDateTime={4} WHERE ShakeID={0}",
                oldShakeID, newShakeID, userId, GetFieldValueSql(deviceSN), GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获取摇一摇最大ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxShakeID()
        {
            string sql = string.Format("SELECT max(ShakeID) FROM Cat_ShakeInfo");
            object obj = DBAccessor.ExecuteScalar(sql);
            return (null == obj || DBNull.Value == obj) ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 根据摇一摇ID获取摇一摇模型
        /// </summary>
        /// <param name="shakeId">摇一摇ID</param>
        /// <returns>摇一摇ID不存在时返回null</returns>
        public ShakeModel GetShake(int shakeId)
        {
            var result = DBAccessor.Query<ShakeModel>(string.Format("{0} WHERE ShakeID={1}", SQL_GET, shakeId),
                this);
            return (null == result || 0 == result.Count) ? null : result[0];
        }

        /// <summary>
        /// 根据用户ID获取摇一摇信息
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>用户不存在时返回null</returns>
        public ShakeModel GetShakeByUserID(int userId)
        {
            var result = DBAccessor.Query<ShakeModel>(string.Format("{0} WHERE userId={1}", SQL_GET, userId),
                this);
            return (null == result || 0 == result.Count) ? null : result[0];
        }

        /// <summary>
        /// 根据设备ID获取摇一摇信息
        /// </summary>
        /// <param name="deviceSN">设备ID</param>
        /// <returns>用户不存在时返回null</returns>
        public ShakeModel GetShakeByDeviceSN(string deviceSN)
        {
            var result = DBAccessor.Query<ShakeModel>(string.Format("{0} WHERE DeviceSN='{1}'", SQL_GET,
                GetFieldValueSql(deviceSN)), this);
            return (null == result || 0 == result.Count) ? null : result[0];
        }

        public virtual ShakeModel GetShakeByMobile(string mobile)
        {
            var result = DBAccessor.Query<ShakeModel>(string.Format(
                "{0} WHERE ShakeID IN (SELECT TOP 1 ShakeID FROM Cat_ShakeAreaList WHERE Mobile='{1}')",
                SQL_GET, GetFieldValueSql(mobile)), this);
            return (null == result || 0 == result.Count) ? null : result[0];
        }

        public System.Collections.Generic.List<ShakeAreaModel> GetShakeAreaList(int userId)
        {
            return DBAccessor.Query<ShakeAreaModel>(
                string.Format("{0},Cat_ShakeInfo b WHERE a.ShakeID=b.ShakeID AND b.UserId={1}", SQL_GET_AREA,
                    userId),
                new ShakeAreaProcessResultSet());
        }

        public ShakeAreaModel GetShakeArea(int userId, int areaId)
        {
            var result = DBAccessor.Query<ShakeAreaModel>(
                string.Format("{0},Cat_ShakeInfo b WHERE a.ShakeID=b.ShakeID AND b.UserId={1} AND a.AreaID={2}",
                    SQL_GET_AREA, userId, areaId), new ShakeAreaProcessResultSet());
            return (null == result || 0 == result.Count) ? null : result[0];
        }

        /// <summary>
        /// 验证手机号的唯一性
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="mobile">手机号码</param>
        /// <returns>true：手机号码不存在</returns>
        public bool ValidateMobileUnique(int userId, string mobile)
        {
            string sql =
                string.Format(
                    "SELECT COUNT(UserID) FROM Cat_ShakeInfo a LEFT JOIN Cat_ShakeAreaList b ON a.ShakeID=b.ShakeID WHERE a.UserID<>{0} AND b.Mobile='{1}'",
                    userId, GetFieldValueSql(mobile));
            object obj = DBAccessor.ExecuteScalar(sql);
            return (null == obj || DBNull.Value == obj) || Convert.ToInt32(obj) == 0;
        }

        #endregion
    }
}
