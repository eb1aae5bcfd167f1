/*
 * Implements the subsystem service on top of SubSystemInfoDao, wrapping DAO calls in try/catch and
 * reporting outcomes through ResResult. ErrCode 1 means empty input or a failed DAO call, 2 a
 * duplicate code or name, and 3 a missing record on delete; RestartSubSystem passes on the
 * CAException code. After add, update, delete and restart, an operation log is written through
 * AddOperLog on a separate thread. Both DAO references are fetched from ObjectFactory on first use
 * and kept for the instance's lifetime.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Threading;

namespace tordenia.os.CATone.SubSystemInfo
{
    /// <summary>
    /// 子系统信息服务接口的实现
    /// </summary>
    public class SubSystemInfoBusiness : SubSystemInfoService
    {
        private SubSystemInfoDao _subSystemDao = null;
        /// <summary>
        /// Resolved through ObjectFactory on first access and reused for every later call on this
        /// instance.
        /// </summary>
        private SubSystemInfoDao SubSystemInfoDao
        {
            get
            {
                if (_subSystemDao == null)
                {
                    _subSystemDao = ObjectFactory.GetDao<SubSystemInfoDao>();
                }
                return _subSystemDao;
            }
        }

        private tordenia.os.CATone.SubSystemState.SubSystemStateDao _subSystemStateDao = null;
        /// <summary>
        /// Same lazy pattern as SubSystemInfoDao, for the subsystem-state DAO.
        /// </summary>
        private tordenia.os.CATone.SubSystemState.SubSystemStateDao SubSystemStateDao
        {
            get
            {
                if (null == _subSystemStateDao)
                {
                    _subSystemStateDao = ObjectFactory.GetDao<tordenia.os.CATone.SubSystemState.SubSystemStateDao>();
                }
                return _subSystemStateDao;
            }
        }
        #region 获取信息 

        /// <summary>
        /// DeleteSubSystemInfo treats a null from this same DAO call as not found. So Data2 can be
        /// null here with ErrCode left at its default.
        /// </summary>
        public ResResult GetSubSystemInfo(long autoId)
        {
            ResResult result = new ResResult();
            try
            {
                result.Data2 = this.SubSystemInfoDao.GetSubSystemInfo(autoId);
            }
            catch (Exception e)
            {
                // 数据库访问出错
                result.ErrCode = 1;
                result.ErrMsg = "子系统信息获取失败";
    
                Logger.GetRoot().Error(String.Format("获取子系统信息【{0}】时出现错误", autoId), e);
            }
            return result;
        }

        /// <summary>
        /// Same flow as GetSubSystemInfo, but looks the record up by code through the string
        /// overload.
        /// </summary>
        public ResResult GetSubSystemInfoByCode(String code)
        {
            ResResult result = new ResResult();

            try
            {
                result.Data2 = this.SubSystemInfoDao.GetSubSystemInfo(code);
            }
            catch (Exception e)
            {
                // 数据库访问出错
                result.ErrCode = 1;
                result.ErrMsg = "子系统信息获取失败";

                Logger.GetRoot().Error(String.Format("获取指定代号的子系统信息【{0}】时出现错误", code), e);
            }
            return result;
        }

        /// <summary>
        /// queryFormat is optional and passed to the DAO as is. List stays unset when the page is
        /// empty, while RowIndex and Total are copied whenever the DAO returns a result.
        /// </summary>
        public ResResult GetSubSystemInfoList(SubSystemInfoModel condition, DBQueryFormat queryFormat = null)
        {
            ResResult result = new ResResult();
            try
            {
                DBQueryResult<SubSystemInfoModel> subSystemList = SubSystemInfoDao.GetSubSystemInfoList(condition, queryFormat);
                if (null != subSystemList)
                {
                    if (null != subSystemList.List && subSystemList.List.Count > 0)
                    {
                        // The typed page is copied into a new List<ResultData> to fit
                        // ResResult.List.
                        result.List = new List<ResultData>(subSystemList.List);
                    }
                    result.RowIndex = subSystemList.RowIndex;
                    result.Total = subSystemList.Total;
                }
            }
            catch (Exception e)
            {
                // 数据库访问出错
                result.ErrCode = 1;
                result.ErrMsg = "子系统信息列表获取失败";

                Logger.GetRoot().Error(String.Format("获取子系统信息列表时出现错误"), e);
            }
            return result;
        }

        #endregion

        #region 增删改功能点

        /// <summary>
        /// Returns ErrCode 1 before any database call when the model, Code, Name, SiteAddress or
        /// ComPassword is missing. Returns ErrCode 2 for a duplicate code or name. These early
        /// returns write no operation log.
        /// </summary>
        public ResResult AddSubSystemInfo(SubSystemInfoModel model)
        {
            if (null == model)
            {
                return new ResResult(1,"子系统信息为空");
            }
            else if (String.IsNullOrEmpty(model.Code))
            {
                return new ResResult(1, "子系统代号为空");
            }
            if (String.IsNullOrEmpty(model.Name))
            {
                return new ResResult(1, "子系统名称为空");
            }
            if (String.IsNullOrEmpty(model.SiteAddress))
            {
                return new ResResult(1, "子系统网站物理地址为空");
            }            
            if (String.IsNullOrEmpty(model.ComPassword))
            {
                return new ResResult(1, "通讯密钥为空");
            }

            ResResult rr = new ResResult();
            try
            {
                if (this.SubSystemInfoDao.ExistsSubSystemInfo(model.Code))
                {
                    return new ResResult(2, "子系统代号已存在");
                }

                // Passes 0 as the id, whereas UpdateSubSystemInfo passes the record's own AutoID.
                if (this.SubSystemInfoDao.ExistsSubSystemInfoName(0, model.Name))
                {
                    return new ResResult(2, "子系统名称已存在");
                }

                this.SubSystemInfoDao.AddSubSystemInfo(model);
            }
            catch (Exception ex)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "无法添加子系统信息";

                Logger.GetRoot().Error(String.Format("添加子系统信息[{0}]信息时出现错误", model.Code), ex);
            }
            // Reached after success and after a caught DAO failure, with the outcome passed as
            // rr.ErrCode == 0. Any error while starting the log is swallowed, so rr is returned
            // unchanged.
            try
            {
                // Operation type 1 marks an add; update, delete and restart use 2, 3 and 4.
                AddOperLog(model.CreateOperID, rr.ErrCode == 0, 1, ObjectFactory.JsonSerializeNoFormat<SubSystemInfoModel>(model));
            }
            catch{}
            return rr;
        }

        public ResResult UpdateSubSystemInfo(SubSystemInfoModel model)
        {
            if (null == model)
            {
                return new ResResult(1, "子系统信息为空");
            }
            else if (String.IsNullOrEmpty(model.Code))
            {
                return new ResResult(1, "子系统代号为空");
            }
            if (String.IsNullOrEmpty(model.Name))
            {
                return new ResResult(1, "子系统名称为空");
            }
            if (String.IsNullOrEmpty(model.SiteAddress))
            {
                return new ResResult(1, "子系统网站物理地址为空");
            }
            if (String.IsNullOrEmpty(model.ComPassword))
            {
                return new ResResult(1, "通讯密钥为空");
            }

            ResResult rr = new ResResult();
            try
            {
                // Both duplicate checks pass model.AutoID as the record to compare against.
                if (this.SubSystemInfoDao.ExistsSubSystemInfo(model.AutoID,model.Code))
                {
                    return new ResResult(2, "子系统代号已存在");
                }
                if (this.SubSystemInfoDao.ExistsSubSystemInfoName(model.AutoID,model.Name))
                {
                    return new ResResult(2, "子系统名称已存在");
                }

                this.SubSystemInfoDao.UpdateSubSystemInfo(model);
            }
            catch (Exception ex)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "无法更新子系统信息";

                Logger.GetRoot().Error(String.Format("更新子系统信息[{0}]信息时出现错误", model.Code), ex);
            }

            try
            {
                AddOperLog(model.UpdateOperID, rr.ErrCode == 0, 2, ObjectFactory.JsonSerializeNoFormat<SubSystemInfoModel>(model));
            }
            catch { }
            return rr;
        }

        /// <summary>
        /// Reads the record first. A missing id then returns ErrCode 3 without deleting or logging,
        /// and the log can include the deleted record as JSON.
        /// </summary>
        public ResResult DeleteSubSystemInfo(long autoId, int operId)
        {
            ResResult rr = new ResResult();
            SubSystemInfoModel subSystem = null;
            try
            {
                subSystem = this.SubSystemInfoDao.GetSubSystemInfo(autoId);
                if (null == subSystem)
                {
                    return new ResResult(3, "子系统信息不存在");
                }
                this.SubSystemInfoDao.DeleteSubSystemInfo(autoId);
            }
            catch (Exception ex)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "无法删除子系统信息";

                Logger.GetRoot().Error(String.Format("删除指定子系统信息时出现错误"), ex);
            }

            try
            {
                // subSystem is null here only if the lookup itself threw, so the description then
                // carries the failure text instead of JSON.
                AddOperLog(operId, rr.ErrCode == 0, 3, "删除指定子系统信息: " + (null == subSystem ? "失败" : ObjectFactory.JsonSerializeNoFormat<SubSystemInfoModel>(subSystem)));
            }
            catch { }
            return rr;
        }
        #endregion

        #region 重启TCP服务

        /// <summary>
        /// A TcpAddress ending in .exe, compared case-insensitively, is restarted by killing and
        /// relaunching that process. Otherwise SubSystemInfoUtil.CopyTcpServer gets the SiteAddress
        /// and the id. Each failed step throws CAException 802, which is handled below.
        /// </summary>
        public ResResult RestartSubSystem(long autoId, int operId)
        {
            ResResult rr = new ResResult();
            SubSystemInfoModel subSystem = null;
            try
            {
                subSystem = this.SubSystemInfoDao.GetSubSystemInfo(autoId);
                if (null == subSystem)
                {
                    // Uses code 1, not 802, so an unregistered id saves no subsystem state.
                    throw new CAException(1, "子系统未注册！");
                }

                if (!String.IsNullOrWhiteSpace(subSystem.TcpAddress) && subSystem.TcpAddress.ToLower().EndsWith(".exe"))
                {
                    // The kill must succeed before the start is tried, and either failure aborts
                    // with 802.
                    if(!FileUtil.KillProcess(subSystem.TcpAddress))                    
                        throw new CAException(802, "重启TCP服务失败，需要人工干预");

                    if (!FileUtil.StartNewProcess(subSystem.TcpAddress))
                        throw new CAException(802, "重启TCP服务失败，需要人工干预");                    
                }
                else
                {
                    if (!SubSystemInfoUtil.CopyTcpServer(subSystem.SiteAddress,autoId))
                    {
                        throw new CAException(802, "重启TCP服务失败，需要人工干预");
                    }
                }                
                Logger.GetRoot().Info(String.Format("重启了子系统TCP服务: [{0}],--操作员：[{1}]", autoId,operId));
            }
            catch (CAException cae)
            {
                // A subsystem state is saved through SubSystemStateService only for code 802 with
                // a loaded record, using the FuncType and State values set below.
                if (cae.Code == 802 && subSystem != null)
                {
                    tordenia.os.CATone.SubSystemState.SubSystemStateModel state = new tordenia.os.CATone.SubSystemState.SubSystemStateModel();
                    state.SysID = subSystem.AutoID;
                    state.FuncType = "10000000";
                    state.State = 2;
                    tordenia.os.CATone.SubSystemState.SubSystemStateService serv = ObjectFactory.GetService<tordenia.os.CATone.SubSystemState.SubSystemStateService>();
                    serv.SaveSubSystemState(state);
                }
                // The exception's own code and message go into the result. For example, a failed
                // restart step yields 802 with its message.
                rr.ErrCode = cae.Code;
                rr.ErrMsg = cae.Message;
                Logger.GetRoot().Error(String.Format("重启子系统TCP服务失败-子系统ID: [{0}],--操作员：[{1}]时出现错误：{2}", autoId, operId,cae.Message));
            }
            catch (Exception ex)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "重启子系统TCP服务失败！";

                Logger.GetRoot().Error(String.Format("重启子系统TCP服务失败-子系统ID: [{0}],--操作员：[{1}]时出现错误", autoId, operId), ex);
            }

            // Runs for every outcome, including an unregistered id. Unlike the other log calls, it
            // has no try/catch of its own.
            AddOperLog(operId, rr.ErrCode == 0, 4, "重启TCP服务"+(rr.ErrCode==0 ? "成功" : "失败"));


            return rr;
        }
        #endregion

        /// <summary>
        /// Builds an OperLogModel and writes it through LogService on a new thread, so the caller
        /// does not wait. OperResult is 1 on success and 0 otherwise, and LogID2 carries the
        /// operation type.
        /// </summary>
        private void AddOperLog(int operId, bool result, int operType, String desc)
        {
            Thread th = new System.Threading.Thread(delegate()
            {
                tordenia.os.CATone.Log.OperLogModel operLog = new tordenia.os.CATone.Log.OperLogModel();
                operLog.LogID1 = "10000003";
                operLog.LogID2 = operType;
                operLog.OperID = operId;
                operLog.Description = desc;

                if (!result)
                    operLog.OperResult = 0;
                else
                    operLog.OperResult = 1;
                // An error from GetService or AddOperLog inside the thread becomes a warning in
                // the log and never reaches the caller.
                try
                {
                    tordenia.os.CATone.Log.LogService logSrv = ObjectFactory.GetService<tordenia.os.CATone.Log.LogService>();
                    logSrv.AddOperLog(operLog);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn(String.Format("写操作日志失败：功能点=10000002,操作类型={0},操作结果={1},操作员={2},描述={3}", operType, result, operId, desc), ex);
                }
            });
            
            // A thread created this way is a foreground thread by default, so a pending log write
            // keeps the process alive until it finishes.
            th.Start();
        }
   }
}
