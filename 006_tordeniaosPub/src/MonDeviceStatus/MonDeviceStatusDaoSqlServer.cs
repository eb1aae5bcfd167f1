/*
 * Reads and writes device monitoring state in SQL Server, using a current-state table with the
 * latest state per device and a record table that keeps its history. Query methods join a shared
 * SELECT constant, a WHERE clause from GetWhere and an ORDER BY, then pass this object to
 * DBAccessor.Query so that ProcessResultSet turns each DataRow into a MonDeviceStatusModel. Both
 * SELECT constants expose the same column names, which ProcessResultSet reads by name.
 * FixMonDeviceStatus writes a new state only when the current row is older than a check date, and
 * UpdateSendStatus marks a current row's upload progress.
 */
using tordenia.os.Common;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Pub.MonDeviceStatus
{
  /// <summary>
  /// 前置机与平台通讯数据访问
  /// 实现SQLServer的操作逻辑
  /// </summary>
  public class MonDeviceStatusDaoSqlServer : DaoBase, MonDeviceStatusDao, DBResultSetProcessor
  {
    #region SQL声明
    /// <summary>
    /// The LEFT JOINs keep rows whose device or state definition is missing. In that case StateName
    /// comes back NULL, and ProcessResultSet turns it into an empty string.
    /// </summary>
    private const string SQL_GET_CURRENT = @"
            SELECT a.AutoID
                  ,a.DevNo
                  ,a.StateID
                  ,a.LMDateTime
                  ,a.IsPrimary
                  ,a.Remark
                  ,a.SendStatus
                  ,c.StateName
                  ,a.Description
                  ,a.Reason
                  ,a.Level
                  ,a.OperStatus
                  ,a.OperID
                  ,a.OperName
                  ,a.OperDateTime
                  ,a.CDateTime
              FROM Pub_MonDeviceDynamicState a
         LEFT JOIN Pub_MonDeviceInfo b ON a.DevNo=b.DevNo
         LEFT JOIN Pub_MonDeviceStateInfo c ON c.TypeID=b.TypeID and a.StateID=c.StateID
        ";
    /// <summary>
    /// SendStatus is not read from the record table. A constant 2 is selected under that name so
    /// this query returns the same column set as the current-state query, which means every history
    /// row gets SendStatus cast from 2.
    /// </summary>
    private const string SQL_GET_HISTORY = @"
            SELECT a.AutoID
                  ,a.DevNo
                  ,a.StateID
                  ,a.CDateTime
                  ,a.Remark
                  ,c.StateName
                  ,a.Description
                  ,a.Reason
                  ,a.Level
                  ,a.IsPrimary
                  ,a.OperStatus
                  ,a.OperID
                  ,a.OperName
                  ,a.OperDateTime
                  ,a.LMDateTime
                  ,2 AS SendStatus
              FROM Pub_MonDeviceDynamicStateRecord a 
         LEFT JOIN Pub_MonDeviceInfo b ON a.DevNo=b.DevNo
         LEFT JOIN Pub_MonDeviceStateInfo c ON c.TypeID=b.TypeID and a.StateID=c.StateID
        ";
    /// <summary>
    /// Newest first; the single-row lookups take list[0] and rely on this order to get the latest
    /// row.
    /// </summary>
    private const string SQL_GET_ORDERBY = " ORDER BY a.CDateTime DESC";
    #endregion
    #region DBResultSetProcessor 成员
    /// <summary>
    /// 处理行数据
    /// </summary>
    /// <param name="row">一行数据</param>
    /// <returns>转换后的对象数据</returns>
    public object ProcessResultSet(DataRow row)
    {
      // Nullable columns are tested against DBNull before conversion because the Convert calls
      // throw on DBNull. Text columns use ToString, which gives an empty string for DBNull.
      MonDeviceStatusModel data = new MonDeviceStatusModel();
      data.SeqNo = Convert.ToInt64(row["AutoID"]);
      data.DevNo = row["DevNo"].ToString();
      // DevType is the numeric prefix before the first underscore: DevNo "3_0012" gives pos 1 and
      // DevType 3. With no underscore (pos -1) or a leading one (pos 0), DevType keeps its
      // default. A non-numeric prefix such as "ab_1" throws FormatException.
      int pos = data.DevNo.IndexOf("_");
      if (pos > 0)
      {
        data.DevType = Convert.ToInt32(data.DevNo.Substring(0, pos));
      }
      if (DBNull.Value != row["StateID"])
      {
        data.ID = Convert.ToInt32(row["StateID"]);
      }
      data.Name = row["StateName"].ToString();
      data.Description = row["Description"].ToString();
      data.Reason = row["Reason"].ToString();
      data.Remark = row["Remark"].ToString();
      if (DBNull.Value != row["Level"])
      {
        data.Level = Convert.ToInt32(row["Level"]);
      }
      if (DBNull.Value != row["IsPrimary"])
      {
        data.IsPrimary = Convert.ToBoolean(row["IsPrimary"]);
      }
      if (DBNull.Value != row["OperStatus"])
      {
        data.OperStatus = Convert.ToInt32(row["OperStatus"]);
      }
      if (DBNull.Value != row["OperID"])
      {
        data.OperID = Convert.ToInt32(row["OperID"]);
      }
      data.OperName = row["OperName"].ToString();
      if (DBNull.Value != row["OperDateTime"])
      {
        data.OperDate = Convert.ToDateTime(row["OperDateTime"]);
      }
      if (DBNull.Value != row["CDateTime"])
      {
        data.CreateDate = Convert.ToDateTime(row["CDateTime"]);
      }
      if (DBNull.Value != row["LMDateTime"])
      {
        data.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
      }
      if (DBNull.Value != row["SendStatus"])
      {
        data.SendStatus = ((DataSendStatus)Convert.ToInt32(row["SendStatus"]));
      }
      return data;
    }
    #endregion
    #region MonDeviceStatusDao 成员
    /// <summary>
    /// 多设备调度服务使用
    /// </summary>
    /// <param name="devNo"></param>
    /// <param name="devName"></param>
    /// <param name="status"></param>
    /// <param name="checkDate"></param>
    /// <returns></returns>
    public int FixMonDeviceStatus(string devNo, string devName, int status, DateTime checkDate)
    {
      // Runs one T-SQL batch. If the current-state table has no row for devNo modified at or after
      // checkDate, the batch deletes that device's current row, inserts a fresh one with StateID =
      // status and the server time, and appends the same state to the record table; a state
      // already written since checkDate is left alone. It also registers the device in
      // Pub_MonDeviceInfo if absent, taking TypeID from the DevNo prefix: "5_A01" gives 5 and
      // "A01" gives NULL.
      return DBAccessor.ExecuteNonQuery(string.Format(@"
                    if not exists(SELECT DevNo FROM Pub_MonDeviceDynamicState WHERE DevNo='{0}' AND LMDateTime>=CAST('{2}' AS datetime))
                    BEGIN
                    DELETE FROM Pub_MonDeviceDynamicState WHERE DevNo='{0}';
                    INSERT INTO Pub_MonDeviceDynamicState(DevNo,StateID,LMDateTime)
                    VALUES('{0}',{1},getdate());
                    INSERT INTO Pub_MonDeviceDynamicStateRecord(DevNo,StateID,CDateTime)
                    VALUES('{0}',{1},getdate());
                    END
                    if not exists(SELECT DevNo FROM Pub_MonDeviceInfo WHERE DevNo='{0}')
                    insert into Pub_MonDeviceInfo(DevNo,DevName,TypeID)
                    VALUES('{0}','{3}',{4});",
        tordenia.os.Util.SqlUtil.GetValue4SqlServer(devNo), status, tordenia.os.Util.DateUtil.Format(checkDate), tordenia.os.Util.SqlUtil.GetValue4SqlServer(devName), (devNo.IndexOf("_") > 0) ? (Convert.ToInt32(devNo.Substring(0, devNo.IndexOf("_"))).ToString()) : ("NULL")));
    }
    /// <summary>
    /// 更新数据发送状态
    /// </summary>
    /// <param name="seqNo">数据序列号</param>
    /// <param name="sendStatus">数据发送状态</param>
    /// <returns>成功数目</returns>
    public int UpdateSendStatus(long seqNo, DataSendStatus sendStatus)
    {
      // ToString("D") writes the enum's numeric value, so the column holds the integer that
      // ProcessResultSet casts back. Only the current-state table is updated.
      return DBAccessor.ExecuteNonQuery(
        string.Format(@"UPDATE Pub_MonDeviceDynamicState SET SendStatus={0} Where AutoID={1}", ((DataSendStatus) sendStatus).ToString("D"), seqNo));
    }
    
    /// <summary>
    /// 根据ID获取MonDeviceStatusModel
    /// </summary>
    /// <param name="seqNo">数据序列号</param>
    /// <returns>MonDeviceStatusModel</returns>
    public MonDeviceStatusModel GetStatusByID(long seqNo)
    {
      // seqNo is matched against the record table through SQL_GET_HISTORY, not the current-state
      // table. Null is returned when nothing matches or Query returns null.
      List<MonDeviceStatusModel> list = DBAccessor.Query<MonDeviceStatusModel>(
        string.Format("{0} WHERE a.AutoID = {1}{2}", SQL_GET_HISTORY, seqNo, SQL_GET_ORDERBY), this);
      return (list != null && list.Count > 0) ? (list[0]) : (null);
    }
    /// <summary>
    /// 通信前置机读取未上传数据
    /// </summary>
    /// <param name="dataCount">读取数据数目</param>
    /// <returns>未上传数据列表</returns>
    public List<MonDeviceStatusModel> GetUploadMonDeviceList(int dataCount)
    {
      // Takes up to dataCount current-state rows with SendStatus 0 whose joined StateName equals
      // the literal in the query, newest first. Because the WHERE clause filters on c.StateName,
      // the join to the state table behaves as an inner join, so rows without a state definition
      // are never returned.
      return DBAccessor.Query<MonDeviceStatusModel>(
                    string.Format(@"SELECT top {0} a.AutoID,a.DevNo,a.StateID,a.LMDateTime,a.IsPrimary,a.Remark,a.SendStatus,c.StateName,a.Description,a.Reason,a.Level,a.OperStatus,a.OperID,a.OperName,a.OperDateTime,a.CDateTime FROM Pub_MonDeviceDynamicState a LEFT JOIN Pub_MonDeviceInfo b ON a.DevNo=b.DevNo LEFT JOIN Pub_MonDeviceStateInfo c ON c.TypeID=b.TypeID and a.StateID=c.StateID where a.SendStatus=0 and c.StateName='故障' ORDER BY a.CDateTime DESC", dataCount), this);
    }

    #region 当前状态，历史状态
    /// <summary>
    /// 获取设备当前状态
    /// </summary>
    /// <param name="devNo">设备编号</param>
    /// <returns>设备状态</returns>
    public MonDeviceStatusModel GetCurrentStatusByDevNo(string devNo)
    {
      // Given the newest-first order, the first row is the latest. Null means the device has no
      // current row.
      List<MonDeviceStatusModel> list = DBAccessor.Query<MonDeviceStatusModel>(
        string.Format("{0} WHERE a.DevNo = '{1}'{2}", SQL_GET_CURRENT, tordenia.os.Util.SqlUtil.GetValue4SqlServer(devNo), SQL_GET_ORDERBY), this);
      return (list != null && list.Count > 0) ? (list[0]) : (null);
    }
    /// <summary>
    /// 获取设备当前状态列表
    /// </summary>
    /// <param name="condition">查询条件</param>
    /// <returns>设备当前状态列表</returns>
    public List<MonDeviceStatusModel> GetCurrentStatusList(MonDeviceStatusConditionModel condition)
    {
      // A null condition makes GetWhere throw before any query runs.
      return DBAccessor.Query<MonDeviceStatusModel>(
        SQL_GET_CURRENT + GetWhere(condition) + SQL_GET_ORDERBY, this);
    }
    /// <summary>
    /// 获取设备当前未上传状态列表
    /// </summary>
    /// <param name="condition">查询条件</param>
    /// <returns>设备当前未上传状态列表</returns>
    public List<MonDeviceStatusModel> GetCurrentUnuploadStatusList(MonDeviceStatusConditionModel condition)
    {
      // Adds the Unsend filter and, unlike the other list queries, orders oldest first.
      return DBAccessor.Query<MonDeviceStatusModel>(
        SQL_GET_CURRENT + GetWhere(condition, true) + " ORDER BY a.CDateTime", this);
    }
    /// <summary>
    /// 获取指定日期之后的设备历史状态列表
    /// </summary>
    /// <param name="date">日期</param>
    /// <returns>设备历史状态列表</returns>
    public List<MonDeviceStatusModel> GetHistoryStatusListAfter(DateTime date)
    {
      // An empty date returns null rather than an empty list, so callers must handle both.
      if(tordenia.os.Util.DateUtil.IsEmpty(date))
      {
        return null;
      }
      // Only SyncTime is set here, but GetWhere still appends the DevNo LIKE filter using the
      // fresh condition's default DevType.
      MonDeviceStatusConditionModel condition = new MonDeviceStatusConditionModel();
      condition.SyncTime = date;
      return GetHistoryStatusList(condition);
    }
    /// <summary>
    /// 获取设备历史状态列表
    /// </summary>
    /// <param name="condition">查询条件</param>
    /// <returns>设备历史状态列表</returns>
    public List<MonDeviceStatusModel> GetHistoryStatusList(MonDeviceStatusConditionModel condition)
    {
      return DBAccessor.Query<MonDeviceStatusModel>(
        SQL_GET_HISTORY + GetWhere(condition) + SQL_GET_ORDERBY, this);
    }
    /// <summary>
    /// 获取设备状态查询条件子段
    /// </summary>
    /// <param name="condition">查询条件</param>
    /// <param name="onlyUnupload">只读取未上传的数据</param>
    /// <returns>查询条件子段</returns>
    private string GetWhere(MonDeviceStatusConditionModel condition, bool onlyUnupload = false)
    {
      if(null == condition)
      {
        throw new Exception("在查询条件中必须指定设备类型。");
      }
      // The 1=1 lets each optional criterion be appended with a leading AND, whether or not an
      // earlier one was added.
      string where = " WHERE 1=1";
      if(onlyUnupload)
      {
        where += string.Format(" AND a.SendStatus = {0}", ((DataSendStatus) DataSendStatus.Unsend).ToString("D"));
      }
      if(condition.SeqNo > 0)
      {
        where += string.Format(" AND a.AutoID = {0}", condition.SeqNo);
      }
      // Style 120 renders CDateTime as text to the second, and the comparison is a string
      // comparison. It follows time order only when DateUtil.Format produces the same layout.
      // Because the test is strict, rows in the same second as SyncTime are skipped.
      if(!tordenia.os.Util.DateUtil.IsEmpty(condition.SyncTime))
      {
        where += string.Format(" AND CONVERT(varchar,a.CDateTime,120) > '{0}'", tordenia.os.Util.DateUtil.Format(condition.SyncTime));
      }
      // The DevNo match is optional, but the LIKE on condition.DevType that follows it is always
      // appended, so every query built here is narrowed by the pattern formed from DevType.
      if(!string.IsNullOrEmpty(condition.DevNo))
      {
        where += string.Format(" AND a.DevNo = '{0}'", tordenia.os.Util.SqlUtil.GetValue4SqlServer(condition.DevNo));
      }
      where += string.Format(" AND a.DevNo LIKE '{0}_%'", condition.DevType);
      // GetSqlWhere builds the StateID criterion from condition.IDs. Its text is wrapped in
      // parentheses so it joins the other AND clauses as one unit, and an empty result adds
      // nothing. Levels and OperStatuses below work the same way.
      string valueSql = tordenia.os.Util.SqlUtil.GetSqlWhere("a.StateID", condition.IDs);
      if(!string.IsNullOrEmpty(valueSql))
      {
        where += string.Format(" AND ({0})", valueSql);
      }
      // Name, Description, Reason and Remark are substring matches through LIKE '%...%', and each
      // value passes through GetValue4SqlServer first.
      if(!string.IsNullOrEmpty(condition.Name))
      {
        where += string.Format(" AND c.StateName like '%{0}%'", tordenia.os.Util.SqlUtil.GetValue4SqlServer(condition.Name));
      }
      if(!string.IsNullOrEmpty(condition.Description))
      {
        where += string.Format(" AND a.Description like '%{0}%'", tordenia.os.Util.SqlUtil.GetValue4SqlServer(condition.Description));
      }
      if(!string.IsNullOrEmpty(condition.Reason))
      {
        where += string.Format(" AND a.Reason like '%{0}%'", tordenia.os.Util.SqlUtil.GetValue4SqlServer(condition.Reason));
      }
      if(!string.IsNullOrEmpty(condition.Remark))
      {
        where += string.Format(" AND a.Remark like '%{0}%'", tordenia.os.Util.SqlUtil.GetValue4SqlServer(condition.Remark));
      }
      string valueSqlLevel = tordenia.os.Util.SqlUtil.GetSqlWhere("a.Level", condition.Levels);
      if(!string.IsNullOrEmpty(valueSqlLevel))
      {
        where += string.Format(" AND ({0})", valueSqlLevel);
      }
      string valueSqlOperStatus = tordenia.os.Util.SqlUtil.GetSqlWhere("a.OperStatus", condition.OperStatuses);
      if(!string.IsNullOrEmpty(valueSqlOperStatus))
      {
        where += string.Format(" AND ({0})", valueSqlOperStatus);
      }
      // An OperID of 0 or less means no operator filter.
      if(condition.OperID > 0)
      {
        where += string.Format(" AND a.OperID = {0}", condition.OperID);
      }
      // These date bounds are inclusive and compared as style-120 text, as SyncTime is. Each bound
      // is skipped when DateUtil.IsEmpty reports it empty, so one-sided ranges work.
      if(!tordenia.os.Util.DateUtil.IsEmpty(condition.OperDateStart))
      {
        where += string.Format(" AND CONVERT(varchar,a.OperDateTime,120) >= '{0}'", tordenia.os.Util.DateUtil.Format(condition.OperDateStart));
      }
      if(!tordenia.os.Util.DateUtil.IsEmpty(condition.OperDateEnd))
      {
        where += string.Format(" AND CONVERT(varchar,a.OperDateTime,120) <= '{0}'", tordenia.os.Util.DateUtil.Format(condition.OperDateEnd));
      }
      if(!tordenia.os.Util.DateUtil.IsEmpty(condition.CreateDateStart))
      {
        where += string.Format(" AND CONVERT(varchar,a.CDateTime,120) >= '{0}'", tordenia.os.Util.DateUtil.Format(condition.CreateDateStart));
      }
      if(!tordenia.os.Util.DateUtil.IsEmpty(condition.CreateDateEnd))
      {
        where += string.Format(" AND CONVERT(varchar,a.CDateTime,120) <= '{0}'", tordenia.os.Util.DateUtil.Format(condition.CreateDateEnd));
      }
      if(!tordenia.os.Util.DateUtil.IsEmpty(condition.UpdateDateStart))
      {
        where += string.Format(" AND CONVERT(varchar,a.LMDateTime,120) >= '{0}'", tordenia.os.Util.DateUtil.Format(condition.UpdateDateStart));
      }
      if(!tordenia.os.Util.DateUtil.IsEmpty(condition.UpdateDateEnd))
      {
        where += string.Format(" AND CONVERT(varchar,a.LMDateTime,120) <= '{0}'", tordenia.os.Util.DateUtil.Format(condition.UpdateDateEnd));
      }
      return where;
    }
    #endregion 当前状态，历史状态
    #endregion
  }
}
