/*
 * Reads area map records from PLS_MapInfo on SQL Server. Each GetBerthMapInfo overload appends a
 * WHERE clause to SQL_GET and runs it through DBAccessor.Query, passing this object as the row
 * processor. ProcessResultSet then turns each DataRow into a BerthMapInfo. Both overloads return
 * the first mapped row, or null when nothing matches.
 */
using System;
using System.Data;

using log4net;
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Park.Berth
{
    /// <summary>
    /// 区域地图DAO的SQL Server实现
    /// </summary>
    public class BerthMapDaoSqlServer:
        PlsDaoBase, BerthMapDao, DBResultSetProcessor
    {
        /// <summary>
        /// 区域地图查询SQL
        /// </summary>
        private const string SQL_GET = "SELECT MapNo,MapPath,MapName,ImgData FROM PLS_MapInfo";

        #region DBResultSetProcessor

        public object ProcessResultSet(DataRow row)
        {
            BerthMapInfo model = new BerthMapInfo();
            model.MapNo = Convert.ToString(row["MapNo"]);
            model.MapPath = Convert.ToString(row["MapPath"]);
            model.MapName = Convert.ToString(row["MapName"]);
            // A NULL ImgData column leaves ImgData unset, because casting DBNull to byte[] would
            // throw.
            if(row["ImgData"] != DBNull.Value)
            {
                model.ImgData = (byte[])row["ImgData"];
            }
            return model;
        }
        #endregion

        #region BerthMapDao 成员

        /// <summary>
        /// 通过区域地图编号 获取区域地图对象
        /// </summary>
        /// <param name="mapNo">区域地图编号</param>
        /// <returns>区域地图对象</returns>
        public BerthMapInfo GetBerthMapInfo(string mapNo)
        {
            DBAccessor.ClearParameters();
            // Single quotes are doubled so the value stays inside the quoted literal: A'1 becomes
            // A''1. A null mapNo stays null, and string.Format writes it as empty text.
            string safeMapNo = mapNo == null ? null : mapNo.Replace("'", "''");
            List<BerthMapInfo> list = DBAccessor.Query<BerthMapInfo>(string.Format("{0} WHERE MapNo='{1}'",SQL_GET,safeMapNo), this, 0);
            // When several rows match, every row after the first is ignored.
            return (list == null || list.Count == 0) ? null : list[0];
        }
        /// <summary>
        /// 通过自增ID 获取区域地图对象
        /// </summary>
        /// <param name="autoId">自增ID</param>
        /// <returns>区域地图对象</returns>
        public BerthMapInfo GetBerthMapInfo(int autoId)
        {
            DBAccessor.ClearParameters();
            // autoId is an int and is formatted straight into the SQL, so it needs no quoting.
            List<BerthMapInfo> list = DBAccessor.Query<BerthMapInfo>(string.Format("{0} WHERE autoId={1}", SQL_GET, autoId), this, 0);
            return (list == null || list.Count == 0) ? null : list[0];
        }

        #endregion
    }
}
