/*
 * Runs service methods for subsystem running-state records over a DAO created on first use. Each
 * method turns exceptions into ErrCode 1 with a fixed message and a log entry. Saving inserts or
 * updates by SysID inside a DAO transaction, and adds a history row on insert or when the state
 * value changes. Reporting reads the monitoring settings, encrypts a small JSON status with AES
 * and posts it to the main system, then maps the JSON reply into the result. Deleting removes a
 * record and then writes an operation log on a background thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;

namespace tordenia.os.CATone.SubSystemState
{
    /// <summary>
    /// 子系统运行状态服务
    /// </summary>
    public class SubSystemStateBusiness : SubSystemStateService
    {
        /// <summary>
        /// 子系统运行状态数据接口
        /// </summary>
        private SubSystemStateDao _subSystemStateDao;
        /// <summary>
        /// Created through ObjectFactory on first access and reused by every method of this
        /// instance, including the transaction calls in SaveSubSystemState.
        /// </summary>
        private SubSystemStateDao SubSystemStateDao
        {
            get
            {
                if (_subSystemStateDao == null)
                {
                    _subSystemStateDao = ObjectFactory.GetDao<SubSystemStateDao>();
                }
                return _subSystemStateDao;
            }
        }

        #region 供系统内部调用的方法

        /// <summary>
        /// 根据子系统ID更新运行状态和备注
        /// </summary>
        /// <param name="sysId">子系统ID</param>
        /// <param name="state">运行状态</param>
        /// <param name="remark">备注</param>
        /// <returns></returns>
        public ResResult UpdateStateAndRemark(long sysId, int state, string remark)
        {
            var rs = new ResResult();
            try
            {
                SubSystemStateDao.UpdateStateAndRemark(sysId, state, remark);
            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                // The caller gets a fixed message; the exception detail goes only to the log.
                rs.ErrMsg = "根据子系统ID更新运行状态和备注失败";
                Logger.GetRoot().Error(string.Format("根据子系统ID更新运行状态和备注【SysId = {0}】时出现错误", sysId), ex);
            }
            return rs;
        }

        #endregion

        #region 供外部调用的方法

        /// <summary>
        /// 获取子系统运行状态
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <returns>成功则返回ResResult.Data2为SubSystemStateModel类型的实例</returns>
        public ResResult GetSubSystemState(long autoId)
        {
            var rs = new ResResult();
            try
            {
                rs.Data2 = SubSystemStateDao.GetSubSystemState(autoId);
            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = "子系统运行状态获取失败";
                Logger.GetRoot().Error(string.Format("获取子系统运行状态【{0}】时出现错误", autoId), ex);
            }
            return rs;
        }

        /// <summary>
        /// 获取子系统运行状态
        /// </summary>
        /// <param name="sysId">子系统ID</param>
        /// <returns>成功则返回ResResult.Data2为SubSystemStateModel类型的实例</returns>
        public ResResult GetSubSystemStateBySysID(long sysId)
        {
            var rs = new ResResult();
            try
            {
                rs.Data2 = SubSystemStateDao.GetSubSystemStateBySysID(sysId);
            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = "子系统运行状态获取失败";
                Logger.GetRoot().Error(string.Format("获取指定系统ID的子系统运行状态【{0}】时出现错误", sysId), ex);
            }
            return rs;
        }

        /// <summary>
        /// 获取子系统运行状态列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="queryFormat">查询格式</param>
        /// <returns>成功则返回ResResult.List为List(SubSystemStateModel)类型的实例</returns>
        public ResResult GetSubSystemStateList(SubSystemStateModel condition, DBQueryFormat queryFormat = null)
        {
            var rs = new ResResult();
            try
            {
                var result = SubSystemStateDao.GetSubSystemStateList(condition, queryFormat);
                if (result != null)
                {
                    // When no rows come back, rs.List stays unset instead of empty, while RowIndex
                    // and Total are still copied.
                    if (result.List != null && result.List.Count > 0)
                    {
                        rs.List = new List<ResultData>(result.List);
                    }
                    rs.RowIndex = result.RowIndex;
                    rs.Total = result.Total;
                }
            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = "子系统运行状态列表获取失败";
                Logger.GetRoot().Error(string.Format("获取子系统运行状态列表时出现错误"), ex);
            }
            return rs;
        }

        /// <summary>
        /// 保存子系统运行状态
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult SaveSubSystemState(SubSystemStateModel model)
        {
            if (model == null)
            {
                return new ResResult(1, "子系统运行状态为空");
            }

            var rs = new ResResult();
            try
            {
                // The old row is read before the transaction begins, and its State is what the
                // history check compares against.
                var oldModel = SubSystemStateDao.GetSubSystemStateBySysID(model.SysID);
                SubSystemStateDao.BeginTransaction();
                if (oldModel == null)
                {
                    SubSystemStateDao.AddSubSystemState(model);
                    SubSystemStateDao.AddSubSystemStateHis(model);
                }
                else
                {
                    SubSystemStateDao.UpdateSubSystemState(model);
                    // Example: old State 0 and new State 1 update the row and add history; new
                    // State 0 updates the row only.
                    if (oldModel.State != model.State)
                    {
                        SubSystemStateDao.AddSubSystemStateHis(model);
                    }
                }

                SubSystemStateDao.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Rollback is called for any exception, including one thrown by the lookup before
                // BeginTransaction.
                SubSystemStateDao.RollbackTransaction();

                rs.ErrCode = 1;
                rs.ErrMsg = "无法保存子系统运行状态";
                Logger.GetRoot().Error(string.Format("保存子系统运行状态[{0}]信息时出现错误", model.Code), ex);
            }
            return rs;
        }

        /// <summary>
        /// 上报子系统运行状态
        /// </summary>
        /// <param name="funcType">功能类型 nodemonitor表示节点监测功能</param>
        /// <param name="state">0-运行正常，1-通讯异常，2-数据库异常</param>
        /// <returns></returns>
        public ResResult UploadSubSystemState(string funcType, int state)
        {
            if (string.IsNullOrEmpty(funcType))
            {
                return new ResResult(1, "功能类型为空");
            }

            var rs = new ResResult();
            try
            {
                var svc = ObjectFactory.GetService<tordenia.os.CATone.SysInfoSet.SysInfoSetService>();
                // A non-zero ErrCode from the settings service is handed back unchanged.
                var rsTmp = svc.GetMonInfoSet();
                if (rsTmp.ErrCode != 0)
                {
                    return rsTmp;
                }
                var monInfoSet = rsTmp.Data2 as tordenia.os.CATone.SysInfoSet.CatSysInfoSetModel;
                if (monInfoSet == null || monInfoSet.ConfigList == null || monInfoSet.ConfigList.Count == 0)
                {
                    return new ResResult(1, "系统监控配置的主系统信息不存在");
                }
                // All three values come from the monitoring settings: the system code, the main
                // system address and the key used for encryption.
                var code = monInfoSet.GetItemValue("MonSystemCode");
                var addr = monInfoSet.GetItemValue("MonMainSystemAddr");
                var pwd = monInfoSet.GetItemValue("MonComPassword");

                var o1 = new JObject();
                o1["funcType"] = funcType;
                o1["status"] = state;
                
                // Only the compact inner JSON, such as {"funcType":"nodemonitor","status":0}, is
                // encrypted; the code is sent in plain text next to it.
                var encryptData = SecurityUtil.EncryptByAesEcbPKCS7(o1.ToString(Newtonsoft.Json.Formatting.None), pwd);

                var o2 = new JObject();
                o2["code"] = code;
                o2["data"] = encryptData;
                var url = HttpHelper.CombinePath(addr, "Api/SubSystemStateSave.aspx");
                var postData = o2.ToString(Newtonsoft.Json.Formatting.None);

                Logger.GetRoot().Info(string.Format("{0}-正在向主系统上报子系统运行状态：{1}\r\n{2}", code, url, postData));

                //发起请求
                var resp = HttpHelper.CreatePostHttpResponse(url, postData, 10000, "application/JSON", null, null, null, null);
                // A null response is reported as "no answer" and returned without parsing.
                if (resp == null)
                {
                    rs.ErrCode = 1;
                    rs.ErrMsg = "上报数据无应答";
                    Logger.GetRoot().Error(string.Format("{0}-向主系统上报子系统运行状态时，无应答", code));
                    return rs;
                }
                var result = HttpHelper.GetResponseString(resp);
                Logger.GetRoot().Info(string.Format("{0}-获取上报结果：{1}", code, result));
                // The reply must be JSON with a boolean "status"; on false, its "code" and
                // "message" are copied, and a malformed reply throws and ends in the generic
                // error.
                var jr = Newtonsoft.Json.Linq.JObject.Parse(result);
                if (!jr["status"].ToObject<bool>())
                {
                    rs.ErrCode = jr["code"].ToObject<int>();
                    rs.ErrMsg = jr["message"].ToString();
                }

            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = "向主系统上报子系统运行状态时出现错误";
                Logger.GetRoot().Error(string.Format("向主系统上报子系统运行状态时出现错误：funcType={0},status={1}", funcType, state), ex);
            }

            return rs;
        }

        /// <summary>
        /// 删除子系统运行状态
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <param name="operId">操作员ID</param>
        /// <returns></returns>
        public ResResult DeleteSubSystemState(long autoId, int operId)
        {
            var rs = new ResResult();
            SubSystemStateModel model = null;
            try
            {
                // A missing record returns code 3 from inside the try, so no operation log is
                // written in that case.
                model = SubSystemStateDao.GetSubSystemState(autoId);
                if (model == null)
                {
                    return new ResResult(3, "子系统运行状态不存在");
                }
                SubSystemStateDao.DeleteSubSystemState(autoId);
            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = "无法删除子系统运行状态";
                Logger.GetRoot().Error("删除指定子系统运行状态时出现错误", ex);
            }
            //写操作日志
            try
            {
                // The log runs after both success and DAO failure; the description holds the
                // serialized model, or a failure marker when the lookup threw before a model was
                // read.
                AddOperLog(operId, rs.ErrCode == 0, (int)CATone.Log.OperTypeMap.DELETE, "删除指定子系统运行状态: " + (model == null ? "失败" : ObjectFactory.JsonSerializeNoFormat(model)));
            }
            catch { }
            return rs;
        }

        /// <summary>
        /// 写操作日志
        /// </summary>
        /// <param name="operId">操作员ID</param>
        /// <param name="result">操作结果</param>
        /// <param name="operType">操作类型</param>
        /// <param name="desc">描述</param>
        private void AddOperLog(int operId, bool result, int operType, string desc)
        {
            // Each log entry runs on its own new thread, and the caller does not wait for it; a
            // failure there is only logged as a warning.
            var thd = new Thread(() =>
            {
                var logModel = new tordenia.os.CATone.Log.OperLogModel();
                // LogID1 is a fixed literal for this function, and LogID2 carries the operation
                // type.
                logModel.LogID1 = "10000003";
                logModel.LogID2 = operType;
                logModel.OperID = operId;
                logModel.Description = desc;
                // The boolean result maps to the common-failure or success code.
                if (!result)
                {
                    logModel.OperResult = (int)CATone.Log.OperResultMap.COMMON_FAILURE;
                }
                else
                {
                    logModel.OperResult = (int)CATone.Log.OperResultMap.SUCCESS;
                }
                try
                {
                    var svc = ObjectFactory.GetService<tordenia.os.CATone.Log.LogService>();
                    svc.AddOperLog(logModel);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn(string.Format("写操作日志失败：功能点=10000002,操作类型={0},操作结果={1},操作员={2},描述={3}"
                        , operType, result, operId, desc), ex);
                }
            });
            thd.Start();
        }

        #endregion
    }
}
