/*
 * Reads and inserts shake-device rows in Cat_ShakeDevice through the inherited DBAccessor.
 * GetShakeDeviceList adds a WHERE on a.BDID to the shared SELECT and passes this class as the row
 * processor that builds each ShakeDeviceModel. AddShakeDevice binds five named parameters, runs
 * SQL_INSERT and clears them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.CATone.Shake
{
    public partial class ShakeDeviceDaoSqlServer : DaoBase, ShakeDeviceDao, DBResultSetProcessor
    {
        #region SQL定义
        private const string SQL_GET = @"SELECT a.BDID,a.DeviceType,a.DeviceNo,a.DeviceName,a.AreaID FROM Cat_ShakeDevice a";

#endregion
#region DBResultSetProcessor 成员
#endregion
#region ShakeDeviceDao 成员

        /// <summary>
        /// 获取摇一摇设备
        /// </summary>
        /// <returns></returns>
        public List<ShakeDeviceModel> GetShakeDeviceList(string[] bdidList)
        {
            // The ids are joined with commas, so {"A","B"} reaches SqlUtil.GetSqlWhere as "A,B"; a
            // null array makes string.Join throw ArgumentNullException.
            string strSqlWhere = SqlUtil.GetSqlWhere("a.BDID", string.Join(",", bdidList));

            return DBAccessor.Query<ShakeDeviceModel>(
                String.Format("{0} WHERE {1}", SQL_GET, strSqlWhere), this);
        }

        /// <summary>
        /// 添加摇一摇设备
        /// </summary>
        /// <returns></returns>
        public int AddShakeDevice(ShakeDeviceModel shakeDeviceModel)
        {
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@BDID", shakeDeviceModel.BDID);
            DBAccessor.AddParameters(1, "@DeviceType", shakeDeviceModel.DeviceType);
            DBAccessor.AddParameters(2, "@DeviceNo", shakeDeviceModel.DeviceNo);
            DBAccessor.AddParameters(3, "@DeviceName", shakeDeviceModel.DeviceName);
            DBAccessor.AddParameters(4, "@AreaID", shakeDeviceModel.AreaID);

            int nValue = DBAccessor.ExecuteNonQuery(SQL_INSERT);
            // Clearing after the execute keeps the five parameters bound above from staying on
            // DBAccessor for the next command.
            DBAccessor.ClearParameters();

            return nValue;
       }
        #endregion
    }
}
