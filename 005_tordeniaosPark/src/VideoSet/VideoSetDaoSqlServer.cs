/*
 * Reads video configuration rows from Park_VideoSet, each joined to its workstation, and maps them
 * to VideoSetModel objects. Every lookup appends a WHERE clause to the shared SQL_GET text and
 * passes the class itself to DBAccessor.Query as the row processor. ProcessResultSet is therefore
 * the single place where column values become model properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Park.VideoSet
{
    /// <summary>
    /// 视频配置的数据处理接口实现类-SqlServer。
    /// </summary>
    public class VideoSetDaoSqlServer : DaoBase, VideoSetDao, DBResultSetProcessor
    {
        /// <summary>SQL-基本查询</summary>
        private const String SQL_GET = @"
                    SELECT a.AutoID,a.WorkStationNo,a.VideoNo,a.ControllerNo1,a.ControllerNo2
                ,a.Usage,a.DisplayPos,a.NetCam,a.NetCamType,a.NetCamIp,a.NetCamPort
                ,a.Remark,a.COperID,a.CDateTime,a.LMOperID,a.LMDateTime
                ,b.DeviceID AS WorkStationID,b.FullName AS WorkStationName
		        ,a.itemId,a.FullName,a.CaptureTriggerType,a.CaptureDirection
            FROM Park_VideoSet a
        LEFT JOIN Park_WorkStation b ON a.WorkStationNo=b.WorkStationNo";

        /// <summary>
        /// 处理结果集的指定一行数据。
        /// </summary>
        /// <param name="row">当前行数据</param>
        /// <returns>i 处理后的对象</returns>
        public Object ProcessResultSet(DataRow row)
        {
            VideoSetModel model = new VideoSetModel();
            // AutoID and VideoNo are converted without a DBNull check, so a null in either throws
            // InvalidCastException. Convert.ToString turns DBNull into an empty string, so text
            // columns such as ControllerNo1 get "" rather than null.
            model.AutoID = Convert.ToInt32(row["AutoID"]);
            model.WorkStationNo = Convert.ToString(row["WorkStationNo"]);
            model.VideoNo = Convert.ToInt32(row["VideoNo"]);
            model.ControllerNo1 = Convert.ToString(row["ControllerNo1"]);
            model.ControllerNo2 = Convert.ToString(row["ControllerNo2"]);

            // Nullable columns are read only when present, so a DBNull leaves the model's own
            // default value in place.
            if (DBNull.Value != row["Usage"])
            {
                model.Usage = Convert.ToInt32(row["Usage"]);
            }

            if (DBNull.Value != row["DisplayPos"])
            {
                model.DisplayPos = Convert.ToInt32(row["DisplayPos"]);
            }

            if (DBNull.Value != row["NetCam"])
            {
                model.NetCam = Convert.ToBoolean(row["NetCam"]);
            }

            if (DBNull.Value != row["NetCamType"])
            {
                model.NetCamType = Convert.ToInt32(row["NetCamType"]);
            }

            model.NetCamIp = Convert.ToString(row["NetCamIp"]);

            if (DBNull.Value != row["NetCamPort"])
            {
                model.NetCamPort = Convert.ToInt32(row["NetCamPort"]);
            }

            model.FullName = Convert.ToString(row["FullName"]);

            if (DBNull.Value != row["CaptureTriggerType"])
            {
                model.CaptureTriggerType = Convert.ToInt32(row["CaptureTriggerType"]);
            }

            if (DBNull.Value != row["CaptureDirection"])
            {
                model.CaptureDirection = Convert.ToInt32(row["CaptureDirection"]);
            }

            model.Remark = Convert.ToString(row["Remark"]);

            // Audit columns are renamed on the way in: COperID, CDateTime, LMOperID and LMDateTime
            // fill CreateOperID, CreateDate, UpdateOperID and UpdateDate.
            if (DBNull.Value != row["COperID"])
            {
                model.CreateOperID = Convert.ToInt32(row["COperID"]);
            }

            if (DBNull.Value != row["CDateTime"])
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }

            if (DBNull.Value != row["LMOperID"])
            {
                model.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }

            if (DBNull.Value != row["LMDateTime"])
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            if (DBNull.Value != row["itemId"])
            {
                model.ItemId = Convert.ToString(row["itemId"]);
            }

            if (DBNull.Value != row["WorkStationID"])
            {
                model.WorkStationID = Convert.ToInt32(row["WorkStationID"]);
            }
            model.WorkStationName = Convert.ToString(row["WorkStationName"]);

            return model;
        }

        public VideoSetModel GetVideoSet(int autoID)
        {
            // autoID is an int and is formatted straight into the SQL, so 42 gives WHERE
            // a.AutoID=42. Only the first row is returned, or null when none match.
            String sql = String.Format("{0} WHERE a.AutoID={1}", SQL_GET,autoID);
            List<VideoSetModel> rows = DBAccessor.Query<VideoSetModel>(sql, this);
            if (rows == null || rows.Count == 0)
            {
                return null;
            }
            return rows[0];
        }

        public VideoSetModel GetVideoSet(String controllerNo)
        {
            // Matches ControllerNo1 only, not ControllerNo2. The value passes through
            // GetFieldValueSql and is wrapped in single quotes, and the first of several matches
            // is returned.
            String sql = String.Format("{0} WHERE a.ControllerNo1='{1}'", SQL_GET, GetFieldValueSql(controllerNo));
            List<VideoSetModel> rows = DBAccessor.Query<VideoSetModel>(sql, this);
            if (rows == null || rows.Count == 0)
            {
                return null;
            }
            return rows[0];
        }

        public List<VideoSetModel> GetVideoSets(List<int> autoIDs)
        {
            // A null or empty list returns null instead of an empty list, so callers must check
            // for null.
            if (autoIDs == null || autoIDs.Count == 0) return null;
            // The IDs are joined with commas, so [3, 7, 7] becomes AutoID in (3,7,7). Duplicates
            // match once, and with no ORDER BY the rows need not follow the list's order.
            String ls = String.Join(",", autoIDs);
            String sql = String.Format("{0} WHERE a.AutoID in ({1})", SQL_GET, ls);
            return DBAccessor.Query<VideoSetModel>(sql, this);
        }
    }


        
}
