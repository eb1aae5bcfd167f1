/*
 * Looks up map objects in PLS_NetMapObject on SQL Server. GetNetMapObject filters SQL_GET by
 * object number and passes this object to DBAccessor.Query as the row processor. It returns the
 * first NetMapObjectModel, or null when no row matches.
 */
using System;
using System.Data;

using log4net;
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Park.NetMapObject
{
    /// <summary>
    /// 地图对象DAO的SQL Server实现
    /// </summary>
    public class NetMapObjectDaoSqlServer:
        PlsDaoBase, NetMapObjectDao, DBResultSetProcessor
    {
        /// <summary>
        /// 地图对象查询SQL
        /// </summary>
        private const string SQL_GET = "SELECT NetMapObjectNo,FullName,MapNo,X,Y,NetMapObjectType,HasPIC,ImgData FROM PLS_NetMapObject";

        #region DBResultSetProcessor

        public object ProcessResultSet(DataRow row)
        {
            NetMapObjectModel model = new NetMapObjectModel();
            // Only the number, map number, full name and image are copied onto the model.
            model.No = Convert.ToString(row["NetMapObjectNo"]);
            model.MapNo = Convert.ToString(row["MapNo"]);
            // FullName from the database is stored in the model's MapName property.
            model.MapName = Convert.ToString(row["FullName"]);
            if(row["ImgData"] != DBNull.Value)
            {
                model.ImgData = (byte[])row["ImgData"];
            }
            return model;
        }
        #endregion

        #region NetMapObjectDao 成员

        /// <summary>
        /// 通过地图对象编号 获取地图对象
        /// </summary>
        /// <param name="no">地图对象编号</param>
        /// <returns>地图对象的数据对象</returns>
        public NetMapObjectModel GetNetMapObject(string no)
        {
            DBAccessor.ClearParameters();
            // Quotes are doubled the same way as in the map lookup: B'2 becomes B''2. A null value
            // is written as empty text.
            string safeNo = no == null ? null : no.Replace("'", "''");
            List<NetMapObjectModel> list = DBAccessor.Query<NetMapObjectModel>(string.Format("{0} WHERE NetMapObjectNo='{1}'",SQL_GET,safeNo), this, 0);
            return (list == null || list.Count == 0) ? null : list[0];
        }

        #endregion
    }
}
