/*
 * Reads door points from Acss_DoorSet, left-joined to Acss_Controller so that a door with no
 * matching controller still appears, with an empty ControllerName. Single and full lookups append
 * a WHERE clause to SQL_GET, and ranged lookups fill SQL_GET_PAGE. Both hand this object to
 * DBAccessor.Query, so ProcessResultSet maps each row to a DoorModel. The video-controller lookup
 * bypasses the mapper and reads one string column into an array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;


namespace tordenia.os.Acss.Door
{
    /// <summary>
    /// 门点数据处理SqlServer实现
    /// </summary>
    public class DoorDaoSqlServer : DaoBase,DoorDao, DBResultSetProcessor
    {
        #region SQL语句
        /// <summary>
        /// 获取门点SQL
        /// </summary>
        private const string SQL_GET =
            @"
                        select a.AutoID,a.ControllerNo
                            ,a.DoorNo
                            ,a.DoorName
                            ,a.DoorType,a.Model,a.RoomID,a.Picture
                            ,a.IOFlag,a.Longitude,a.Latitude,a.OtherID,a.Remark
                            ,b.FullName as ControllerName
                        from Acss_DoorSet a 
                   LEFT JOIN Acss_Controller b on a.ControllerNo=b.ControllerNo";

        /// <summary>
        /// 分页SQL语句
        /// </summary>
        private const string SQL_GET_PAGE =
            @"
            SELECT top {0} a.AutoID,a.ControllerNo
                            ,a.DoorNo
                            ,a.DoorName
                            ,a.DoorType,a.Model,a.RoomID,a.Picture
                            ,a.IOFlag,a.Longitude,a.Latitude,a.OtherID,a.Remark
                            ,b.FullName as ControllerName
              FROM Acss_DoorSet a 
         LEFT JOIN Acss_Controller b on a.ControllerNo=b.ControllerNo
             where a.AutoID not in (select top {1} AutoID from Acss_DoorSet a where 1=1 {2} order by AutoID) 
            {2} order by a.AutoID";
        #endregion

        #region ResultSet处理方法

        /// <summary>
        /// 获取ResultSet处理方法
        /// </summary>
        /// <param name="row">数据返回行</param>
        /// <returns>对象型数据</returns>
        public Object ProcessResultSet(DataRow row)
        {
            // Only AutoID, DoorNo, DoorType, IOFlag, RoomID and the two coordinates are checked
            // for NULL; the text columns become empty strings on NULL.
            DoorModel model = new DoorModel();
            model.ControllerNo = Convert.ToString(row["ControllerNo"]);
            model.ControllerName = Convert.ToString(row["ControllerName"]);
            model.DoorName = Convert.ToString(row["DoorName"]);
            if (DBNull.Value != row["AutoID"])
            {
                model.AutoID = Convert.ToInt64(row["AutoID"]);
            }
            if (DBNull.Value != row["DoorNo"])
            {
                model.DoorNo = Convert.ToInt32(row["DoorNo"]);
            }
            if (DBNull.Value != row["DoorType"])
            {
                model.DoorType = Convert.ToInt32(row["DoorType"]);
            }
            if (DBNull.Value != row["IOFlag"])
            {
                model.IOFlag = Convert.ToInt32(row["IOFlag"]);
            }
            if (DBNull.Value != row["RoomID"])
            {
                model.RoomID = Convert.ToInt32(row["RoomID"]);
            }
            if (DBNull.Value != row["Longitude"])
            {
                model.Longitude = Convert.ToDecimal(row["Longitude"]);
            }
            if (DBNull.Value != row["Latitude"])
            {
                model.Latitude = Convert.ToDecimal(row["Latitude"]);
            }
            model.OtherID = Convert.ToString(row["OtherID"]);
            model.Model = Convert.ToString(row["Model"]);
            model.Picture = Convert.ToString(row["Picture"]);
            model.Remark = Convert.ToString(row["Remark"]);
            return model;
        }

        #endregion

        #region GetDevice
        /// <summary>
        /// 获取设备列表
        /// </summary>
        /// <returns>设备列表</returns>
        public List<DoorModel> GetDoorList()
        {
            return DBAccessor.Query<DoorModel>(SQL_GET, this);
        }

        /// <summary>
        /// 获取设备列表
        /// </summary>
        /// <returns>设备列表</returns>
        public List<DoorModel> GetDoorListWithOtherID()
        {
            // isnull(..., '') <> '' drops doors whose OtherID is NULL as well as those where it is
            // empty.
            return DBAccessor.Query<DoorModel>(string.Format("{0} where isnull(a.OtherID,'')<>''", SQL_GET), this);
        }

        /// <summary>
        /// range is "first,last" or "first_last", 1-based and inclusive; empty or "0" returns all
        /// doors with an OtherID. For "3_10", startIndex is 2 and size is 8, so the page query
        /// takes the top 8 rows by AutoID after skipping the first 2, that is, the 3rd to 10th
        /// door. Fewer than two parts throws IndexOutOfRangeException, and non-numeric parts throw
        /// FormatException.
        /// </summary>
        public List<DoorModel> GetDevicesByRangeWithOtherID(string range)
        {
            if (string.IsNullOrEmpty(range) || range == "0")
                return GetDoorListWithOtherID();

            string[] ids = range.Split(',', '_');
            int startIndex = int.Parse(ids[0]) - 1;
            int size = (int.Parse(ids[1])) - int.Parse(ids[0]) + 1;
            // The same filter goes into both the skip subquery and the outer query. The subquery
            // also aliases Acss_DoorSet as a, so a.OtherID resolves in both places and the skipped
            // rows are counted among the filtered doors only.
            string sqlWhere = " and isnull(a.OtherID,'')<>''";

            return DBAccessor.Query<DoorModel>(
                   string.Format(SQL_GET_PAGE, size, startIndex, sqlWhere), this);

        }

        public DoorModel GetDoorSet(int autoId)
        {
            // Returns null when no door has that AutoID.
            List<DoorModel> models = DBAccessor.Query<DoorModel>(
                string.Format("{0} where a.AutoID={1}", SQL_GET, autoId), this);

            if (models != null && models.Count != 0)
            {
                return models[0];
            }
            return null;
        }

        public DoorModel GetDoorSet(string controllerNo, int doorNo)
        {
            // A door is identified by its controller number plus its door number; the first match
            // is returned, or null if there is none.
            List<DoorModel> models = DBAccessor.Query<DoorModel>(
                string.Format("{0} where a.ControllerNo='{1}' and a.DoorNo={2}", SQL_GET, SqlUtil.GetValue4SqlServer(controllerNo), doorNo), this);

            if (models != null && models.Count != 0)
            {
                return models[0];
            }
            return null;
        }

        /// <summary>
        /// 根据房间ID获取该房间关联的视频控制器编号集合
        /// </summary>
        /// <param name="roomId">房间ID</param>
        /// <returns>视频控制器编号集合（无数据时返回空）</returns>
        public string[] GetVideoCtrlNosByRoomID(Int32 roomId)
        {
            // Returns plain strings without going through ProcessResultSet. DISTINCT removes
            // repeats when several doors in the room share a video controller, and NULL or empty
            // numbers are excluded.
            return DBAccessor.QueryArray<string>(
                string.Format("select distinct VideoControllerNo from Acss_DoorSet where isnull(VideoControllerNo,'')<>'' and RoomID={0}", roomId));
        }
        #endregion
    }
}
