/*
 * Turns rows of the Cat_ShakeDevice table into ShakeDeviceModel objects and builds the list and
 * delete statements around them. GetShakeDeviceListByUserID passes this object to DBAccessor.Query
 * as the row processor, so ProcessResultSet maps each row of the result. The list query joins
 * devices to areas and shakes so that only a user's devices come back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Shake
{
    public partial class ShakeDeviceDaoSqlServer : DaoBase, ShakeDeviceDao, DBResultSetProcessor
    {

#region SQL 语句
        /// <summary>
        /// SQL：新增
        /// </summary>
        private const String SQL_INSERT = @"INSERT INTO Cat_ShakeDevice (BDID,DeviceType,DeviceNo,DeviceName,AreaID)VALUES(@BDID,@DeviceType,@DeviceNo,@DeviceName,@AreaID)";
        #endregion

        #region DBResultSetProcessor 成员

        /// <summary>
        /// 实现DBRead接口处理数据库返回结果集的ProcessResultSet方法
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            ShakeDeviceModel shakeDeviceModel = new ShakeDeviceModel();
            shakeDeviceModel.BDID =Convert.ToString(row["BDID"]);
            // The stored integer is cast straight to ShakeDeviceType with no range check, so a
            // value outside the enum becomes an undefined enum value.
            shakeDeviceModel.DeviceType =(ShakeDeviceType) Convert.ToInt32(row["DeviceType"]);
            // Convert.ToInt32 throws on DBNull, so the nullable columns are read only when
            // present; otherwise the property keeps its default.
            if (DBNull.Value != row["DeviceNo"])
                shakeDeviceModel.DeviceNo = Convert.ToInt32(row["DeviceNo"]);
            shakeDeviceModel.DeviceName =Convert.ToString( row["DeviceName"]);
            if (DBNull.Value != row["AreaID"])
                shakeDeviceModel.AreaID = Convert.ToInt32(row["AreaID"]);

            return shakeDeviceModel;
        }

        #endregion

        #region

        /// <summary>
        /// 根据用户ID获取摇摇设备列表
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<ShakeDeviceModel> GetShakeDeviceListByUserID(Int32 userId)
        {
            // The added text needs SQL_GET to end with a FROM clause that aliases the device table
            // as a; for userId 7 the query ends "AND c.UserID=7".
            return DBAccessor.Query<ShakeDeviceModel>(string.Format("{0},Cat_ShakeAreaList b,Cat_ShakeInfo c WHERE a.AreaID=b.AreaID AND b.ShakeID=c.ShakeID AND c.UserID={1}", SQL_GET, userId), this, 0);
        }

        /// <summary>
        /// 删除摇摇设备
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public int DeleteShakeDevice(int areaId)
        {
            // Removes every device in the area, not one device, and returns whatever count
            // DBAccessor.ExecuteNonQuery reports.
            string sqlString = String.Format("DELETE FROM Cat_ShakeDevice WHERE AreaID={0}", areaId);
            return DBAccessor.ExecuteNonQuery(sqlString);
        }
        #endregion

    }
}
