/*
 * Reads device rows from PLS_TalratoDevice into DeviceModel objects. Both query methods build SQL
 * text and pass it to DBAccessor.Query with this object as the row processor, so ProcessResultSet
 * maps each returned row.
 */
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Custom.SelvaVex
{
    public class DeviceBusiness : DaoBase, DBResultSetProcessor, DeviceService
    {
        /// <summary>
        /// A column absent from the select, or a non-numeric or empty Direction or DeviceType,
        /// makes this mapping throw; a DBNull text column becomes an empty string through ToString.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            var device = new DeviceModel
            {
                IotId = row["IotId"].ToString(),
                ProductKey = row["ProductKey"].ToString(),
                DeviceId = row["DeviceId"].ToString(),
                DeviceName = row["DeviceName"].ToString(),
                DeviceFullName = row["DeviceFullName"].ToString(),
                DeviceSecret = row["DeviceSecret"].ToString(),
                DeviceKey = row["DeviceKey"].ToString(),
                DeviceNo = row["DeviceNo"].ToString(),
                ProductName = row["ProductName"].ToString(),
                Direction = System.Convert.ToInt32(row["Direction"].ToString()),
                DeviceType = (EnumDeviceType) System.Convert.ToInt32(row["DeviceType"].ToString())
            };
            return device;
        }

        public List<DeviceModel> GetDevices(string strRangeCount)
        {
            string strsql = string.Empty;
            // "0" selects every row; any other value must be "low,high", e.g. "1,50" gives AutoId
            // between 1 and 50 inclusive, and a missing comma or non-numeric part throws.
            if (string.Equals(strRangeCount, "0"))
            {
                strsql = "select * from PLS_TalratoDevice";
            }
            else
            {
                var parms=strRangeCount.Split(new[] {','});
                strsql=string.Format("select * from PLS_TalratoDevice where AutoId between {0} and {1} ",
                    int.Parse(parms[0]),int.Parse(parms[1]));
            }
            return DBAccessor.Query<DeviceModel>(strsql, this);
        }

        public List<DeviceModel> GetDevices(string productKey, string deviceName)
        {
            string strsql = string.Format(@"select * from PLS_TalratoDevice
where ProductKey='{0}' and DeviceName='{1}'", EscapeSql(productKey), EscapeSql(deviceName));

            return DBAccessor.Query<DeviceModel>(strsql, this);
        }

        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps the values inside the quoted SQL literals; null passes
            // through and string.Format writes it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
