/*
 * Reads in/out records from the HW_Record table and marks them uploaded. GetUnuploadIORecord
 * builds a SELECT from GET_IORECORD and hands this object to DBAccessor.Query, which calls
 * ProcessResultSet for each row to build a ZenvoVanIORecordModel. UpdateIORecordUploadStatus then
 * writes a status and the current time for one AutoID. NULL integer columns come out as 0 and NULL
 * strings as null, so a model cannot show whether a number was stored as 0 or was missing.
 */
using System;
using System.Collections.Generic;
using System.Data;

using log4net;

using tordenia.os.Pub;
using tordenia.os.Util;

namespace tordenia.os.Custom.ZenvoVan2
{
    public class ZenvoVanIORecordDaoSqlServer : DaoBase, ZenvoVanIORecordDao, DBResultSetProcessor
    { 
        #region 变量定义

        //获取出入记录语句
        private const string GET_IORECORD = "select AutoID,EquipmentId,CardNo,CitizenId,CitizenName,CitizenType,InOrOutTime,InOrOut,CardType,CompanyId,\r\n" +
                                              "                                              CompanyName,SwitchDoorType,Memo,UploadTime,UploadStatus\r\n" +
                                              "                                              from HW_Record ";

        #endregion

        #region  实现DBResultSetProcessor

        /// <summary>
        /// 处理结果集
        /// </summary>
        /// <param name="row">数据行</param>
        /// <returns>返回一个HaoWeiIORecordModel对象</returns>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            // Every column read below must be in the SELECT of GET_IORECORD; a missing one makes
            // row[...] throw ArgumentException.
            ZenvoVanIORecordModel data = new ZenvoVanIORecordModel();
            // AutoID has no DBNull check, so a NULL here throws InvalidCastException rather than
            // yielding 0.
            data.AutoID = Convert.ToInt32(row["AutoID"]);

            if (row["CardNo"] != DBNull.Value)
            {
                data.CardNo = Convert.ToString(row["CardNo"]);
            }
            else
            {
                data.CardNo = null;
            }

            if (row["CardType"] != DBNull.Value)
            {
                data.CardType = Convert.ToInt32(row["CardType"]);
            }
            else
            {
                // Convert.ToInt32(null) returns 0, so a NULL CardType reads as 0; CitizenType,
                // InOrOut, SwitchDoorType and UploadStatus follow the same rule.
                data.CardType = Convert.ToInt32(null);
            }

            if (row["CitizenId"] != DBNull.Value)
            {
                data.CitizenId = Convert.ToString(row["CitizenId"]);
            }
            else
            {
                data.CitizenId = null;
            }

            if (row["CitizenName"] != DBNull.Value)
            {
                data.CitizenName = Convert.ToString(row["CitizenName"]);
            }
            else
            {
                data.CitizenName = null;
            }

            if (row["CitizenType"] != DBNull.Value)
            {
                data.CitizenType = Convert.ToInt32(row["CitizenType"]);
            }
            else
            {
                data.CitizenType = Convert.ToInt32(null);
            }

            if (row["CompanyId"] != DBNull.Value)
            {
                data.CompanyId = Convert.ToString(row["CompanyId"]);
            }
            else
            {
                data.CompanyId = null;
            }

            if (row["CompanyName"] != DBNull.Value)
            {
                data.CompanyName = Convert.ToString(row["CompanyName"]);
            }
            else
            {
                data.CompanyName = null;
            }

            if (row["EquipmentId"] != DBNull.Value)
            {
                data.EquipmentId = Convert.ToString(row["EquipmentId"]);
            }
            else
            {
                data.EquipmentId = null;
            }

            if (row["InOrOut"] != DBNull.Value)
            {
                data.InOrOut = Convert.ToInt32(row["InOrOut"]);
            }
            else
            {
                data.InOrOut = Convert.ToInt32(null);
            }

            // When InOrOutTime is NULL or DateUtil.IsEmpty reports an
            // empty value, the field gets the timestamp-0 value in place of the read date.
            if (row["InOrOutTime"] == DBNull.Value || DateUtil.IsEmpty(Convert.ToDateTime(row["InOrOutTime"])))
            {
                data.InOrOutTime = DateUtil.FromTimestamp(0);
            }
            else
            {
                // Reached only when the value is neither NULL nor empty; the short-circuit ||
                // keeps Convert.ToDateTime from ever receiving DBNull.
                data.InOrOutTime = Convert.ToDateTime(row["InOrOutTime"]);
            }

            if (row["Memo"] != DBNull.Value)
            {
                data.Memo = Convert.ToString(row["Memo"]);
            }
            else
            {
                data.Memo = null;
            }

            if (row["SwitchDoorType"] != DBNull.Value)
            {
                data.SwitchDoorType = Convert.ToInt32(row["SwitchDoorType"]);
            }
            else
            {
                data.SwitchDoorType = Convert.ToInt32(null);
            }

            if (row["UploadTime"] != DBNull.Value)
            {
                // UploadTime becomes a formatted string through DateUtil.Format, while InOrOutTime
                // stays a DateTime.
                data.UploadTime = DateUtil.Format(Convert.ToDateTime(row["UploadTime"]));
            }
            else
            {
                data.UploadTime = null;
            }

            if (row["UploadStatus"] != DBNull.Value)
            {
                data.UploadStatus = Convert.ToInt32(row["UploadStatus"]);
            }
            else
            {
                // Mapping NULL to 0 matches the query, which treats NULL and 0 alike as not yet
                // uploaded.
                data.UploadStatus = Convert.ToInt32(null);
            }

            return data;
        }

        #endregion

        #region 实现HaoWeiIORecordDao

        /// <summary>
        /// 获取未上传出入记录,已上传的出入记录上传状态为1
        /// </summary>
        /// <returns></returns>
        public virtual List<ZenvoVanIORecordModel> GetUnuploadIORecord()
        {
            // With the values filled in, the condition reads (UploadStatus=0 OR UploadStatus IS
            // NULL). The IS NULL branch is needed because NULL=0 is not true in SQL. Rows come
            // back newest first.
            string sql = string.Format("{0} WHERE (UploadStatus={1} OR UploadStatus IS NULL) ORDER BY InOrOutTime DESC ", GET_IORECORD, 0);

            // Passing this makes DBAccessor call ProcessResultSet once per returned row.
            return DBAccessor.Query<ZenvoVanIORecordModel>(sql, this, 0);
        }

        /// <summary>
        /// 更新数据为已上传状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public int UpdateIORecordUploadStatus(int autoID, int uploadStatus)
        {
            // For autoID 42 and status 1 this yields UPDATE HW_Record SET
            // UploadStatus=1,UploadTime=<now as rendered by GetFieldValueSql> WHERE AutoID=42. The
            // time is taken when the call runs, not read from the record.
            string sql = string.Format("UPDATE HW_Record SET UploadStatus={0},UploadTime={1} WHERE AutoID={2}", uploadStatus, GetFieldValueSql(DateTime.Now), autoID);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        #endregion
    }
}
