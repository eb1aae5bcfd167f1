/*
 * Reads parking controller records from SQL Server and maps them into ControllerModel objects, and
 * also does a few scalar lookups and updates on Park_Controller. Most queries join Pub_DeviceInfo
 * (a), Park_Controller (b) and Park_WorkStation (c), with the language ID formatted into the {0}
 * slot of the device type subquery. The class passes itself to DBAccessor.Query as the
 * DBResultSetProcessor, so ProcessResultSet builds the model for each row. The single-controller
 * and list lookups then go through SetChildren. It re-queries every controller, links them into a
 * parent/child tree by PDeviceID and returns the tree nodes matching the first result. GetWhere
 * turns a ControllerConditionModel into the AND clauses appended after the fixed WHERE of SQL_GET.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.Park.Controller
{
    /// <summary>
    /// Data access class for controllers; it is both the DAO and the row mapper its own queries
    /// use, so every SELECT it runs must return the columns ProcessResultSet reads.
    /// </summary>
    public class ControllerDaoSqlServer : DaoBase, ControllerDao, DBResultSetProcessor
    {
        #region DBResultSetProcessor Members

        /// <summary>
        /// Builds one ControllerModel from a result row, copying each non-null column into the
        /// matching property. A null column leaves the property at its default. Every column named
        /// here except itemId must exist in the row's table, because the DataRow indexer throws for
        /// an unknown column name. Each SQL constant in this class therefore selects all of them.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            ControllerModel controller = new ControllerModel();

            // Every field follows the same pattern: compare with DBNull first, because the Convert
            // calls would throw on a DBNull value.
            if (row["SyncType"] != System.DBNull.Value)
            {
                controller.SyncType = Convert.ToInt32(row["SyncType"]);
            }

            if (row["SyncVersion"] != System.DBNull.Value)
            {
                controller.SyncVersion = Convert.ToInt32(row["SyncVersion"]);
            }

            if (row["DeviceID"] != System.DBNull.Value)
            {
                controller.DeviceID = Convert.ToInt32(row["DeviceID"]);
            }

            if (row["DeviceName"] != System.DBNull.Value)
            {
                controller.DeviceName = row["DeviceName"].ToString();
            }

            if (row["DeviceTypeID"] != System.DBNull.Value)
            {
                controller.DeviceTypeID = Convert.ToInt32(row["DeviceTypeID"]);
            }

            if (row["DeviceType"] != System.DBNull.Value)
            {
                // For rows from SQL_GET_CHANNEL or SQL_GET_CHANNEL1 this column is the literal '',
                // so DeviceType becomes an empty string rather than staying unset.
                controller.DeviceType = row["DeviceType"].ToString();
            }

            if (row["PDeviceID"] != System.DBNull.Value)
            {
                controller.PDeviceID = Convert.ToInt32(row["PDeviceID"]);
            }

            if (row["ModuleID"] != System.DBNull.Value)
            {
                controller.ModuleID = Convert.ToInt32(row["ModuleID"]);
            }

            if (row["SiteID"] != System.DBNull.Value)
            {
                controller.SiteID = Convert.ToInt32(row["SiteID"]);
            }

            if (row["Description"] != System.DBNull.Value)
            {
                controller.Description = row["Description"].ToString();
            }

            if (row["RealDeviceID"] != System.DBNull.Value)
            {
                controller.RealDeviceID = Convert.ToInt32(row["RealDeviceID"]);
            }

            if (row["Status"] != System.DBNull.Value)
            {
                controller.Status = Convert.ToInt32(row["Status"]);
            }

            if (row["StartDate"] != System.DBNull.Value)
            {
                // StartDate comes from Pub_DeviceInfo. In GetUploadControllers that table is
                // left-joined, so it may be null and the date then keeps its default.
                controller.StartDate = Convert.ToDateTime(row["StartDate"]);
            }

            if (row["Remark"] != System.DBNull.Value)
            {
                controller.Remark = row["Remark"].ToString();
            }

            if (row["FullName"] != System.DBNull.Value)
            {
                controller.FullName = Convert.ToString(row["FullName"]);
            }

            if (row["ControllerNo"] != System.DBNull.Value)
            {
                controller.ControllerNo = Convert.ToString(row["ControllerNo"]);
            }

            if (row["WorkStationNo"] != System.DBNull.Value)
            {
                controller.WorkStationNo = Convert.ToString(row["WorkStationNo"]);
            }

            if (row["Channel"] != System.DBNull.Value)
            {
                controller.Channel = Convert.ToString(row["Channel"]);
            }

            if (row["Address"] != System.DBNull.Value)
            {
                controller.Address = Convert.ToString(row["Address"]);
            }

            if (row["CtrlGroupID"] != System.DBNull.Value)
            {
                controller.CtrlGroupID = Convert.ToInt32(row["CtrlGroupID"]);
            }

            if (row["InOutFlag"] != System.DBNull.Value)
            {
                controller.InOutFlag = Convert.ToInt32(row["InOutFlag"]);
            }

            if (row["Location"] != System.DBNull.Value)
            {
                controller.Location = Convert.ToInt32(row["Location"]);
            }

            if (row["ToAreaID"] != System.DBNull.Value)
            {
                controller.ToAreaID = Convert.ToInt32(row["ToAreaID"]);
            }

            if (row["FromAreaID"] != System.DBNull.Value)
            {
                controller.FromAreaID = Convert.ToInt32(row["FromAreaID"]);
            }

            if (row["BelongAreaID"] != System.DBNull.Value)
            {
                controller.BelongAreaID = Convert.ToInt32(row["BelongAreaID"]);
            }

            if (row["CtrlIOType"] != System.DBNull.Value)
            {
                controller.CtrlIOType = Convert.ToInt32(row["CtrlIOType"]);
            }

            if (row["IsSubParking"] != System.DBNull.Value)
            {
                // Flag columns are read with Convert.ToBoolean, so the column value must be
                // convertible to bool, as a bit column or a number is (0 gives false, any other
                // number gives true).
                controller.IsSubParking = Convert.ToBoolean(row["IsSubParking"]);
            }

            if (row["IsCharge"] != System.DBNull.Value)
            {
                controller.IsCharge = Convert.ToBoolean(row["IsCharge"]);
            }

            if (row["CtrlCounterType"] != System.DBNull.Value)
            {
                controller.CtrlCounterType = Convert.ToInt32(row["CtrlCounterType"]);
            }

            if (row["CtrlVideoGroup"] != System.DBNull.Value)
            {
                controller.CtrlVideoGroup = Convert.ToInt32(row["CtrlVideoGroup"]);
            }

            if (row["HasImage"] != System.DBNull.Value)
            {
                controller.HasImage = Convert.ToBoolean(row["HasImage"]);
            }

            if (row["HasCardDevice"] != System.DBNull.Value)
            {
                controller.HasCardDevice = Convert.ToBoolean(row["HasCardDevice"]);
            }

            if (row["CheckCard"] != System.DBNull.Value)
            {
                controller.CheckCard = Convert.ToBoolean(row["CheckCard"]);
            }

            if (row["MCPhotoPerson"] != System.DBNull.Value)
            {
                controller.MCPhotoPerson = Convert.ToBoolean(row["MCPhotoPerson"]);
            }

            if (row["MCPhotoCar"] != System.DBNull.Value)
            {
                controller.MCPhotoCar = Convert.ToBoolean(row["MCPhotoCar"]);
            }

            if (row["CardCount"] != System.DBNull.Value)
            {
                controller.CardCount = Convert.ToInt32(row["CardCount"]);
            }

            if (row["ControlType"] != System.DBNull.Value)
            {
                controller.ControlType = Convert.ToInt32(row["ControlType"]);
            }

            if (row["CaptureMode"] != System.DBNull.Value)
            {
                controller.CaptureMode = Convert.ToInt32(row["CaptureMode"]);
            }

            if (row["CtrlRemark"] != System.DBNull.Value)
            {
                // CtrlRemark is Park_Controller.Remark aliased in the SQL, kept apart from
                // Pub_DeviceInfo.Remark, which goes into Remark above.
                controller.CtrlRemark = Convert.ToString(row["CtrlRemark"]);
            }

            if (row["CtrlLng"] != System.DBNull.Value)
            {
                // Longitude and latitude are read as double; a null coordinate leaves the default
                // 0 rather than a missing value.
                controller.CtrlLng = Convert.ToDouble(row["CtrlLng"]);
            }

            if (row["CtrlLat"] != System.DBNull.Value)
            {
                controller.CtrlLat = Convert.ToDouble(row["CtrlLat"]);
            }

            if (row["CtrlRoadName"] != System.DBNull.Value)
            {
                controller.CtrlRoadName = Convert.ToString(row["CtrlRoadName"]);
            }

            if (row["Direction"] != System.DBNull.Value)
            {
                controller.Direction = Convert.ToInt32(row["Direction"]);
            }

            if (row["Picture"] != System.DBNull.Value)
            {
                controller.Picture = Convert.ToString(row["Picture"]);
            }

            if (row["VehicleLaneType"] != System.DBNull.Value)
            {
                controller.VehicleLaneType = Convert.ToInt32(row["VehicleLaneType"]);
            }

            if (row["InstallAddress"] != System.DBNull.Value)
            {
                controller.InstallAddress = Convert.ToString(row["InstallAddress"]);
            }

            if (row["COperID"] != System.DBNull.Value)
            {
                // The audit columns have different names from the properties: COperID/CDateTime
                // fill CreateOperID/CreateDate, and LMOperID/LMDateTime fill
                // UpdateOperID/UpdateDate.
                controller.CreateOperID = Convert.ToInt32(row["COperID"]);
            }

            if (row["CDateTime"] != System.DBNull.Value)
            {
                controller.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }

            if (row["LMOperID"] != System.DBNull.Value)
            {
                controller.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }

            if (row["LMDateTime"] != System.DBNull.Value)
            {
                controller.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            if (row["WorkStationID"] != System.DBNull.Value)
            {
                // WorkStationID and WorkStationName come from the LEFT JOIN on Park_WorkStation,
                // so they are null when no workstation has the controller's WorkStationNo. The
                // guards then keep the defaults.
                controller.WorkStationID = Convert.ToInt32(row["WorkStationID"]);
            }

            if (row["WorkStationName"] != System.DBNull.Value)
            {
                controller.WorkStationName = Convert.ToString(row["WorkStationName"]);
            }
            if (row["DisplaySeqNo"] != System.DBNull.Value)
            {
                // DisplaySeqNo is stored as a string even though it is a sequence number, so any
                // ordering on it elsewhere is textual.
                controller.DisplaySeqNo = Convert.ToString(row["DisplaySeqNo"]);
            }

            // itemId is optional. None of the SQL strings in this class select it, so the column
            // is checked for presence before it is read, letting this mapper also serve result
            // sets that carry it.
            if (row.Table.Columns.Contains("itemId"))
            {
                if (row["itemId"] != System.DBNull.Value)
                {
                    controller.ItemId = Convert.ToString(row["itemId"]);
                }
            }


            // The returned object has no Children or Parent yet; only SetChildren fills those.
            return controller;
        }

        #endregion

        #region ControllerDao Members

        //Select sql语句
        private const string SQL_GET = @"
            SELECT a.DeviceID,a.DeviceName,a.DeviceTypeID,a.PDeviceID,a.ModuleID
                  ,a.SiteID,a.Description,a.Remark,a.RealDeviceID,a.AliasName
                  ,a.Status,a.StartDate
                  ,(SELECT DeviceTypeName FROM Pub_DeviceType b WHERE b.LangID = {0} AND b.DeviceTypeID = a.DeviceTypeID) AS DeviceType
                  ,b.SyncType,b.SyncVersion,b.FullName,b.ControllerNo,b.WorkStationNo
                  ,b.Channel,b.Address,b.CtrlGroupID,b.InOutFlag,b.Location
                  ,b.ToAreaID,b.FromAreaID,b.BelongAreaID,b.CtrlIOType,b.IsSubParking
                  ,b.IsCharge,b.CtrlCounterType,b.CtrlVideoGroup,b.HasImage,b.HasCardDevice
                  ,b.CheckCard,b.MCPhotoPerson,b.MCPhotoCar,b.CardCount,b.ControlType
                  ,b.CaptureMode,b.Remark AS CtrlRemark,b.COperID,b.CDateTime,b.LMOperID
                  ,b.LMDateTime
                  ,b.CommType
                  ,b.DisplaySeqNo,b.CtrlLng,b.CtrlLat,b.CtrlRoadName,b.Direction,b.Picture,b.VehicleLaneType,b.InstallAddress
                  ,c.DeviceID AS WorkStationID,c.FullName AS WorkStationName
              FROM Pub_DeviceInfo a, Park_Controller b
         LEFT JOIN Park_WorkStation c ON b.WorkStationNo=c.WorkStationNo
             WHERE a.DeviceID = b.DeviceID
        ";

        //获取未上传的设备
        private const string SQL_GET_UNUPLOAD = @"
            SELECT a.DeviceID,a.DeviceName,a.DeviceTypeID,a.PDeviceID,a.ModuleID
                  ,a.SiteID,a.Description,a.Remark,a.RealDeviceID,a.AliasName
                  ,a.Status,a.StartDate
                  ,(SELECT DeviceTypeName FROM Pub_DeviceType b WHERE b.LangID = {0} AND b.DeviceTypeID = a.DeviceTypeID) AS DeviceType
                  ,b.SyncType,b.SyncVersion,b.FullName,b.ControllerNo,b.WorkStationNo
                  ,b.Channel,b.Address,b.CtrlGroupID,b.InOutFlag,b.Location
                  ,b.ToAreaID,b.FromAreaID,b.BelongAreaID,b.CtrlIOType,b.IsSubParking
                  ,b.IsCharge,b.CtrlCounterType,b.CtrlVideoGroup,b.HasImage,b.HasCardDevice
                  ,b.CheckCard,b.MCPhotoPerson,b.MCPhotoCar,b.CardCount,b.ControlType
                  ,b.CaptureMode,b.Remark AS CtrlRemark,b.COperID,b.CDateTime,b.LMOperID
                  ,b.LMDateTime
                  ,b.CommType
                  ,b.DisplaySeqNo,b.CtrlLng,b.CtrlLat,b.CtrlRoadName,b.Direction,b.Picture,b.VehicleLaneType,b.InstallAddress
                  ,c.DeviceID AS WorkStationID,c.FullName AS WorkStationName
              FROM Pub_DeviceInfo a, Park_Controller b
         LEFT JOIN Park_WorkStation c ON b.WorkStationNo=c.WorkStationNo
             WHERE a.DeviceID = b.DeviceID and ISNULL(b.UploadStatus,0) = 0
        ";
        //获取通道下设备sql
        private const string SQL_GET_CHANNEL = @"
            SELECT a.DeviceID,a.DeviceName,a.DeviceTypeID,a.PDeviceID,a.ModuleID
                  ,a.SiteID,a.Description,a.Remark,a.RealDeviceID,a.AliasName
                  ,a.Status,a.StartDate
                  ,'' as DeviceType
                  ,b.SyncType,b.SyncVersion,b.FullName,b.ControllerNo,b.WorkStationNo
                  ,b.Channel,b.Address,b.CtrlGroupID,b.InOutFlag,b.Location
                  ,b.ToAreaID,b.FromAreaID,b.BelongAreaID,b.CtrlIOType,b.IsSubParking
                  ,b.IsCharge,b.CtrlCounterType,b.CtrlVideoGroup,b.HasImage,b.HasCardDevice
                  ,b.CheckCard,b.MCPhotoPerson,b.MCPhotoCar,b.CardCount,b.ControlType
                  ,b.CaptureMode,b.Remark AS CtrlRemark,b.COperID,b.CDateTime,b.LMOperID
                  ,b.LMDateTime
                  ,b.CommType
                  ,b.DisplaySeqNo,b.CtrlLng,b.CtrlLat,b.CtrlRoadName,b.Direction,b.Picture,b.VehicleLaneType,b.InstallAddress
                  ,c.DeviceID AS WorkStationID,c.FullName AS WorkStationName
              FROM Pub_DeviceInfo a, Park_Controller b
         LEFT JOIN Park_WorkStation c ON b.WorkStationNo=c.WorkStationNo
             WHERE a.DeviceID = b.DeviceID 
        ";

        //Select sql语句
        private const string SQL_GET_CHANNEL1 = @"
            SELECT a.DeviceID,a.DeviceName,a.DeviceTypeID,a.PDeviceID,a.ModuleID
        ,a.SiteID,a.Description,a.Remark,a.RealDeviceID,a.AliasName
        ,a.Status,a.StartDate
        ,'' as DeviceType
        ,b.SyncType,b.SyncVersion,b.FullName,b.ControllerNo,b.WorkStationNo
        ,b.Channel,b.Address,b.CtrlGroupID,b.InOutFlag,b.Location
        ,b.ToAreaID,b.FromAreaID,b.BelongAreaID,b.CtrlIOType,b.IsSubParking
        ,b.IsCharge,b.CtrlCounterType,b.CtrlVideoGroup,b.HasImage,b.HasCardDevice
        ,b.CheckCard,b.MCPhotoPerson,b.MCPhotoCar,b.CardCount,b.ControlType
        ,b.CaptureMode,b.Remark AS CtrlRemark,b.COperID,b.CDateTime,b.LMOperID
        ,b.LMDateTime
        ,b.CommType
        ,b.DisplaySeqNo,b.CtrlLng,b.CtrlLat,b.CtrlRoadName,b.Direction,b.Picture,b.VehicleLaneType,b.InstallAddress
        ,c.DeviceID AS WorkStationID,c.FullName AS WorkStationName
    FROM  Park_Controller b
	left join Pub_DeviceInfo a on a.DeviceID=b.DeviceID
LEFT JOIN Park_WorkStation c ON b.WorkStationNo=c.WorkStationNo
        ";


        //按键取控制器
        public ControllerModel GetController(int deviceID)
        {
            // Appends the device ID as a number after SQL_GET's own WHERE. Config.LangID fills the
            // {0} used by the device type subquery.
            List<ControllerModel> list =
                DBAccessor.Query<ControllerModel>(
                    string.Format(SQL_GET, Config.LangID) + string.Format(" AND a.DeviceID = {0}",
                                  deviceID), this);
            // Swaps the queried row for the matching node of the full controller tree, so Children
            // and Parent are set. An empty status string is passed, so the tree query applies no
            // status filter beyond what SqlUtil.GetSqlWhere makes of an empty string.
            list = SetChildren(list, string.Empty);//取得所有控制器
            // Returns null when nothing matched; otherwise the first element.
            return list == null || list.Count == 0 ? null : list[0];
        }

        //按通道编号取控制器
        public ControllerModel GetControllerByNo(string controllerNo)
        {
            // The controller number is passed through SqlUtil.GetValue4SqlServer and then wrapped
            // in single quotes, because ControllerNo is compared as text.
            List<ControllerModel> list =
                DBAccessor.Query<ControllerModel>(
                    string.Format(SQL_GET, Config.LangID) + string.Format(" AND b.ControllerNo = '{0}'",
                                  SqlUtil.GetValue4SqlServer(controllerNo)), this);
            list = SetChildren(list, string.Empty);

            return list == null || list.Count == 0 ? null : list[0];
        }

        //按地址取控制器
        public ControllerModel GetControllerByAddress(string address)
        {
            // Address is compared as quoted text here, while GetControllerAddress converts the
            // same column to an int.
            List<ControllerModel> list =
                DBAccessor.Query<ControllerModel>(
                    string.Format(SQL_GET, Config.LangID) + string.Format(" AND b.Address = '{0}'",
                                  SqlUtil.GetValue4SqlServer(address)), this);
            list = SetChildren(list, string.Empty);
            return list == null || list.Count == 0 ? null : list[0];
        }

        //取得待上传的通道
        public List<ControllerModel> GetUploadControllers(IEnumerable<string> controllerNos)
        {
            // Null or empty input returns null, not an empty list, so callers must check for null.
            if (controllerNos == null || !controllerNos.Any())
            {
                return null;
            }

            // Null entries become '' and each value is quoted before Distinct. For example ["01",
            // "01", null] yields "'01'" and "''".
            var distinctList = controllerNos.Select(p => "'" + SqlUtil.GetValue4SqlServer(p ?? string.Empty) + "'").Distinct();

            // SQL_GET_CHANNEL1 has no WHERE and no {0}, so it is not passed through string.Format
            // and this adds its own WHERE. Its LEFT JOIN on Pub_DeviceInfo keeps controllers that
            // have no device row, with their device columns null. The results do not go through
            // SetChildren.
            var sqlString = string.Format("{0} where b.ControllerNo in({1})", SQL_GET_CHANNEL1, string.Join(",", distinctList));

            return  DBAccessor.Query<ControllerModel>(sqlString, this);
        }

        //按父设备取控制器
        public List<ControllerModel> GetControllerListByParentID(int pDeviceID)
        {
            // Selects the direct children of one parent device; with pDeviceID 0 this returns the
            // controllers whose PDeviceID is 0.
            List<ControllerModel> list =
                DBAccessor.Query<ControllerModel>(string.Format(SQL_GET, Config.LangID) +
                string.Format(" AND a.PDeviceID = {0}",
                              pDeviceID), this);
            // The returned nodes come from the full tree, so each one also carries its own
            // children and grandchildren.
            return SetChildren(list, string.Empty);
        }

        //按条件取控制器集
        public List<ControllerModel> GetControllerList(ControllerConditionModel condition)
        {
            // A null condition makes GetWhere return an empty string, so every controller joined
            // in SQL_GET is returned.
            List<ControllerModel> list =
                DBAccessor.Query<ControllerModel>(string.Format(SQL_GET, Config.LangID) +
                                         GetWhere(condition), this);
            // The condition's Statuses is passed on so the tree built by SetChildren uses the same
            // status filter as this query.
            return SetChildren(list, condition == null ? string.Empty : condition.Statuses);
        }

        //获得全部通道
        public List<ControllerModel> GetAllChannels()
        {
            // Returns every joined controller as a flat list. SQL_GET_CHANNEL has no {0}
            // placeholder, so it is used without string.Format and DeviceType comes back empty.
            return DBAccessor.Query<ControllerModel>(SQL_GET_CHANNEL, this);
        }

        //获得待上传通道
        public List<ControllerModel> GetUnUploadController()
        {
            // Returns only the controllers whose UploadStatus is null or 0;
            // UpdateControllerUploadStatus sets it to 1, which removes a controller from this
            // list.
            return DBAccessor.Query<ControllerModel>(string.Format(SQL_GET_UNUPLOAD, Config.LangID), this);
        }

        //更新通道上传状态
        public int UpdateControllerUploadStatus(string controllerNo)
        {
            // Marks one controller as uploaded; a null number is turned into '' first. The value
            // from DBAccessor.ExecuteNonQuery is returned unchanged.
            string sql = "update Park_Controller set UploadStatus = 1 where ControllerNo = '" + SqlUtil.GetValue4SqlServer(controllerNo ?? string.Empty) + "' ";
            return DBAccessor.ExecuteNonQuery(sql);
        }

        #endregion


        #region 设置下级设备

        //设置下级设备
        private List<ControllerModel> SetChildren(List<ControllerModel> list, string statuses)
        {
            // Null propagates; an empty list still triggers the full query below but returns an
            // empty list.
            if (list == null) return null;
            List<ControllerModel> resultList = new List<ControllerModel>();

            // A fresh condition carrying only the statuses, so the full list is limited by status
            // alone and not by the caller's other filters.
            ControllerConditionModel condition = new ControllerConditionModel();
            condition.Statuses = statuses;

            // Loads every controller on each call, so the cost grows with the whole table rather
            // than with the size of list.
            List<ControllerModel> allList =
                DBAccessor.Query<ControllerModel>(string.Format(SQL_GET, Config.LangID) + GetWhere(condition), this);

            // Only roots (PDeviceID 0) start the recursive linking. A device whose PDeviceID
            // points to a device missing from allList is never visited, so its Children stay
            // unset.
            foreach (ControllerModel device in allList)
            {
                ControllerModel parent = device;
                if (parent.PDeviceID == 0)
                {
                    SetChildren(parent, allList);
                }
            }

            // For each originally fetched controller the node with the same DeviceID in allList is
            // returned instead. Order follows list; a controller missing from allList, for example
            // one excluded by the status filter, is dropped.
            foreach (ControllerModel levelZeroModel in list)
            {
                ControllerModel levelZero = levelZeroModel;
                foreach (ControllerModel model in allList)
                {
                    // The first node with the matching ID is taken and the inner loop stops.
                    if (model.DeviceID == levelZero.DeviceID)
                    {
                        resultList.Add(model);
                        break;
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Attaches to parent every device whose PDeviceID equals its DeviceID, sets each child's
        /// Parent and recurses into it. For example, A(ID 1, P 0), B(ID 2, P 1) and C(ID 3, P 2)
        /// give A.Children = [B], B.Children = [C] and C.Parent = B.
        /// </summary>
        private void SetChildren(ControllerModel parent, List<ControllerModel> allDevices)
        {
            foreach (ControllerModel child in allDevices)
            {
                if (child.PDeviceID == parent.DeviceID)
                {
                    // The list is created only when the first child is found, so leaf devices keep
                    // Children null rather than an empty list.
                    if (parent.Children == null)
                        parent.Children = new List<ControllerModel>();
                    parent.Children.Add(child);
                    child.Parent = parent;
                    SetChildren(child, allDevices);
                }
            }

        }

        #endregion

        #region 根据控制器编号获取控制器名称及地址
        /// <summary>
        /// Looks up a controller's FullName by its number, a null number is searched as ''. The
        /// scalar result is converted with ToString.
        /// </summary>
        public string GetFullName(string controllerNo)
        {
            string sql =
                string.Format("SELECT FullName FROM Park_Controller WHERE ControllerNo = '{0}'",
                              SqlUtil.GetValue4SqlServer(controllerNo ?? string.Empty));

            return DBAccessor.ExecuteScalar(CommandType.Text, sql).ToString();
        }

        /// <summary>
        /// Looks up Address by FullName and converts it to an int. Convert.ToInt32 turns a null
        /// result into 0 and a numeric string such as "12" into 12.
        /// </summary>
        public int GetControllerAddress(string fullName)
        {
            string sql =
                string.Format("SELECT Address FROM Park_Controller WHERE FullName = '{0}'",
                              SqlUtil.GetValue4SqlServer(fullName ?? string.Empty));

            return Convert.ToInt32(DBAccessor.ExecuteScalar(CommandType.Text, sql));
        }

        

        #endregion

        #region 私有方法

        /// <summary>
        /// Builds the optional filter as a string of clauses that each start with " AND", so it
        /// must be appended after a query that already has a WHERE, as SQL_GET does. Numeric fields
        /// filter only when greater than 0 and strings only when non-empty, so 0 or empty means no
        /// filter and a value of 0 cannot be searched for.
        /// </summary>
        private string GetWhere(ControllerConditionModel condition)
        {
            if (condition == null) return string.Empty;
            string sql = string.Empty;

            if (condition.SyncType > 0)
            {
                sql += string.Format(" AND b.SyncType = {0}", condition.SyncType);
            }

            if (condition.SyncVersion > 0)
            {
                // This is a greater-than test, not equality: SyncVersion 5 returns rows whose
                // SyncVersion is 6 or higher.
                sql += string.Format(" AND b.SyncVersion > {0}", condition.SyncVersion);
            }

            if (condition.DeviceID > 0)
            {
                sql += string.Format(" AND a.DeviceID = {0}", condition.DeviceID);
            }

            if (!string.IsNullOrEmpty(condition.DeviceName))
            {
                // DeviceName, Description and FullName use LIKE '%value%', so they match any
                // substring; the other text fields require an exact match.
                sql += string.Format(" AND a.DeviceName like '%{0}%'",
                                     SqlUtil.GetValue4SqlServer(condition.DeviceName));
            }

            if (condition.DeviceTypeID > 0)
            {
                sql += string.Format(" AND a.DeviceTypeID = {0}", condition.DeviceTypeID);
            }

            if (condition.PDeviceID > 0)
            {
                sql += string.Format(" AND a.PDeviceID = {0}", condition.PDeviceID);
            }

            if (condition.ModuleID > 0)
            {
                sql += string.Format(" AND a.ModuleID = {0}", condition.ModuleID);
            }

            if (condition.SiteID > 0)
            {
                sql += string.Format(" AND a.SiteID = {0}", condition.SiteID);
            }

            if (!string.IsNullOrEmpty(condition.Description))
            {
                sql += string.Format(" AND a.Description like '%{0}%'",
                                     SqlUtil.GetValue4SqlServer(condition.Description));
            }

            if (condition.RealDeviceID > 0)
            {
                sql += string.Format(" AND a.RealDeviceID = {0}", condition.RealDeviceID);
            }

            // SqlUtil.GetSqlWhere builds the status clause. It is wrapped in parentheses so that
            // any OR it contains stays inside this one AND term.
            string statusSql = SqlUtil.GetSqlWhere("a.Status", condition.Statuses);
            if (!string.IsNullOrEmpty(statusSql))
            {
                sql += string.Format(" AND ({0})", statusSql);
            }

            if (!DateUtil.IsEmpty(condition.StartDateStart))
            {
                // StartDate is turned into text with SQL Server style 120 (yyyy-mm-dd hh:mi:ss)
                // and compared as a string with the value from DateUtil.Format.
                sql += string.Format(" AND CONVERT(varchar,a.StartDate,120) >= '{0}'",
                                     DateUtil.Format(condition.StartDateStart));
            }

            if (!DateUtil.IsEmpty(condition.StartDateEnd))
            {
                sql += string.Format(" AND CONVERT(varchar,a.StartDate,120) <= '{0}'",
                                     DateUtil.Format(condition.StartDateEnd));
            }

            if (!string.IsNullOrEmpty(condition.FullName))
            {
                sql += string.Format(" AND b.FullName like '%{0}%'",
                                     SqlUtil.GetValue4SqlServer(condition.FullName));
            }

            if (!string.IsNullOrEmpty(condition.ControllerNo))
            {
                sql += string.Format(" AND b.ControllerNo = '{0}'",
                                     SqlUtil.GetValue4SqlServer(condition.ControllerNo));
            }

            if (!string.IsNullOrEmpty(condition.WorkStationNo))
            {
                sql += string.Format(" AND b.WorkStationNo = '{0}'",
                                     SqlUtil.GetValue4SqlServer(condition.WorkStationNo));
            }

            if (!string.IsNullOrEmpty(condition.Channel))
            {
                sql += string.Format(" AND b.Channel = '{0}'",
                                     SqlUtil.GetValue4SqlServer(condition.Channel));
            }

            if (!string.IsNullOrEmpty(condition.Address))
            {
                sql += string.Format(" AND b.Address = '{0}'",
                                     SqlUtil.GetValue4SqlServer(condition.Address));
            }

            if (condition.CtrlGroupID > 0)
            {
                sql += string.Format(" AND b.CtrlGroupID = {0}", condition.CtrlGroupID);
            }

            if (condition.InOutFlag > 0)
            {
                sql += string.Format(" AND b.InOutFlag = {0}", condition.InOutFlag);
            }

            if (condition.Location > 0)
            {
                sql += string.Format(" AND b.Location = {0}", condition.Location);
            }

            if (condition.ToAreaID > 0)
            {
                sql += string.Format(" AND b.ToAreaID = {0}", condition.ToAreaID);
            }

            if (condition.FromAreaID > 0)
            {
                sql += string.Format(" AND b.FromAreaID = {0}", condition.FromAreaID);
            }

            if (condition.BelongAreaID > 0)
            {
                sql += string.Format(" AND b.BelongAreaID = {0}", condition.BelongAreaID);
            }

            if (condition.CtrlIOType > 0)
            {
                sql += string.Format(" AND b.CtrlIOType = {0}", condition.CtrlIOType);
            }

            if (condition.CommType > 0)
            {
                sql += string.Format(" AND b.CommType = {0}", condition.CommType);
            }

            // ContainsInOutFlag is a comma-separated list. If none of its items is an integer, "
            // AND 1 = 0 " forces an empty result instead of dropping the filter. For example
            // "1,'2',x" becomes "b.InOutFlag in (1,2)".
            if (!string.IsNullOrEmpty(condition.ContainsInOutFlag))
            {
                string inOutFlags = ToIntegerList(condition.ContainsInOutFlag);
                sql += string.IsNullOrEmpty(inOutFlags)
                           ? " AND 1 = 0 "
                           : string.Format(" AND b.InOutFlag in ({0}) ", inOutFlags);
            }

            return sql;
        }

        /// <summary>
        /// Splits on commas, trims spaces and then single quotes from each item, keeps the items
        /// that parse as int and rejoins them in invariant culture. Callers check for null or empty
        /// first, because Split on a null string would throw.
        /// </summary>
        private static string ToIntegerList(string values)
        {
            List<string> numbers = new List<string>();
            foreach (string item in values.Split(','))
            {
                int number;
                if (int.TryParse(item.Trim().Trim('\''), out number))
                {
                    numbers.Add(number.ToString(CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", numbers);
        }
        #endregion

        #region 通道接口

        /// <summary>
        /// 获得进出口数量
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetInOutNumber(int type)
        {
            // type is an int, so concatenating it only ever adds a number to the SQL.
            var strSql = "select COUNT(*) from park_controller where InOutFlag=" + type;

            var objJournalNumber = DBAccessor.ExecuteScalar(strSql);

            // A null or DBNull scalar is reported as 0; any other value is converted to int.
            return (objJournalNumber != null) &&
                (DBNull.Value != objJournalNumber) ?
                Convert.ToInt32(objJournalNumber) : 0;

        }

        /// <summary>
        /// 业务轨迹接口 通道信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetPortalInfo()
        {
            // InOutFlag 1 is labelled '入口'. Every other value, including null, falls into the ELSE
            // branch and is labelled '出口'.
            string sql = " select Address,  ctrlLat,ctrlLng,CtrlRoadName,case InOutFlag when 1 then '入口' else '出口' end type  from Park_Controller ";
            DataSet ds = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            // Returns null rather than an empty table when the query gives no rows or no table.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0];
            }
            return null;
        }

        /// <summary>
        /// 根据控制器编号获取控制器地址
        /// </summary>
        /// <param name="fullName"></param>
        /// <returns></returns>
        public int GetControllerAddressInCs(string fullName)
        {
            // The fullName argument is matched against ControllerNo here, not FullName as in
            // GetControllerAddress; conversion to int follows the same rules.
            string sql =
                string.Format("SELECT Address FROM Park_Controller WHERE ControllerNo = '{0}'",
                              SqlUtil.GetValue4SqlServer(fullName ?? string.Empty));

            return Convert.ToInt32(DBAccessor.ExecuteScalar(CommandType.Text, sql));
        }

        #endregion
    }
}
