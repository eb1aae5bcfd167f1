/*
 * Reads devices from Pub_DeviceInfo on SQL Server and returns them linked into a parent/child
 * tree. Each query fills SQL_GET with the configured language ID, appends a WHERE clause and maps
 * the rows through ConvertToModel. The list methods pass their hits to SetChildren, and
 * GetDeviceByID does so when asked for children. SetChildren loads the wider device set again,
 * links each device under its parent starting from roots with PDeviceID 0, and swaps each hit for
 * its linked copy. GetWhere turns a DeviceConditionModel into SQL text, and both GetDeviceList and
 * SetChildren use it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ALROREN.Pub.Device
{
    public class DeviceDaoSqlServer : DeviceDao
    {
        #region 属性

        /// <summary>
        /// 查询SQL语句
        /// </summary>
        private const string SQL_GET = @"
            SELECT a.DeviceID,a.DeviceName,a.DeviceTypeID,a.PDeviceID,a.ModuleID
                  ,a.SiteID,a.Description,a.Remark,a.RealDeviceID,a.AliasName
                  ,0 as SyncType,0 as SyncVersion,null as Status,null as StartDate
                  ,(SELECT DeviceTypeName FROM Pub_DeviceType b WHERE b.LangID = {0} AND b.DeviceTypeID = a.DeviceTypeID) AS DeviceType
              FROM Pub_DeviceInfo a
        ";

        /// <summary>
        /// 数据库访问上下文
        /// </summary>
        TordeNia.Common.Data.DbContext _db;

        /// <summary>
        /// 数据库访问上下文
        /// </summary>
        protected TordeNia.Common.Data.DbContext Db
        {
            // Protected so that subclasses reach the same context that was given to the
            // constructor.
            get
            {
                return _db;
            }
        }

        #endregion

        /// <summary>
        /// 把DataRow转换成设备
        /// </summary>
        /// <param name="row">数据行</param>
        /// <returns>设备</returns>
        public DeviceModel ConvertToModel(DataRow row)
        {
            // Each column is read by name, so any row passed in must carry every column that
            // SQL_GET selects.
            DeviceModel model = new DeviceModel();

            // SQL_GET selects SyncType and SyncVersion as constant 0, so they convert without a
            // DBNull check; DeviceID is also taken to be non-null.
            model.SyncType = Convert.ToInt32(row["SyncType"]);
            model.SyncVersion = Convert.ToInt32(row["SyncVersion"]);
            model.DeviceID = Convert.ToInt32(row["DeviceID"]);
            model.DeviceName = row["DeviceName"].ToString();
            // Nullable columns are read only when they are not DBNull; otherwise the model
            // property keeps its default.
            if (System.DBNull.Value != row["DeviceTypeID"])
            {
                model.DeviceTypeID = Convert.ToInt32(row["DeviceTypeID"]);
            }
            // DeviceType comes from the language subquery; when no name exists for that language
            // it is NULL, and ToString gives an empty string.
            model.DeviceType = row["DeviceType"].ToString();
            if (System.DBNull.Value != row["PDeviceID"])
            {
                model.PDeviceID = Convert.ToInt32(row["PDeviceID"]);
            }
            if (System.DBNull.Value != row["ModuleID"])
            {
                model.ModuleID = Convert.ToInt32(row["ModuleID"]);
            }
            if (System.DBNull.Value != row["SiteID"])
            {
                model.SiteID = Convert.ToInt32(row["SiteID"]);
            }
            model.Description = row["Description"].ToString();
            if (System.DBNull.Value != row["RealDeviceID"])
            {
                model.RealDeviceID = Convert.ToInt32(row["RealDeviceID"]);
            }
            // SQL_GET selects Status and StartDate as NULL, so for its rows these two properties
            // stay at their defaults.
            if (System.DBNull.Value != row["Status"])
            {
                model.Status = Convert.ToInt32(row["Status"]);
            }
            if (System.DBNull.Value != row["StartDate"])
            {
                model.StartDate = Convert.ToDateTime(row["StartDate"]);
            }
            model.Remark = row["Remark"].ToString();
            return model;
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public DeviceDaoSqlServer(TordeNia.Common.Data.DbContext db)
        {
            _db = db;
        }

        /// <summary>
        /// 根据ID获取设备信息
        /// </summary>
        /// <param name="deviceID">设备ID</param>
        /// <param name="includeChildren">是否包含下级设备</param>
        /// <returns>设备信息</returns>
        public DeviceModel GetDeviceByID(int deviceID, bool includeChildren = true)
        {
            // The {0} in SQL_GET receives Config.LangID, so DeviceType is named in the configured
            // language; the ID filter is appended after FROM.
            DataTable tblData = this.Db.QueryTable(string.Format(SQL_GET, tordenia.os.Util.Config.LangID)
                 + string.Format(" WHERE DeviceID = {0}", deviceID));
            List<DeviceModel> list = new List<DeviceModel>();
            foreach (DataRow row in tblData.Rows)
            {
                list.Add(this.ConvertToModel(row));
            }
            // SetChildren replaces the row with its copy from the full linked tree, so Children
            // and Parent are filled in; without this call both stay unset.
            if (includeChildren)
            {
                list = this.SetChildren(list, string.Empty);
            }
            // An unknown ID gives no rows and so returns null; if DeviceID were repeated, only the
            // first match is returned.
            return (null == list || 0 == list.Count) ? null : list[0];
        }

        /// <summary>
        /// 根据父设备ID获取设备列表
        /// </summary>
        /// <param name="pDeviceID">父设备ID</param>
        /// <returns>设备列表</returns>
        public List<DeviceModel> GetDeviceListByParentID(int pDeviceID)
        {
            // PDeviceID = {0} matches exact values only, so passing 0 does not pick up devices
            // whose PDeviceID is NULL, unlike the 0 case in GetWhere.
            DataTable tblData = this.Db.QueryTable(string.Format(SQL_GET, tordenia.os.Util.Config.LangID)
                 + string.Format(" WHERE PDeviceID = {0}", pDeviceID));
            List<DeviceModel> list = new List<DeviceModel>();
            foreach (DataRow row in tblData.Rows)
            {
                list.Add(this.ConvertToModel(row));
            }
            // The status filter is empty here, so the tree is built from devices loaded without a
            // status restriction.
            return this.SetChildren(list, string.Empty);
        }

        /// <summary>
        /// 根据部门ID获取设备列表
        /// </summary>
        /// <param name="siteID">部门ID</param>
        /// <returns>设备列表</returns>
        public List<DeviceModel> GetDeviceListBySiteID(int siteID)
        {
            DataTable tblData = this.Db.QueryTable(string.Format(SQL_GET, tordenia.os.Util.Config.LangID)
                 + string.Format(" WHERE SiteID = {0}", siteID));
            List<DeviceModel> list = new List<DeviceModel>();
            foreach (DataRow row in tblData.Rows)
            {
                list.Add(this.ConvertToModel(row));
            }
            return this.SetChildren(list, string.Empty);
        }

        /// <summary>
        /// 根据条件获取设备列表
        /// </summary>
        /// <param name="condition">条件模型</param>
        /// <returns>设备列表</returns>
        public List<DeviceModel> GetDeviceList(DeviceConditionModel condition)
        {
            // A null condition gives no WHERE clause and so every device; the condition's Statuses
            // then limits the set that SetChildren links.
            DataTable tblData = this.Db.QueryTable(string.Format(SQL_GET, tordenia.os.Util.Config.LangID) + this.GetWhere(condition));
            List<DeviceModel> list = new List<DeviceModel>();
            foreach (DataRow row in tblData.Rows)
            {
                list.Add(this.ConvertToModel(row));
            }
            return this.SetChildren(list, (null == condition) ? string.Empty : condition.Statuses);
        }

        #region 私有方法

        /// <summary>
        /// 设置子设备
        /// </summary>
        /// <param name="list">设备列表</param>
        /// <param name="statuses">状态</param>
        /// <returns>设备列表</returns>
        private List<DeviceModel> SetChildren(List<DeviceModel> list, string statuses)
        {
            // Null input is returned as null; an empty list still costs one full device query and
            // returns an empty list.
            if (null == list) {
                return null;
            }
            List<DeviceModel> ret = new List<DeviceModel>();
            List<DeviceModel> all = new List<DeviceModel>();
            // The tree is built from a separate load filtered only by the given statuses, so each
            // call makes its own instances and every Children list starts unset.
            DeviceConditionModel condition = new DeviceConditionModel();
            condition.Statuses = statuses;
            DataTable tblData = this.Db.QueryTable(string.Format(SQL_GET, tordenia.os.Util.Config.LangID) + this.GetWhere(condition));
            foreach (DataRow row in tblData.Rows)
            {
                all.Add(this.ConvertToModel(row));
            }

            //筛选根结点，分别设置他们的父子结点
            DeviceModel model;
            // Only devices whose PDeviceID is 0 start a descent, so a device whose parent is
            // missing from all, together with its subtree, is never linked.
            foreach (DeviceModel parent in all)
            {
                model = parent;
                //筛选根结点
                if (0 == model.PDeviceID)
                {
                    this.SetChildren(model, all);
                }
            }

            // Maps each requested device to its linked copy by DeviceID and keeps the order of
            // list; devices not found in all are dropped and repeated IDs repeat. Example: list
            // [5, 9] with only 5 loaded gives [5].
            foreach (DeviceModel one in list)
            {
                model = one;
                foreach (DeviceModel result in all)
                {
                    if (result.DeviceID == model.DeviceID)
                    {
                        ret.Add(result);
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 为父结点设置子结点
        /// </summary>
        /// <param name="parent">父模型</param>
        /// <param name="allDevices">总数据</param>
        private void SetChildren(DeviceModel parent, List<DeviceModel> allDevices)
        {
            // Depth-first: each child is attached, given its Parent and then recursed into. Every
            // call scans the whole list, so n devices cost about n² comparisons.
            foreach (DeviceModel one in allDevices)
            {
                if (one.PDeviceID == parent.DeviceID)
                {
                    // Children is created only when the first child is found, so leaf devices keep
                    // Children null rather than an empty list.
                    if (null == parent.Children)
                        parent.Children = new List<DeviceModel>();
                    parent.Children.Add(one);
                    one.Parent = parent;
                    this.SetChildren(one, allDevices);
                }
            }
        }

        /// <summary>
        /// 获取条件模型
        /// </summary>
        /// <param name="condition">条件模型</param>
        /// <returns>条件</returns>
        private string GetWhere(DeviceConditionModel condition)
        {
            // Null means no filter: the empty string leaves SQL_GET unrestricted.
            if (null == condition)
            {
                return string.Empty;
            }
            //返回SQL语句
            string sqlWhere = " WHERE 1=1";
            //同步类型
            if (0 < condition.SyncType)
            {
                sqlWhere += string.Format(" AND SyncType = {0}", condition.SyncType);
            }
            //同步版本
            if (0 < condition.SyncVersion)
            {
                // Strict greater-than: only rows newer than the given version are kept.
                sqlWhere += string.Format(" AND SyncVersion > {0}", condition.SyncVersion);
            }
            //ID
            if (0 < condition.DeviceID)
            {
                sqlWhere += string.Format(" AND DeviceID = {0}", condition.DeviceID);
            }
            //设备名称
            if (!string.IsNullOrEmpty(condition.DeviceName))
            {
                // Substring match; the text goes through SqlUtil.GetValue4SqlServer before it is
                // placed inside the quotes.
                sqlWhere += string.Format(" AND DeviceName like '%{0}%'", tordenia.os.Util.SqlUtil.GetValue4SqlServer(condition.DeviceName));
            }
            //设备类型
            if (0 < condition.DeviceTypeID)
            {
                sqlWhere += string.Format(" AND DeviceTypeID = {0}", condition.DeviceTypeID);
            }
            //父设备
            if (0 == condition.PDeviceID)
            {
                // PDeviceID 0 selects root devices, stored as either 0 or NULL; a positive value
                // selects that parent's children, and a negative one adds no parent filter.
                // Example: PDeviceID -1 with DeviceTypeID 3 gives " WHERE 1=1 AND DeviceTypeID =
                // 3".
                sqlWhere += string.Format(" AND (PDeviceID = 0 OR PDeviceID IS NULL)");
            }
            else if (0 < condition.PDeviceID)
            {
                sqlWhere += string.Format(" AND PDeviceID = {0}", condition.PDeviceID);
            }
            //子系统
            if (0 < condition.ModuleID)
            {
                sqlWhere += string.Format(" AND ModuleID = {0}", condition.ModuleID);
            }
            //所属部门
            if (0 < condition.SiteID)
            {
                sqlWhere += string.Format(" AND SiteID = {0}", condition.SiteID);
            }
            //描述
            if (!string.IsNullOrEmpty(condition.Description))
            {
                sqlWhere += string.Format(" AND Description like '%{0}%'", tordenia.os.Util.SqlUtil.GetValue4SqlServer(condition.Description));
            }
            //控制器对应的后端母设备ID
            if (0 < condition.RealDeviceID)
            {
                sqlWhere += string.Format(" AND RealDeviceID = {0}", condition.RealDeviceID);
            }
            //状态
            string subWhere = tordenia.os.Util.SqlUtil.GetSqlWhere("Status", condition.Statuses);
            // GetSqlWhere builds the status clause from Statuses; the parentheses keep its terms
            // grouped under the surrounding AND, and an empty result adds nothing.
            if (!string.IsNullOrEmpty(subWhere))
            {
                sqlWhere += string.Format(" AND ({0})", subWhere);
            }
            //启用日期
            if (!tordenia.os.Util.DateUtil.IsEmpty(condition.StartDateStart))
            {
                // StartDate is turned into text with style 120 (yyyy-mm-dd hh:mi:ss) and compared
                // as a string, so the bound from DateUtil.Format must use the same layout to order
                // correctly; both bounds are inclusive.
                sqlWhere += string.Format(" AND CONVERT(varchar,StartDate,120) >= '{0}'", tordenia.os.Util.DateUtil.Format(condition.StartDateStart));
            }
            if (!tordenia.os.Util.DateUtil.IsEmpty(condition.StartDateEnd))
            {
                sqlWhere += string.Format(" AND CONVERT(varchar,StartDate,120) <= '{0}'", tordenia.os.Util.DateUtil.Format(condition.StartDateEnd));
            }
            return sqlWhere;
        }

        #endregion
    }
}
