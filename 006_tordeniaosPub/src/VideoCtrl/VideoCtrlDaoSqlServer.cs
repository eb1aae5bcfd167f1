/*
 * Reads video controllers from Pub_VideoCtrl and maps each row to a VideoCtrlModel through this
 * class's ProcessResultSet. There are four queries: all controllers, exit-side ones, one looked up
 * by controller number, and one looked up by a door's otherId through a join with Acss_DoorSet.
 * The single lookups return the first matching row or null.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Pub.VideoCtrl
{
    public class VideoCtrlDaoSqlServer : DaoBase, VideoCtrlDao, DBResultSetProcessor
    {
        #region 查询

        /// <summary>
        /// The table alias "a" lets callers add joins and filters such as a.IOFlag or
        /// a.ControllerNo after this text.
        /// </summary>
        private const string SQL_GET = @"select a.AutoID,a.ControllerNo,a.FullName,a.Address,a.PortNo,a.Location,a.IsEnroll,a.IsBind
                ,a.SerialNo,a.Remark,a.ModuleType,a.IOFlag,a.Vendor,a.DeviceID,a.Longitude,a.Latitude,a.InstallAddress,a.Password
            from Pub_VideoCtrl a";

        #endregion

        #region Process...

        /// <summary>
        /// 处理结果集
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public new object ProcessResultSet(DataRow row)
        {
            VideoCtrlModel model = new VideoCtrlModel();
            model.AutoID = Convert.ToInt32(row["AutoID"]);
            // These string columns are converted without a DBNull check. The numeric, boolean and
            // decimal columns below are set only when not NULL, so they keep the model defaults on
            // NULL.
            model.ControllerNo = Convert.ToString(row["ControllerNo"]);
            model.DeviceID = Convert.ToString(row["DeviceID"]);
            model.FullName = Convert.ToString(row["FullName"]);
            model.Location = Convert.ToString(row["Location"]);
            model.Address = Convert.ToString(row["Address"]);
            model.SerialNo = Convert.ToString(row["SerialNo"]);
            model.ModuleType = Convert.ToString(row["ModuleType"]);
            model.Vendor = Convert.ToString(row["Vendor"]);
            model.Remark = Convert.ToString(row["Remark"]);
            model.Password = Convert.ToString(row["Password"]);
            
            // InstallAddress is the one string column given a DBNull check; when it is NULL the
            // model property keeps its default.
            if (DBNull.Value != row["PortNo"])
            {
                model.PortNo = Convert.ToInt32(row["PortNo"]);
            }
            if (DBNull.Value != row["IsEnroll"])
            {
                model.IsEnroll = Convert.ToBoolean(row["IsEnroll"]);
            }
            if (DBNull.Value != row["IsBind"])
            {
                model.IsBind = Convert.ToBoolean(row["IsBind"]);
            }
            if (DBNull.Value != row["IOFlag"])
            {
                model.IOFlag = Convert.ToInt32(row["IOFlag"]);
            }
            if (DBNull.Value != row["Longitude"])
            {
                model.Longitude = Convert.ToDecimal(row["Longitude"]);
            }
            if (DBNull.Value != row["Latitude"])
            {
                model.Latitude = Convert.ToDecimal(row["Latitude"]);
            }
            if (DBNull.Value != row["InstallAddress"])
            {
                model.InstallAddress = Convert.ToString(row["InstallAddress"]);
            }
            return model;
        }
        #endregion

        public List<VideoCtrlModel> GetVideoCtrlList()
        {
            return DBAccessor.Query<VideoCtrlModel>(SQL_GET, this);
        }

        // IOFlag 1 is an entry device, 2 an exit device.
        public List<VideoCtrlModel> GetOutVideoCtrlList()
        {
            return DBAccessor.Query<VideoCtrlModel>(SQL_GET + " where a.IOFlag = 2", this);
        }


        public VideoCtrlModel GetVideoCtrlByDoorOtherID(string otherId)
        {
            // The WHERE clause tests b.otherId, so only controllers that have a matching door row
            // come back. When several doors match, the first row returned wins.
            string sql = string.Format("{0} left join Acss_DoorSet b on a.ControllerNo=b.VideoControllerNo where b.otherId='{1}'", SQL_GET, SqlUtil.GetValue4SqlServer(otherId));
            List<VideoCtrlModel> list = DBAccessor.Query<VideoCtrlModel>(sql, this);
            if (list != null && list.Count != 0)
            {
                return list[0];
            }
            return null;
        }

        public VideoCtrlModel GetVideoCtrlByControllerNo(string controllerNo)
        {
            // controllerNo is passed through SqlUtil.GetValue4SqlServer before it is quoted. A
            // missing controller yields null, not an exception.
            string sql = string.Format("{0} where a.ControllerNo='{1}'", SQL_GET, SqlUtil.GetValue4SqlServer(controllerNo));
            List<VideoCtrlModel> list = DBAccessor.Query<VideoCtrlModel>(sql, this);
            if (list != null && list.Count != 0)
            {
                return list[0];
            }
            return null;
        }

    }
}
