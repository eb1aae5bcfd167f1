using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.CATone.Shake
{
    /// <summary>
    /// Beacon device storage for Cat_ShakeDevice. It also maps rows to ShakeDeviceModel.
    /// </summary>
    public class ShakeDeviceDaoSqlServer : DaoBase, ShakeDeviceDao, DBResultSetProcessor
    {
        #region SQL定义
        private const string SQL_GET = @"SELECT a.BDID,a.DeviceType,a.DeviceNo,a.DeviceName,a.AreaID FROM Cat_ShakeDevice a";


        private const string SQL_INSERT = "INSERT INTO Cat_ShakeDevice (BDID,DeviceType,DeviceNo,DeviceName,AreaID)VALUES(@BDID,@DeviceType,@DeviceNo,@DeviceName,@AreaID)";
        #endregion

        #region DBResultSetProcessor 成员
        public object ProcessResultSet(DataRow row)
        {
            ShakeDeviceModel shakeDevice = new ShakeDeviceModel();
            shakeDevice.BDID = Convert.ToString(row["BDID"]);
            // The stored integer is cast as is, so a value that matches no ShakeDeviceType member
            // is kept, not rejected.
            shakeDevice.DeviceType = (tordenia.os.Common.ShakeDeviceType)Convert.ToInt32(row["DeviceType"]);
            // A NULL DeviceNo or AreaID leaves the model default.
            if (DBNull.Value != row["DeviceNo"])
            {
                shakeDevice.DeviceNo = Convert.ToInt32(row["DeviceNo"]);
            }
            shakeDevice.DeviceName = Convert.ToString(row["DeviceName"]);
            if (DBNull.Value != row["AreaID"])
            {
                shakeDevice.AreaID = Convert.ToInt32(row["AreaID"]);
            }

            return shakeDevice;
        }
        #endregion

        #region ShakeDeviceDao 成员
        /// <summary>
        /// 获取摇一摇设备
        /// </summary>
        /// <returns></returns>
        public List<ShakeDeviceModel> GetShakeDeviceListByUserID(int userId)
        {
            // Inner joins through Cat_ShakeAreaList and Cat_ShakeInfo without DISTINCT. A device
            // reachable through several of the user's shake entries appears once per match.
            return DBAccessor.Query<ShakeDeviceModel>(
                String.Format("{0},Cat_ShakeAreaList b,Cat_ShakeInfo c WHERE a.AreaID=b.AreaID AND b.ShakeID=c.ShakeID AND c.UserID={1}",SQL_GET,userId), this);
        }

        /// <summary>
        /// 获取摇一摇设备
        /// </summary>
        /// <returns></returns>
        public List<ShakeDeviceModel> GetShakeDeviceList(string[] bdidList)
        {
            string strSqlWhere = SqlUtil.GetSqlWhere("a.BDID", bdidList);

            return DBAccessor.Query<ShakeDeviceModel>(
                String.Format("{0} WHERE {1}", SQL_GET, strSqlWhere), this);
        }

        /// <summary>
        /// 删除摇一摇设备
        /// </summary>
        /// <returns></returns>
        public int DeleteShakeDevice(int areaId)
        {
            // Removes every device in the area and returns the row count, 0 when there are none.
            string sql = string.Format("DELETE FROM Cat_ShakeDevice WHERE AreaID={0}", areaId);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 添加摇一摇设备
        /// </summary>
        /// <returns></returns>
        public int AddShakeDevice(ShakeDeviceModel shakeDeviceModel)
        {
            // Indexes 0–4 must stay within the five slots created here, and the names must match
            // the SQL_INSERT placeholders.
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@BDID", shakeDeviceModel.BDID);
            DBAccessor.AddParameters(1, "@DeviceType", shakeDeviceModel.DeviceType);
            DBAccessor.AddParameters(2, "@DeviceNo", shakeDeviceModel.DeviceNo);
            DBAccessor.AddParameters(3, "@DeviceName", shakeDeviceModel.DeviceName);
            DBAccessor.AddParameters(4, "@AreaID", shakeDeviceModel.AreaID);

            int nValue = DBAccessor.ExecuteNonQuery(SQL_INSERT);
            // Clears the shared parameter list so the next command on DBAccessor does not carry
            // these values.
            DBAccessor.ClearParameters();

            return nValue;
       }
        #endregion
    }
}
