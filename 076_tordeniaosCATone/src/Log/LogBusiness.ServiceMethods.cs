/*
 * Exposes log operations as service methods. Each one wraps its work in a try/catch and reports
 * the outcome in a ResResult: ErrCode and ErrMsg on failure, Data2 or List on success. Exceptions
 * are logged through Logger and never rethrown, so callers must check ErrCode. GetParkLog and
 * GetAllWorkStations look up the area's connection parameters through WSProxyFactory and query the
 * remote centre via CaCenterUtil. The remaining methods pass straight through to OperLogDao or
 * UpgradeLogDao.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Park.Log;
using tordenia.os.Park.WorkStation;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using tordenia.os.WSProxy;
using Newtonsoft.Json.Linq;

namespace tordenia.os.CATone.Log
{
    /// <summary>
    /// Log业务
    /// </summary>
    public partial class LogBusiness : LogService
    {

#region [私有成员操作符]
#endregion
#region [构造方法]
        #endregion

        #region [公共方法（实现LogService接口）]

        /// <summary>
        /// 获取指定车场指定类型的系统日志
        /// </summary>
        /// <param name="areaId">车场ID</param>
        /// <param name="logType">日志类型</param>
        /// <param name="workstationNo">工作站编号</param>
        /// <param name="logDirectory">日志目录名</param>
        /// <param name="logDate">日期</param>
        /// <param name="maxSize">日志文件大小的最大值（可为空，单位Bytes）</param>
        /// <param name="returnType">返回类型</param>
        /// <param name="timeout">超时毫秒数</param>
        /// <returns></returns>
        public ResResult GetParkLog(int areaId, string logType, string workstationNo, string logDirectory, DateTime logDate, int maxSize, int returnType, int timeout = 20000)
        {
            // Filled in one of two ways: Data2 is set only on a successful reply, and
            // ErrCode/ErrMsg only on a failed reply or an exception.
            ResResult result = new ResResult();

            try
            {
                // Everything the remote call needs comes from these area parameters: the URL,
                // AppSecret, Protocol and AreaID. A failed lookup throws and ends up in the catch
                // as ErrCode 1.
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
                // In the call below, logDate is sent as yyyy-MM-dd text, so its time of day is
                // dropped.
                string serviceUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);

                //发送请求到WebService
                ResJsonPacket rep = CaCenterUtil.GetSystemLog(serviceUrl, areaParams.AppSecret, logType, workstationNo, logDirectory, logDate.ToString("yyyy-MM-dd"), maxSize, areaParams.Protocol, areaParams.AreaID, timeout);
                // Status alone decides success; Code and Message are read only on the failure
                // branch.
                if (rep.Status)
                {
                    SysLogModel model = new SysLogModel();
                    // On success only the returned FileName is kept, stored in PhotoFile. A reply
                    // with no FileName throws and ends up as ErrCode 1.
                    model.PhotoFile = rep.Data["FileName"].ToString();
                    // The model carries only the file name, not the log content.
                    result.Data2 = model;
                }
                else
                {
                    // A failed reply with code 0 is changed to 1, so a caller never sees ErrCode 0
                    // together with an error.
                    result.ErrCode = (rep.Code == 0) ? 1 : rep.Code;
                    result.ErrMsg = rep.Message;

                    // The logged line holds the area id and the remote message, but no exception,
                    // since none was thrown.
                    Logger.GetRoot().Error(string.Format("在分区【{0}】获取系统日志时出现错误: {1}", areaId, rep.Message));
                }
            }
            catch (System.Exception ex)
            {
                // Reached for a failed area lookup, a transport error, or a missing FileName. Each
                // case gives ErrCode 1 and the exception text as ErrMsg.
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;

                Logger.GetRoot().Error(string.Format("在分区【{0}】获取系统日志时出现错误", areaId), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取所有工作站列表
        /// </summary>
        /// <param name="areaId">车场ID</param>
        /// <returns></returns>
        public ResResult GetAllWorkStations(int areaId)
        {
            ResResult result = new ResResult();

            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
                // Resolved the same way as in GetParkLog; this call passes no timeout.
                string serviceUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);
                //发送请求到WebService
                ResJsonPacket rep = CaCenterUtil.GetWorkStationInfos(serviceUrl, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);
                if (rep.Status)
                {
                    // A successful reply with null Data leaves result.List unset, not set to an
                    // empty list.
                    if (rep.Data != null)
                    {
                        // Data is expected to be a JSON array. Any other JSON type gives null
                        // here, and data.Count then throws into the catch.
                        JArray data = rep.Data as JArray;
                        // The list is attached to the result before it is filled. If a later item
                        // throws, the catch sets ErrCode 1 while result.List still holds the
                        // stations already added.
                        List<ResultData> list = new List<ResultData>(data.Count);
                        result.List = list;

                        for (int i = 0; i < data.Count; i++)
                        {
                            WorkStationModel model = new WorkStationModel();
                            // LogType, WorkstationNo and LogDirectory are read without a null
                            // check, so a station missing any of them fails the whole call.
                            model.LogType = data[i]["LogType"].ToString();
                            model.WorkStationNo = data[i]["WorkstationNo"].ToString();
                            // WorkstationName is optional: an absent key is skipped here, and the
                            // fallback below then applies.
                            if (data[i]["WorkstationName"] != null)
                            {
                                model.FullName = data[i]["WorkstationName"].ToString();
                            }
                            // When the station has no name, FullName falls back to the station
                            // number, so the display name is never empty.
                            if (string.IsNullOrEmpty(model.FullName))
                            {
                                model.FullName = model.WorkStationNo;
                            }
                            // WorkstationIP is optional as well; when the key is absent, IP is
                            // simply left unset.
                            if (data[i]["WorkstationIP"] != null)
                            {
                                model.IP = data[i]["WorkstationIP"].ToString();
                            }
                            model.LogDirectory = data[i]["LogDirectory"].ToString();
                            list.Add(model);
                        }
                    }
                }
                else
                {
                    // Same mapping as GetParkLog: a failed reply with Code 0 becomes ErrCode 1,
                    // while Code 5 stays 5.
                    result.ErrCode = (rep.Code == 0) ? 1 : rep.Code;
                    result.ErrMsg = rep.Message;

                    Logger.GetRoot().Error(string.Format("在分区【{0}】获取所有工作站参数时出现错误: {1}", areaId, rep.Message));
                }
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;

                Logger.GetRoot().Error(string.Format("在分区【{0}】获取所有工作站参数时出现错误", areaId), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取指定ID的系统操作日志
        /// </summary>
        /// <param name="autoId">AutoID</param>
        /// <returns></returns>
        public ResResult GetOperLog(long autoId)
        {
            ResResult result = new ResResult();

            try
            {
                // Whatever the DAO returns for autoId is passed back as Data2 unchanged.
                result.Data2 = OperLogDao.GetOperLog(autoId);
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;

                Logger.GetRoot().Error(string.Format("获取系统操作日志时出现错误【{0}】", autoId), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取指定操作时间之后最近的系统操作日志
        /// </summary>
        /// <param name="afterOperTime">指定时间</param>
        /// <param name="logID1">功能点</param>
        /// <param name="logID2">操作类型（可为空）</param>
        /// <param name="logID3">日志类型（可为空）</param>
        /// <returns></returns>
        public ResResult GetLastOperLog(DateTime afterOperTime, string logID1, int logID2, int logID3)
        {
            ResResult result = new ResResult();

            try
            {
                //参数检查
                if (DateUtil.IsEmpty(afterOperTime))
                {
                    return new ResResult(1,"必须指定时间");
                }
                if (string.IsNullOrEmpty(logID1))
                {
                    return new ResResult(1,"必须指定功能点");
                }

                // logID2 and logID3 are passed to the DAO without any check.
                result.Data2 = OperLogDao.GetLastOperLog(afterOperTime, logID1, logID2, logID3);
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                // The log line records all four search parameters, with afterOperTime formatted by
                // DateUtil, so a failed search can be reproduced.
                Logger.GetRoot().Error(string.Format("获取指定时间之后最近的系统操作日志时出现错误【{0},{1},{2},{3}】", DateUtil.Format(afterOperTime), logID1, logID2, logID3), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取指定操作时间之后最近的系统操作日志
        /// </summary>
        /// <param name="logID1">功能点</param>
        /// <param name="logID2">操作类型（可为空）</param>
        /// <param name="logID3">日志类型（可为空）</param>
        /// <returns></returns>
        public ResResult GetLastOperLog(string logID1, int logID2, int logID3)
        {
            ResResult result = new ResResult();

            try
            {
                //参数检查
                if (string.IsNullOrEmpty(logID1))
                {
                    return new ResResult(1,"必须指定功能点");
                }

                // Unlike the overload above, no start time is checked or passed; only the three
                // ids go to the DAO.
                result.Data2 = OperLogDao.GetLastOperLog(logID1, logID2, logID3);
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取最近的系统操作日志时出现错误【{0},{1},{2}】", logID1, logID2, logID3), ex);
            }

            return result;
        }

        /// <summary>
        /// 添加系统操作日志
        /// </summary>
        /// <param name="model">OperLogModel</param>
        /// <returns></returns>
        public ResResult AddOperLog(OperLogModel model)
        {
            ResResult result = new ResResult();

            try
            {
                // Success leaves the fresh ResResult untouched and sets no Data2, so callers get
                // no generated id back.
                OperLogDao.AddOperLog(model);
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;

                Logger.GetRoot().Error("添加系统操作日志时出现错误", ex);
            }

            return result;
        }

        /// <summary>
        /// 更新系统操作日志
        /// </summary>
        /// <param name="model">OperLogModel</param>
        /// <returns></returns>
        public ResResult UpdateOperLog(OperLogModel model)
        {
            ResResult result = new ResResult();

            try
            {
                // Which row is updated depends on the model as OperLogDao reads it; nothing is
                // checked here first.
                OperLogDao.UpdateOperLog(model);
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;

                Logger.GetRoot().Error("更新系统操作日志时出现错误", ex);
            }

            return result;
        }

        /// <summary>
        /// 删除指定ID的系统操作日志
        /// </summary>
        /// <param name="autoId">AutoID</param>
        /// <returns></returns>
        public ResResult DeleteOperLog(long autoId)
        {
            ResResult result = new ResResult();

            try
            {
                // A delete reports success whenever the DAO does not throw; the affected row count
                // is not checked.
                OperLogDao.DeleteOperLog(autoId);
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;

                Logger.GetRoot().Error(string.Format("删除系统操作日志时出现错误【AutoID={0}】", autoId), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取指定ID的系统升级日志
        /// </summary>
        /// <param name="autoId">AutoID</param>
        /// <returns></returns>
        public ResResult GetUpgradeLog(long autoId)
        {
            ResResult result = new ResResult();

            try
            {
                // Whatever the DAO returns for autoId is passed back as Data2 unchanged.
                result.Data2 = UpgradeLogDao.GetUpgradeLog(autoId);
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;

                Logger.GetRoot().Error(string.Format("获取系统升级日志时出现错误【{0}】", autoId), ex);
            }

            return result;
        }

        /// <summary>
        /// 添加系统升级日志
        /// </summary>
        /// <param name="model">UpgradeLogModel</param>
        /// <returns></returns>
        public ResResult AddUpgradeLog(UpgradeLogModel model)
        {
            ResResult result = new ResResult();

            try
            {
                // Unlike AddOperLog, this add returns the model afterwards; the comment below
                // gives the reason.
                UpgradeLogDao.AddUpgradeLog(model);
                // The model is returned after the insert, so any fields the DAO fills in during
                // the add are passed back to the caller.
                result.Data2 = model;
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;

                Logger.GetRoot().Error("添加系统升级日志时出现错误", ex);
            }

            return result;
        }

        /// <summary>
        /// 更新系统升级日志
        /// </summary>
        /// <param name="model">UpgradeLogModel</param>
        /// <returns></returns>
        public ResResult UpdateUpgradeLog(UpgradeLogModel model)
        {
            ResResult result = new ResResult();

            try
            {
                // Like UpdateOperLog, this returns no data; success shows only as an untouched
                // ErrCode.
                UpgradeLogDao.UpdateUpgradeLog(model);
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;

                Logger.GetRoot().Error("更新系统升级日志时出现错误", ex);
            }

            return result;
        }

        /// <summary>
        /// 更新发布状态
        /// </summary>
        /// <param name="autoId">AutoID</param>
        /// <param name="upgradeStatus">升级状态</param>
        /// <param name="remark">备忘</param>
        /// <returns></returns>
        public ResResult UpdateUpgradeStatus(long autoId, int upgradeStatus, string remark)
        {
            ResResult result = new ResResult();

            try
            {
                // Changes only the status and remark of the given row, through a DAO call separate
                // from the full-model update above.
                UpgradeLogDao.UpdateUpgradeStatus(autoId, upgradeStatus, remark);
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;

                // Unlike the deletes, this log line records neither autoId nor upgradeStatus.
                Logger.GetRoot().Error("更新系统升级状态时出现错误", ex);
            }

            return result;
        }

        /// <summary>
        /// 删除指定ID的系统升级日志
        /// </summary>
        /// <param name="autoId">AutoID</param>
        /// <returns></returns>
        public ResResult DeleteUpgradeLog(long autoId)
        {
            ResResult result = new ResResult();

            try
            {
                // As with DeleteOperLog, success means only that the DAO did not throw.
                UpgradeLogDao.DeleteUpgradeLog(autoId);
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;

                Logger.GetRoot().Error(string.Format("删除系统升级日志时出现错误【AutoID={0}】", autoId), ex);
            }

            return result;
        }

        #endregion
    }
}
