/*
 * Reads and updates gate swipe records in SQL Server so they can be uploaded elsewhere. Two query
 * templates join Gat2_IORecord to the card, user and open-mode lookup tables. The fetch methods
 * fill in a row limit and a status filter, then pass the SQL to DBAccessor.Query with this object
 * as the row processor, and ProcessResultSet turns each DataRow into a GateIORecordModel. The
 * update methods then flag a record by AutoID, either as uploaded to the platform or with an alarm
 * upload status. That flag drops the record from the matching not-yet-uploaded query on the next
 * call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;


namespace tordenia.os.Gate.Card
{
    /// <summary>
    /// Besides the IORecordDao contract, the class implements DBResultSetProcessor so it can pass
    /// itself to DBAccessor.Query as the mapper for every row.
    /// </summary>
    public class IORecordDaoSqlServer : DaoBase, IORecordDao, DBResultSetProcessor
    {
        //从数据库中查询进出记录
        private const string SQL_GET = @"select {0} a.AutoID,a.ControllerNo,a.ReaderNo,a.CardID,a.CardMaterial,a.IODateTime,a.InOutFlag,a.OpenMode,e.ItemValue as OpenModeName  
	                                                           ,b.NumNo,b.UserNo,c.FstName,c.IdentityType,c.IdentityNo,c.Mobile
                                                        from Gat2_IORecord a  
                                                        left join Pub_CardInfo  b on b.CardID = a.CardID  and b.CardStatus <> 6
                                                        left join Pub_Hr_User c on c.UserNo = b.UserNo  
                                                        left join (select * from Sys_TypeList where SysType = 'GateIOMode' and LangID = 1 ) e on e.ItemID = a.OpenMode  
                                                        where 1=1 ";

        /// <summary>
        /// For each ControllerNo plus OpenMode pair, this takes the highest AutoID among records
        /// with AlarmUploadStatus=1, so it returns the latest reported alarm per pair. Like
        /// SQL_GET, it filters out CardStatus 6.
        /// </summary>
        private const string SQL_GET_ALL_UPLOADED_ALERT = @"
            SELECT a.AutoID,a.ControllerNo,a.ReaderNo,a.CardID,a.CardMaterial,a.IODateTime,a.InOutFlag,a.OpenMode,e.ItemValue as OpenModeName
                   ,b.NumNo,b.UserNo,c.FstName,c.IdentityType,c.IdentityNo,c.Mobile
              FROM (SELECT MAX(AutoID) AutoID FROM Gat2_IORecord WHERE AlarmUploadStatus=1 GROUP BY ControllerNo+'_'+CAST(OpenMode as varchar)) aa
         LEFT JOIN Gat2_IORecord a ON a.AutoID=aa.AutoID
         LEFT JOIN Pub_CardInfo b ON a.CardID=b.CardID and b.CardStatus <> 6
         LEFT JOIN Pub_Hr_User c ON b.UserNo=c.UserNo
         LEFT JOIN (select * from Sys_TypeList where SysType = 'GateIOMode' and LangID = 1 ) e on e.ItemID = a.OpenMode ";            

        /// <summary>
        /// 处理检索结果集,子类实现方法体
        /// </summary>
        /// <param name="row">检索结果集</param>
        /// <returns>GateIORecordModel defined in Card package</returns>
        public object ProcessResultSet(DataRow row)
        {
            // Each column is copied only when it is not DBNull. The card and user columns come
            // from left joins, so a swipe whose card is unknown or has CardStatus 6 maps with null
            // NumNo, UserNo, FstName, IdentityType, IdentityNo and Mobile. NULL numeric or date
            // columns leave 0 or DateTime.MinValue.
            GateIORecordModel ioRecord = new GateIORecordModel() ;

            Object obj = row["AutoID"];
            if ( DBNull.Value != obj )
            {
                ioRecord.AutoID = Convert.ToInt64(obj);
            }

            obj = row["ControllerNo"];
            if ( DBNull.Value != obj )
            {
                ioRecord.ControllerNo = Convert.ToString(obj);
            }

            obj = row["ReaderNo"];
            if ( DBNull.Value != obj )
            {
                ioRecord.ReaderNo = Convert.ToInt32(obj);
            }

            obj = row["CardID"];
            if ( DBNull.Value != obj )
            {
                ioRecord.CardID = Convert.ToString(obj);
            }

            obj = row["CardMaterial"];
            if ( DBNull.Value != obj )
            {
                ioRecord.CardMaterial = Convert.ToString(obj);
            }

            obj = row["IODateTime"];
            if ( DBNull.Value != obj )
            {
                ioRecord.IODateTime = Convert.ToDateTime(obj);
            }

            obj = row["InOutFlag"];
            if ( DBNull.Value != obj )
            {
                ioRecord.InOutFlag = Convert.ToString(obj);
            }

            obj = row["OpenMode"];
            if ( DBNull.Value != obj )
            {
                ioRecord.OpenMode = Convert.ToInt32(obj);
            }

            obj = row["OpenModeName"];
            if ( DBNull.Value != obj )
            {
                ioRecord.OpenModeName = Convert.ToString(obj);
            }

            obj = row["NumNo"];
            if ( DBNull.Value != obj )
            {
                ioRecord.NumNo = Convert.ToString(obj);
            }

            obj = row["UserNo"];
            if ( DBNull.Value != obj )
            {
                ioRecord.UserNo = Convert.ToString(obj);
            }

            obj = row["FstName"];
            if ( DBNull.Value != obj )
            {
                ioRecord.FstName = Convert.ToString(obj);
            }

            obj = row["IdentityType"];
            if ( DBNull.Value != obj )
            {
                ioRecord.IdentityType = Convert.ToString(obj);
            }

            obj = row["IdentityNo"];
            if ( DBNull.Value != obj )
            {
                ioRecord.IdentityNo = Convert.ToString(obj);
            }

            obj = row["Mobile"];
            if ( DBNull.Value != obj )
            {
                ioRecord.Mobile = Convert.ToString(obj);
            }

            return ioRecord;
        }

        /// <summary>
        /// 从数据库中查询未上传的进出记录
        /// </summary>
        /// <param name="num">要获取的数量</param>
        /// <returns></returns>
        public List<GateIORecordModel> GetUnuploadIORecord(int num)
        {
            // The inner Format puts top N into the template, and the outer one appends the filter
            // after where 1=1. For num 50 the SQL reads select top 50 a.AutoID, ... where 1=1 and
            // (a.Uploaded='0' or a.Uploaded is NULL), so rows with Uploaded 1 or 2 are skipped. A
            // num of 0 yields an empty list.
            string SQL = string.Format("{0} and (a.Uploaded='{1}' or a.Uploaded is NULL) ", string.Format(SQL_GET, "top " + Convert.ToString(num)), 0);
            return DBAccessor.Query<GateIORecordModel>(SQL, this, 0);
        }


        //把已上传标志置为1,已上传(注：Uploaded为1表示已上传到平台，2表示上传到停车系统)
        public int UpdateGat2IORecordUploaded(long autoID)
        {
            // Stamps Uploaded=1 and the local time as text with milliseconds. AutoID is quoted and
            // left to SQL Server to convert. The returned count is 0 when no row has that AutoID.
            string SQL = string.Format("UPDATE Gat2_IORecord SET Uploaded={1},UploadTime='{2}' WHERE AutoID='{0}'"
                       , autoID, 1, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            return DBAccessor.ExecuteNonQuery(SQL);
        }

        public List<GateIORecordModel> GetUploadedAlarmIORecordList()
        {
            return DBAccessor.Query<GateIORecordModel>(SQL_GET_ALL_UPLOADED_ALERT, this, 0);
        }

        /// <summary>
        /// 获取未上传码统报警进出记录
        /// </summary>
        /// <param name="num">要获取的数量</param>
        /// <returns></returns>
        public virtual List<GateIORecordModel> GetUnuploadAlarmIORecordList(int num)
        {
            // isnull maps a NULL AlarmUploadStatus to 0, so records that were never flagged count
            // as not yet uploaded. This filter does not look at Uploaded, so a record can still be
            // pending here after its platform upload.
            string SQL = string.Format("{0} AND isnull(a.AlarmUploadStatus,0)=0", string.Format(SQL_GET, "top " + num));
            return DBAccessor.Query<GateIORecordModel>(SQL, this, 0);
        }

        /// <summary>
        /// 更新门禁进出记录报警上传状态
        /// </summary>
        /// <param name="seqNo">进出记录序号</param>
        /// <param name="alarmUploadStatus">报警上传状态(0-未上传；1-已上传)</param>
        /// <returns></returns>
        public virtual bool UpdateAlarmIOUploadStatus(long seqNo, int alarmUploadStatus)
        {
            // Setting 1 moves the record out of GetUnuploadAlarmIORecordList and makes it a
            // candidate for GetUploadedAlarmIORecordList; setting 0 puts it back. The timestamp is
            // the current time rendered by GetFieldValueSql. The result is true only when at least
            // one row changed.
            string SQL = string.Format("UPDATE Gat2_IORecord SET AlarmUploadStatus={1},AlarmUploadTime={2} WHERE AutoID={0}", seqNo, alarmUploadStatus, GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(SQL) > 0;
        }

    }
}
