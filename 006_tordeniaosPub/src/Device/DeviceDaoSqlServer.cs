/*
 * Reads devices from Pub_DeviceInfo, maps each row to a DeviceModel and returns them linked into a
 * parent/child tree. Each public query formats SQL_GET with Config.LangID, appends a WHERE clause
 * and passes this object to DBAccessor.Query as the row processor. The results then go through
 * SetChildren. SetChildren queries all devices under the same status filter, links that second
 * list into a tree and returns its instances in place of the first query's. GetWhere turns a
 * DeviceConditionModel into the filter text.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Pub.Device
{
    public class DeviceDaoSqlServer : DaoBase, DeviceDao, DBResultSetProcessor
    {
        /// <summary>
        /// {0} takes the language ID, so DeviceType is the type name in that language, or NULL when
        /// no row matches. SyncType and SyncVersion are constant 0 columns here.
        /// </summary>
        private const string SQL_GET = @"
            SELECT a.DeviceID,a.DeviceName,a.DeviceTypeID,a.PDeviceID,a.ModuleID
                  ,a.SiteID,a.Description,a.Remark,a.RealDeviceID,a.AliasName
                  ,0 as SyncType,0 as SyncVersion,a.Status,a.StartDate
                  ,(SELECT DeviceTypeName FROM Pub_DeviceType b WHERE b.LangID = {0} AND b.DeviceTypeID = a.DeviceTypeID) AS DeviceType
              FROM Pub_DeviceInfo a
        ";

        /// <summary>
        /// NULL numeric and date columns are skipped, so those properties keep the model's
        /// defaults. Text columns go through ToString, which turns NULL text into an empty string.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            DeviceModel entity = new DeviceModel();

            entity.SyncType = Convert.ToInt32(row["SyncType"]);
            entity.SyncVersion = Convert.ToInt32(row["SyncVersion"]);

            entity.DeviceID = Convert.ToInt32(row["DeviceID"]);
            entity.DeviceName = row["DeviceName"].ToString();
            if (!DBNull.Value.Equals(row["DeviceTypeID"])) entity.DeviceTypeID = Convert.ToInt32(row["DeviceTypeID"]);
            entity.DeviceType= row["DeviceType"].ToString();
            if (!DBNull.Value.Equals(row["PDeviceID"])) entity.PDeviceID = Convert.ToInt32(row["PDeviceID"]);
            if (!DBNull.Value.Equals(row["ModuleID"])) entity.ModuleID = Convert.ToInt32(row["ModuleID"]);
            if (!DBNull.Value.Equals(row["SiteID"])) entity.SiteID = Convert.ToInt32(row["SiteID"]);
            entity.Description = row["Description"].ToString();
            if (!DBNull.Value.Equals(row["RealDeviceID"])) entity.RealDeviceID = Convert.ToInt32(row["RealDeviceID"]);
            if (!DBNull.Value.Equals(row["Status"])) entity.Status = Convert.ToInt32(row["Status"]);
            if (!DBNull.Value.Equals(row["StartDate"])) entity.StartDate = Convert.ToDateTime(row["StartDate"]);
            entity.Remark = row["Remark"].ToString();
            return entity;
        }

        public DeviceModel GetDeviceByID(int deviceID)
        {
            var list = DBAccessor.Query<DeviceModel>(string.Format(SQL_GET, Config.LangID) + string.Format(" WHERE DeviceID = {0}", deviceID), this);
            list = SetChildren(list, string.Empty);

            return list == null || list.Count == 0 ? null : list[0];
        }

        public List<DeviceModel> GetDeviceListByParentID(int pDeviceID)
        {
            var list = DBAccessor.Query<DeviceModel>(string.Format(SQL_GET, Config.LangID) + string.Format(" WHERE PDeviceID = {0}", pDeviceID), this);

            return SetChildren(list, string.Empty);
        }

        public List<DeviceModel> GetDeviceListBySiteID(int siteID)
        {
            var list = DBAccessor.Query<DeviceModel>(string.Format(SQL_GET, Config.LangID) + string.Format(" WHERE SiteID = {0}", siteID), this);

            return SetChildren(list, string.Empty);
        }

        public List<DeviceModel> GetDeviceList(DeviceConditionModel condition)
        {
            var list = DBAccessor.Query<DeviceModel>(string.Format(SQL_GET, Config.LangID) + GetWhere(condition), this);

            // A null condition means the tree query has no status filter. Otherwise the tree query
            // uses the same Statuses as the main query.
            return SetChildren(list, condition == null ? string.Empty : condition.Statuses);
        }

        /// <summary>
        /// Returns null only for a null list. The tree query uses a fresh condition with only
        /// Statuses set. Its other fields keep DeviceConditionModel's defaults, and GetWhere reads
        /// those too.
        /// </summary>
        private List<DeviceModel> SetChildren(List<DeviceModel> list,string statuses)
        {
            if (list == null) return null;

            List<DeviceModel> result = new List<DeviceModel>();

            DeviceConditionModel condition = new DeviceConditionModel();
            condition.Statuses = statuses;

            var allList = DBAccessor.Query<DeviceModel>(string.Format(SQL_GET, Config.LangID) +GetWhere(condition), this);

            foreach(var device in allList)
            {
                // The tree is built only from devices whose PDeviceID is 0 or less, which includes
                // NULL parents left at the default. Devices whose parent is absent from allList stay
                // unlinked.
                if (device.PDeviceID <= 0)
                {
                    //递归设置childs
                    SetChildren(device, allList);
                }
            }

            // Swaps each requested device for the allList instance with the same DeviceID, because
            // only those instances carry Children and Parent. Order follows list, and a device
            // missing from allList is dropped. For example, IDs [4, 9] with only 4 in allList
            // return one element.
            foreach(var device in list)
            {
                foreach(var temp in allList)
                {
                    if(temp.DeviceID == device.DeviceID)
                    {
                        result.Add(temp);
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Works depth-first. Each device whose PDeviceID equals parent.DeviceID joins
        /// parent.Children, gets its Parent set and is then expanded in turn. Children stays null
        /// for a device with no children.
        /// </summary>
        private void SetChildren(DeviceModel parent, List<DeviceModel> allDevices)
        {
            foreach(var device in allDevices)
            {
                if (device.PDeviceID == parent.DeviceID)
                {
                    if (parent.Children == null) parent.Children = new List<DeviceModel>();

                    parent.Children.Add(device);
                    device.Parent = parent;

                    SetChildren(device, allDevices);
                }
            }
        }

        private string GetWhere(DeviceConditionModel condition)
        {
            // A null condition adds no WHERE clause, so every device is returned.
            if (condition == null) return string.Empty;

            // 1=1 lets every later filter start with AND. Numeric filters apply only when above 0.
            // For example, DeviceTypeID 3, SiteID 7, PDeviceID -1 and nothing else set give "
            // WHERE 1=1 AND DeviceTypeID = 3 AND SiteID = 7", plus any status or date parts.
            string result = " WHERE 1=1";

            if (condition.SyncType > 0)
            {
                result += string.Format(" AND SyncType = {0}", condition.SyncType);
            }

            if (condition.SyncVersion > 0)
            {
                // Uses a strict greater-than, so only rows with a higher version match.
                result += string.Format(" AND SyncVersion > {0}", condition.SyncVersion);
            }

            if (condition.DeviceID > 0)
            {
                result += string.Format(" AND DeviceID = {0}", condition.DeviceID);
            }

            if (!string.IsNullOrEmpty(condition.DeviceName))
            {
                result += string.Format(" AND DeviceName like '%{0}%'", SqlUtil.GetValue4SqlServer(condition.DeviceName));
            }

            if (condition.DeviceTypeID > 0)
            {
                result += string.Format(" AND DeviceTypeID = {0}", condition.DeviceTypeID);
            }
            // 0 selects top-level devices, whose parent is 0 or NULL. A negative value adds no
            // parent filter.
            if (condition.PDeviceID == 0)
            {
                // 得到上级设备为0的设备列表
                result += string.Format(" AND (PDeviceID = 0 OR PDeviceID IS NULL)");
            }
            else if (condition.PDeviceID > 0)
            {
                result += string.Format(" AND PDeviceID = {0}", condition.PDeviceID);
            }

            if (condition.ModuleID > 0)
            {
                result += string.Format(" AND ModuleID = {0}", condition.ModuleID);
            }

            if (condition.SiteID > 0)
            {
                result += string.Format(" AND SiteID = {0}", condition.SiteID);
            }

            if (!string.IsNullOrEmpty(condition.Description))
            {
                result += string.Format(" AND Description like '%{0}%'", SqlUtil.GetValue4SqlServer(condition.Description));
            }

            if (condition.RealDeviceID > 0)
            {
                result += string.Format(" AND RealDeviceID = {0}", condition.RealDeviceID);
            }

            // The parentheses keep any OR inside the status condition grouped under the AND.
            string statusSql = SqlUtil.GetSqlWhere("Status", condition.Statuses);
            if (!string.IsNullOrEmpty(statusSql))
            {
                result += string.Format(" AND ({0})", statusSql);
            }

            if (!DateUtil.IsEmpty(condition.StartDateStart))
            {
                // Style 120 renders StartDate as yyyy-mm-dd hh:mi:ss text. Both bounds are
                // therefore inclusive string comparisons against DateUtil.Format output.
                result += string.Format(" AND CONVERT(varchar,StartDate,120) >= '{0}'", DateUtil.Format(condition.StartDateStart));
            }

            if (!DateUtil.IsEmpty(condition.StartDateEnd))
            {
                result += string.Format(" AND CONVERT(varchar,StartDate,120) <= '{0}'", DateUtil.Format(condition.StartDateEnd));
            }

            return result;
        }
    }
}
