/*
 * Reads toll devices from Park_TollDevice. GetTollDeviceByAddress appends an Address filter to
 * SQL_GET and hands this object to DBAccessor.Query as the row mapper, and ProcessResultSet turns
 * each row into a TollDeviceModel. The lookup returns the first mapped row, or null when nothing
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Park.TollDevice
{
    /// <summary>
    /// TollDevice数据访问类。
    /// </summary>
    public class TollDeviceDaoSqlServer : DaoBase, TollDeviceDao, DBResultSetProcessor
    {
        /// <summary>
        /// 处理结果集
        /// </summary>
        /// <param name="row">结果集数据行</param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            TollDeviceModel item = new TollDeviceModel();
            // TollDevID is read without a DBNull check, so a NULL there makes Convert.ToInt32
            // throw InvalidCastException.
            item.TollDevID = Convert.ToInt32(row["TollDevID"]);
            // Nullable numeric and date columns are assigned only when present, so a NULL leaves
            // the model property at its default.
            if (!(DBNull.Value == row["DeviceID"]))
            {
                item.DeviceID = Convert.ToInt32(row["DeviceID"]);
            }
            // Convert.ToString on DBNull returns an empty string, so DeviceName, WorkStationNo,
            // Channel and Remark are never null.
            item.DeviceName = Convert.ToString(row["DeviceName"]);
            item.WorkStationNo = Convert.ToString(row["WorkStationNo"]);
            if (!(DBNull.Value == row["CommType"]))
            {
                item.CommType = Convert.ToInt32(row["CommType"]);
            }
            item.Channel = Convert.ToString(row["Channel"]);
            if (!(DBNull.Value == row["Address"]))
            {
                item.Address = Convert.ToInt32(row["Address"]);
            }
            if (!(DBNull.Value == row["BusinessID"]))
            {
                item.BusinessID = Convert.ToInt32(row["BusinessID"]);
            }
            if (!(DBNull.Value == row["SiteID"]))
            {
                item.SiteID = Convert.ToInt32(row["SiteID"]);
            }
            item.Remark = Convert.ToString(row["Remark"]);
            if (!(DBNull.Value == row["COperID"]))
            {
                item.COperID = Convert.ToInt32(row["COperID"]);
            }
            if (!(DBNull.Value == row["CDateTime"]))
            {
                item.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }
            if (!(DBNull.Value == row["LMOperID"]))
            {
                item.LMOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (!(DBNull.Value == row["LMDateTime"]))
            {
                item.LMDateTime = Convert.ToDateTime(row["LMDateTime"]);
            }
            return item;
        }

        /// <summary>
        /// The columns listed here are the only ones ProcessResultSet reads. Adding a mapped field
        /// needs a matching column in this select list.
        /// </summary>
        private const string SQL_GET =
            @"
            SELECT TollDevID,DeviceID,DeviceName,WorkStationNo,CommType,Channel,Address,BusinessID,SiteID
                   ,Remark,COperID,CDateTime,LMOperID,LMDateTime
              FROM Park_TollDevice";

        /// <summary>
        /// 根据设备编号、站点取得消费机设备对象。
        /// </summary>
        /// <param name="address">设备编号</param>
        /// <returns>TollDeviceModel</returns>
        public TollDeviceModel GetTollDeviceByAddress(int address)
        {
            // The int address is placed directly in the WHERE clause with string.Format.
            string sql = string.Format("{0} WHERE Address={1}", SQL_GET, address);
            List<TollDeviceModel> list = this.DBAccessor.Query<TollDeviceModel>(sql, this, 0);
            // When several devices share an address, the first row returned is used. With no ORDER
            // BY, which row that is is not fixed.
            if (null == list || 0 == list.Count)
            {
                return null;
            }
            else
            {
                return list[0];
            }
        }
    }
}
