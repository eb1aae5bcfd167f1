using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Util;
using tordenia.os.Pub;
using Newtonsoft.Json.Linq;
using tordenia.os.Util.CaCenter;
using tordenia.os.Pub.ParkLot;
using tordenia.os.Park;
using tordenia.os.Park.Area;
using tordenia.os.Park.Log;
using tordenia.os.Park.WorkStation;

namespace tordenia.os.CATone.Log
{
    #region 日志信息管理

    /// <summary>
    /// 日志业务管理类
    /// </summary>
    public class LogBusiness : LogService
    {
        /// <summary>
        /// 系统操作日志数据访问类
        /// </summary>
        private OperLogDao _operLogDao;
        /// <summary>
        /// 系统操作日志数据访问类
        /// </summary>
        private OperLogDao OperLogDao
        {
            // Created on first use and then cached for the life of this object, so the data source
            // chosen here cannot change afterwards.
            get
            {
                if (_operLogDao == null)
                {
                    // A non-empty connection string from the constructor selects the given
                    // provider and database. A null or empty one falls back to the factory's
                    // default configuration.
                    if (!string.IsNullOrEmpty(_connectString))
                    {
                        _operLogDao = ObjectFactory.GetDao2<OperLogDao>(_dbType, _connectString);
                    }
                    else
                    {
                        _operLogDao = ObjectFactory.GetDao<OperLogDao>();
                    }
                }
                return _operLogDao;
            }
        }

        private UpgradeLogDao _upgradeLogDao;
        /// <summary>
        /// 系统升级日志数据访问类
        /// </summary>
        private UpgradeLogDao UpgradeLogDao
        {
            // Built the same way as OperLogDao: lazily and once, either from the constructor's
            // provider and connection string or from the factory default.
            get
            {
                if (_upgradeLogDao == null)
                {
                    if (!string.IsNullOrEmpty(_connectString))
                    {
                        _upgradeLogDao = ObjectFactory.GetDao2<UpgradeLogDao>(_dbType, _connectString);
                    }
                    else
                    {
                        _upgradeLogDao = ObjectFactory.GetDao<UpgradeLogDao>();
                    }

                }
                return _upgradeLogDao;
            }
        }

        /// <summary>
        /// 数据访问类型
        /// </summary>
        private DataProvider _dbType = DataProvider.SqlServer;

        /// <summary>
        /// 要连接的字符串
        /// </summary>
        private string _connectString = null;

        /// <summary>
        /// Leaves the connection string null, so both DAOs come from the factory's default
        /// configuration. The SqlServer provider default is then passed to nothing.
        /// </summary>
        public LogBusiness()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbType">数据访问类型</param>
        /// <param name="connectString">要连接的字符串</param>
        public LogBusiness(DataProvider dbType, string connectString)
        {
            // Only stored here. No DAO exists yet, so the first data call picks these values up.
            _dbType = dbType;
            _connectString = connectString;
        }

        #region 工作站日志操作

        /// <summary>
        /// 获取工作站日志内容
        /// </summary>
        /// <param name="areaId">分区编号</param>
        /// <param name="logType">日志类型</param>
        /// <param name="workstationNo">工作站编号</param>
        /// <param name="logDirectory">日志目录</param>
        /// <param name="logDate">日志日期</param>
        /// <param name="maxSize">最大取值大小</param>
        /// <param name="returnType">返回方式，0-返回内容；1-返回文件名</param>
        /// <param name="timeout">超时时间，单位毫秒</param>
        /// <returns></returns>
        public ResResult GetParkLog(int areaId, string logType, string workstationNo, string logDirectory, DateTime logDate, int maxSize, int returnType, int timeout = 20000)
        {
            // Every public method here returns a result instead of throwing. Failures set ErrCode
            // and ErrMsg and are written to the root log.
            ResResult result = new ResResult();

            try
            {
                AreaParamsModel area = WSProxyFactory.GetAreaParams(areaId);
                string centerServiceUrl = WSProxyFactory.GetCenterServiceUrl(area);

                // The date is sent as a yyyy-MM-dd string, so any time-of-day part of logDate is
                // dropped. timeout is passed through in milliseconds.
                ResJsonPacket res = CaCenterUtil.GetSystemLog(centerServiceUrl, area.AppSecret, logType, workstationNo, logDirectory, logDate.ToString("yyyy-MM-dd"), maxSize, area.Protocol, area.AreaID, timeout);
                if (res.Status)
                {
                    SysLogModel model = new SysLogModel();
                    // On success only the file name from the response is returned, in PhotoFile. A
                    // response without FileName throws and is reported through the catch below
                    // with code 1.
                    model.PhotoFile = res.Data["FileName"].ToString();
                    result.Data2 = model;
                }
                else
                {
                    // A failed packet that carries code 0 is reported as 1, so a failure never
                    // comes back with code 0.
                    result.ErrCode = res.Code == 0 ? 1 : res.Code;
                    result.ErrMsg = res.Message;
                    Logger.GetRoot().Error(string.Format("在分区【{0}】获取系统日志时出现错误: {1}", areaId, res.Message));
                }
            }
            catch (Exception e)
            {
                // Errors in the area lookup, the URL build or the remote call all end here with
                // code 1.
                result.ErrCode = 1;
                result.ErrMsg = e.Message;
                Logger.GetRoot().Error(string.Format("在分区【{0}】获取系统日志时出现错误", areaId), e);
            }

            return result;
        }

        /// <summary>
        /// 获取所有工作站参数
        /// </summary>
        /// <param name="areaId">分区编号</param>
        /// <returns></returns>
        public ResResult GetAllWorkStations(int areaId)
        {
            ResResult result = new ResResult();

            try
            {
                AreaParamsModel area = WSProxyFactory.GetAreaParams(areaId);
                string centerServiceUrl = WSProxyFactory.GetCenterServiceUrl(area);

                ResJsonPacket res = CaCenterUtil.GetWorkStationInfos(centerServiceUrl, area.AppSecret, area.Protocol, area.AreaID);
                if (res.Status)
                {
                    // A successful reply with no data leaves result.List unset rather than empty.
                    if (res.Data != null)
                    {
                        // If Data is not a JSON array, arr is null and reading its Count throws,
                        // so the call fails with code 1.
                        JArray arr = res.Data as JArray;
                        List<ResultData> list = new List<ResultData>(arr.Count);
                        // The list is attached before it is filled. If an item throws, the result
                        // carries the items read so far together with the error.
                        result.List = list;

                        for (int i = 0; i < arr.Count; i++)
                        {
                            WorkStationModel model = new WorkStationModel();
                            // LogType, WorkstationNo and LogDirectory must be present in every
                            // item. A missing one throws and fails the whole call. WorkstationName
                            // and WorkstationIP are optional.
                            model.LogType = arr[i]["LogType"].ToString();
                            model.WorkStationNo = arr[i]["WorkstationNo"].ToString();

                            if (arr[i]["WorkstationName"] != null)
                            {
                                model.FullName = arr[i]["WorkstationName"].ToString();
                            }
                            // A missing or empty name falls back to the workstation number. For
                            // example, an item with WorkstationNo "01" and no name gets FullName
                            // "01".
                            if (string.IsNullOrEmpty(model.FullName))
                            {
                                model.FullName = model.WorkStationNo;
                            }

                            if (arr[i]["WorkstationIP"] != null)
                            {
                                model.IP = arr[i]["WorkstationIP"].ToString();
                            }

                            model.LogDirectory = arr[i]["LogDirectory"].ToString();
                            list.Add(model);
                        }
                    }
                }
                else
                {
                    result.ErrCode = res.Code == 0 ? 1 : res.Code;
                    result.ErrMsg = res.Message;
                    Logger.GetRoot().Error(string.Format("在分区【{0}】获取所有工作站参数时出现错误: {1}", areaId, res.Message));
                }
            }
            catch (Exception e)
            {
                result.ErrCode = 1;
                result.ErrMsg = e.Message;
                Logger.GetRoot().Error(string.Format("在分区【{0}】获取所有工作站参数时出现错误", areaId), e);
            }

            return result;
        }
        #endregion

        #region 系统操作日志操作

        /// <summary>
        /// 获取系统操作日志
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <returns></returns>
        public ResResult GetOperLog(long autoId)
        {
            ResResult result = new ResResult();
            try
            {
                // Data2 receives whatever the DAO returns for this id. No not-found case is
                // handled here.
                result.Data2 = OperLogDao.GetOperLog(autoId);
            }
            catch (Exception exp)
            {
                result.ErrCode = 1;
                result.ErrMsg = exp.Message;
                Logger.GetRoot().Error(string.Format("获取系统操作日志时出现错误【{0}】", autoId), exp);
            }

            return result;
        }

        /// <summary>
        /// 获取指定时间之后最近的系统操作日志
        /// </summary>
        /// <param name="afterOperTime">当前时间</param>
        /// <param name="logID1">系统功能编号</param>
        /// <param name="logID2">主记录编号</param>
        /// <param name="logID3">子记录编号</param>
        /// <returns></returns>
        public ResResult GetLastOperLog(DateTime afterOperTime, string logID1, int logID2, int logID3)
        {
            ResResult result = new ResResult();

            try
            {
                // Validation failures return a new result with code 1 and are not logged.
                if (DateUtil.IsEmpty(afterOperTime))
                {
                    return new ResResult(1, "必须指定时间");
                }
                if (string.IsNullOrEmpty(logID1))
                {
                    return new ResResult(1, "必须指定功能点");
                }

                result.Data2 = OperLogDao.GetLastOperLog(afterOperTime, logID1, logID2, logID3);
            }
            catch (Exception exp)
            {
                result.ErrCode = 1;
                result.ErrMsg = exp.Message;
                Logger.GetRoot().Error(string.Format("获取指定时间之后最近的系统操作日志时出现错误【{0},{1},{2},{3}】", DateUtil.Format(afterOperTime), logID1, logID2, logID3), exp);
            }

            return result;
        }

        /// <summary>
        /// 获取最近的系统操作日志
        /// </summary>
        /// <param name="logID1">系统功能编号</param>
        /// <param name="logID2">主记录编号</param>
        /// <param name="logID3">子记录编号</param>
        /// <returns></returns>
        public ResResult GetLastOperLog(string logID1, int logID2, int logID3)
        {
            ResResult result = new ResResult();

            try
            {
                if (string.IsNullOrEmpty(logID1))
                {
                    return new ResResult(1, "必须指定功能点");
                }

                // Same as the overload above but with no time bound. Only logID1 is checked.
                result.Data2 = OperLogDao.GetLastOperLog(logID1, logID2, logID3);
            }
            catch (Exception exp)
            {
                result.ErrCode = 1;
                result.ErrMsg = exp.Message;
                Logger.GetRoot().Error(string.Format("获取最近的系统操作日志时出现错误【{0},{1},{2}】", logID1, logID2, logID3), exp);
            }

            return result;
        }

        /// <summary>
        /// 添加系统操作日志
        /// </summary>
        /// <param name="model">添加的系统操作日志数据</param>
        /// <returns></returns>
        public ResResult AddOperLog(OperLogModel model)
        {
            ResResult result = new ResResult();

            try
            {
                // Unlike AddUpgradeLog, the added model is not placed in Data2.
                OperLogDao.AddOperLog(model);
            }
            catch (Exception exp)
            {
                result.ErrCode = 1;
                result.ErrMsg = exp.Message;
                Logger.GetRoot().Error("添加系统操作日志时出现错误", exp);
            }

            return result;
        }

        /// <summary>
        /// 更新系统操作日志
        /// </summary>
        /// <param name="model">更新的系统操作日志数据</param>
        /// <returns></returns>
        public ResResult UpdateOperLog(OperLogModel model)
        {
            ResResult result = new ResResult();

            try
            {
                OperLogDao.UpdateOperLog(model);
            }
            catch (Exception exp)
            {
                result.ErrCode = 1;
                result.ErrMsg = exp.Message;
                Logger.GetRoot().Error("更新系统操作日志时出现错误", exp);
            }

            return result;
        }

        /// <summary>
        /// 删除系统操作日志
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <returns></returns>
        public ResResult DeleteOperLog(long autoId)
        {
            ResResult result = new ResResult();

            try
            {
                OperLogDao.DeleteOperLog(autoId);
            }
            catch (Exception exp)
            {
                result.ErrCode = 1;
                result.ErrMsg = exp.Message;
                Logger.GetRoot().Error(string.Format("删除系统操作日志时出现错误【AutoID={0}】", autoId), exp);
            }

            return result;
        }
        #endregion

        #region 系统升级日志操作

        /// <summary>
        /// 获取指定系统升级日志
        /// </summary>
        /// <param name="autoId">系统升级编号</param>
        /// <returns></returns>
        public ResResult GetUpgradeLog(long autoId)
        {
            ResResult result = new ResResult();
            try
            {
                result.Data2 = UpgradeLogDao.GetUpgradeLog(autoId);
            }
            catch (Exception exp)
            {
                result.ErrCode = 1;
                result.ErrMsg = exp.Message;
                Logger.GetRoot().Error(string.Format("获取系统升级日志时出现错误【{0}】", autoId), exp);
            }

            return result;
        }

        /// <summary>
        /// 添加系统升级日志
        /// </summary>
        /// <param name="model">添加的系统升级日志数据</param>
        /// <returns></returns>
        public ResResult AddUpgradeLog(UpgradeLogModel model)
        {
            ResResult result = new ResResult();

            try
            {
                UpgradeLogDao.AddUpgradeLog(model);
                // Returns the instance that was passed in, as it stands after the DAO call.
                result.Data2 = model;
            }
            catch (Exception exp)
            {
                result.ErrCode = 1;
                result.ErrMsg = exp.Message;
                Logger.GetRoot().Error("添加系统升级日志时出现错误", exp);
            }

            return result;
        }

        /// <summary>
        /// 更新系统升级日志
        /// </summary>
        /// <param name="model">更新的系统升级日志数据</param>
        /// <returns></returns>
        public ResResult UpdateUpgradeLog(UpgradeLogModel model)
        {
            ResResult result = new ResResult();

            try
            {
                UpgradeLogDao.UpdateUpgradeLog(model);
            }
            catch (Exception exp)
            {
                result.ErrCode = 1;
                result.ErrMsg = exp.Message;
                Logger.GetRoot().Error("更新系统升级日志时出现错误", exp);
            }

            return result;

        }

        /// <summary>
        /// 更新系统升级状态
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <param name="upgradeStatus">升级状态</param>
        /// <param name="remark">操作备注</param>
        /// <returns></returns>
        public ResResult UpdateUpgradeStatus(long autoId, int upgradeStatus, string remark)
        {
            ResResult result = new ResResult();

            try
            {
                UpgradeLogDao.UpdateUpgradeStatus(autoId, upgradeStatus, remark);
            }
            catch (Exception exp)
            {
                result.ErrCode = 1;
                result.ErrMsg = exp.Message;
                Logger.GetRoot().Error("更新系统升级状态时出现错误", exp);
            }

            return result;
        }

        /// <summary>
        /// 删除指定系统升级日志
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <returns></returns>
        public ResResult DeleteUpgradeLog(long autoId)
        {
            ResResult result = new ResResult();

            try
            {
                UpgradeLogDao.DeleteUpgradeLog(autoId);
            }
            catch (Exception exp)
            {
                result.ErrCode = 1;
                result.ErrMsg = exp.Message;
                Logger.GetRoot().Error(string.Format("删除系统升级日志时出现错误【AutoID={0}】", autoId), exp);
            }

            return result;
        }
        #endregion
    }

    #endregion
}
