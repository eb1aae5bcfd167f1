/*
 * Loads every row of Acss_Controller with no filter or ordering. GetControllerList hands the fixed
 * query to DBAccessor.Query with this object as the row processor, and ProcessResultSet turns each
 * row into a ControllerModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Acss.Controller
{
    /// <summary>
    /// 控制器数据处理SqlServer实现
    /// </summary>
    public class ControllerDaoSqlServer : DaoBase,  ControllerDao, DBResultSetProcessor
    {
        #region SQL语句
        /// <summary>
        /// 获取设备SQL
        /// </summary>
        private const string SQL_GET =
            @"select ControllerNo,WorkStationNo,DeviceID,CommType,Address,FullName from Acss_Controller";

       #endregion

        #region ResultSet处理方法

        /// <summary>
        /// 获取ResultSet处理方法
        /// </summary>
        /// <param name="row">数据返回行</param>
        /// <returns>对象型数据</returns>
        public Object ProcessResultSet(DataRow row)
        {
            // DeviceID, CommType and Address keep the model's default when NULL, while
            // ControllerNo, WorkStationNo and FullName become empty strings through
            // Convert.ToString.
            ControllerModel model = new ControllerModel();
            model.ControllerNo = Convert.ToString(row["ControllerNo"]);
            model.WorkStationNo = Convert.ToString(row["WorkStationNo"]);
            if (DBNull.Value != row["DeviceID"])
            {
                model.DeviceID = Convert.ToInt32(row["DeviceID"]);
            }
            if (DBNull.Value != row["CommType"])
            {
                model.CommType = Convert.ToInt32(row["CommType"]);
            }
            if (DBNull.Value != row["Address"])
            {
                model.Address = Convert.ToInt32(row["Address"]);
            }
            model.FullName = Convert.ToString(row["FullName"]);
            return model;
        }

        #endregion

        #region GetDevice
        /// <summary>
        /// 获取设备列表
        /// </summary>
        /// <returns>设备列表</returns>
        public List<ControllerModel> GetControllerList()
        {
            // Row order is whatever the database returns, since the query has no ORDER BY.
            return DBAccessor.Query<ControllerModel>(SQL_GET, this);
        }
        #endregion
    }
}
