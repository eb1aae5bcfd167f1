/*
 * Reads abnormal parking events from SQL Server by joining Park_AbnormalData with the language-1
 * AbnormalType rows of Sys_TypeList and with Park_Controller. Each query method builds its SQL
 * text, then hands it to DBAccessor.Query along with this object as the row processor, and
 * ProcessResultSet turns each row into an AbnormalDataModel. Both queries take a lower time bound
 * formatted from the local clock and use the database server's getdate() as the upper bound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Park.AbnormalData
{
    public class AbnormalDataDaoSqlServer : DaoBase, AbnormalDataDao, DBResultSetProcessor
    {
        /// <summary>
        /// The text has no WHERE, so callers must append a.AbnormalType = b.ItemID and c.address =
        /// a.ControlAddr; without them the three tables are cross-joined.
        /// </summary>
        private const string SQL_GET = "select c.DeviceId,c.ControllerNO DeviceName , a.AutoID,a.WorkStationNo,ControlAddr,a.OccurDateTime,b.ItemName AbnormalType,a.OperID,a.Photo,a.Remark,a.ControllerNo,a.OperName,a.Photo2 from Park_AbnormalData a, (select * from Sys_TypeList where (LangID = 1 ) and (SysType = 'AbnormalType')) b,Park_Controller c ";

        /// <summary>
        /// Reads each column by name and copies it only when it is not DBNull, so a null column
        /// leaves the model property at its default. DeviceName comes from c.ControllerNO through
        /// the alias, while ControllerNo comes from a.ControllerNo.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            AbnormalDataModel model = new AbnormalDataModel();

            if (DBNull.Value != row["DeviceId"])
            {
                model.DeviceId = Convert.ToString(row["DeviceId"]);
            }
            if (DBNull.Value != row["DeviceName"])
            {
                model.DeviceName = Convert.ToString(row["DeviceName"]);
            }
            if (DBNull.Value != row["AbnormalType"])
            {
                model.AbnormalType = Convert.ToString(row["AbnormalType"]);
            }
            if (DBNull.Value != row["AutoId"])
            {
                // Convert.ToInt32 throws OverflowException if a stored value falls outside the int
                // range; the same applies to ControlAddr and OperID.
                model.AutoId = Convert.ToInt32(row["AutoId"]);
            }
            if (DBNull.Value != row["ControlAddr"])
            {
                model.ControlAddr = Convert.ToInt32(row["ControlAddr"]);
            }
            if (DBNull.Value != row["ControllerNo"])
            {
                model.ControllerNo = Convert.ToString(row["ControllerNo"]);
            }
            if (DBNull.Value != row["OccurDateTime"])
            {
                model.OccurDateTime = Convert.ToDateTime(row["OccurDateTime"]);
            }
            if (DBNull.Value != row["OperID"])
            {
                model.OperID = Convert.ToInt32(row["OperID"]);
            }
            if (DBNull.Value != row["OperName"])
            {
                model.OperName = Convert.ToString(row["OperName"]);
            }
            if (DBNull.Value != row["Photo"])
            {
                model.Photo = Convert.ToString(row["Photo"]);
            }
            if (DBNull.Value != row["Photo2"])
            {
                model.Photo2 = Convert.ToString(row["Photo2"]);
            }
            if (DBNull.Value != row["Remark"])
            {
                model.Remark = Convert.ToString(row["Remark"]);
            }
            if (DBNull.Value != row["WorkStationNo"])
            {
                model.WorkStationNo = Convert.ToString(row["WorkStationNo"]);
            }

            return model;
        }
        public List<AbnormalDataModel> GetAbnormalOpenGateListByTimeInterval(int seconds)
        {
            // The start time is pasted into the SQL text as a quoted literal, but the end is the
            // server's getdate(). If the application clock runs ahead of the database clock, the
            // window shrinks. Only rows whose type name equals the literal in the query are
            // returned.
            string sql = "{0} WHERE a.OccurDateTime between '{1}' and getdate() and a.AbnormalType = b.ItemID and b.ItemName='手工开闸' and c.address =a.ControlAddr";
            string select = SQL_GET;

            // The start time is built from the local clock and formatted as yyyy-MM-dd HH:mm:ss,
            // whatever the current culture; seconds=60 means the last minute.
            string s = string.Format(sql, select, DateTime.Now.AddSeconds(-1 * seconds).ToString("yyyy-MM-dd HH:mm:ss"));
            return DBAccessor.Query<AbnormalDataModel>(s, this);
        }
        /// <summary>
        /// dataCount goes into top {0} unchanged, so 0 returns no rows. Unlike the interval query,
        /// this one filters on type IDs rather than on the type name.
        /// </summary>
        public List<AbnormalDataModel> GetAbnormalOpenGateList(int dataCount)
        {
            // This query names the device column ControllerNO with the DeviceName alias, as
            // ProcessResultSet's row["DeviceName"] lookup expects. Rows come
            // from the past day, limited to types 1, 2, 3, 4 and 16, oldest first.
            string s = string.Format("select top {0} c.DeviceId,c.ControllerNO DeviceName,a.AutoID,a.WorkStationNo,ControlAddr,a.OccurDateTime,b.ItemName AbnormalType,a.OperID,a.Photo,a.Remark,a.ControllerNo,a.OperName,a.Photo2 from Park_AbnormalData a, (select * from Sys_TypeList where (LangID = 1 ) and (SysType = 'AbnormalType')) b,Park_Controller c WHERE a.OccurDateTime between '{1}' and getdate() and a.AbnormalType = b.ItemID and b.ItemID in(1,2,3,4,16) and c.address =a.ControlAddr order by OccurDateTime asc"
                                                    , dataCount
                                                    , DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"));
            return DBAccessor.Query<AbnormalDataModel>(s, this);


        }
    }
}
