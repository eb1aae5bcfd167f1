/*
 * Manages face device records through service methods that reach storage via a DAO created on
 * first use. Every method turns exceptions into a ResResult with ErrCode 1, the exception message
 * and a log entry, instead of throwing. Add and update first check the required fields and that
 * the area exists. They then default DeviceName to DeviceNo and UnifiedCode to "AreaID_DeviceNo",
 * and check uniqueness before writing. The sync method pulls an area's device list from its centre
 * service and updates local rows that match by device number. It inserts rows that are new, then
 * deletes local rows missing from the remote list, or every row of the area when the remote list
 * is empty.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;

namespace tordenia.os.CATone.FaceDeviceInfo
{
    /// <summary>
    /// 人脸设备信息服务
    /// </summary>
    public class FaceDeviceInfoBusiness : FaceDeviceInfoService
    {
        /// <summary>
        /// 人脸设备信息数据接口
        /// </summary>
        private FaceDeviceInfoDao _faceDeviceInfoDao;
        /// <summary>
        /// Created through ObjectFactory on first access, then reused for the life of this
        /// instance, so every method shares one DAO.
        /// </summary>
        private FaceDeviceInfoDao FaceDeviceInfoDao
        {
            get
            {
                if (_faceDeviceInfoDao == null)
                {
                    _faceDeviceInfoDao = ObjectFactory.GetDao<FaceDeviceInfoDao>();
                }
                return _faceDeviceInfoDao;
            }
        }


        #region 供外部调用的方法

        /// <summary>
        /// 根据自动编号获取指定的人脸设备信息
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <returns>成功则返回ResResult.Data2为FaceDeviceInfoModel类型的实例</returns>
        public ResResult GetFaceDeviceInfo(long autoId)
        {
            var rs = new ResResult();
            try
            {
                // Data2 gets the DAO result as it is; a record that is not found is not turned
                // into an error here, so no error code is set.
                rs.Data2 = FaceDeviceInfoDao.GetFaceDeviceInfo(autoId);
            }
            catch (Exception ex)
            {
                // Error convention used across this class: ErrCode 1 plus the exception text for
                // the caller, with the full exception going to the log.
                rs.ErrCode = 1;
                rs.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定的人脸设备信息时出现错误【自动编号={0}】", autoId), ex);
            }
            return rs;
        }

        /// <summary>
        /// 根据统一编码获取指定的人脸设备信息
        /// </summary>
        /// <param name="unifiedCode">统一编码</param>
        /// <returns>成功则返回ResResult.Data2为FaceDeviceInfoModel类型的实例</returns>
        public ResResult GetFaceDeviceInfoByUnifiedCode(string unifiedCode)
        {
            var rs = new ResResult();
            try
            {
                rs.Data2 = FaceDeviceInfoDao.GetFaceDeviceInfoByUnifiedCode(unifiedCode);
            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定的人脸设备信息时出现错误【统一编码={0}】", unifiedCode), ex);
            }
            return rs;
        }

        /// <summary>
        /// 获取人脸设备信息列表
        /// </summary>
        /// <param name="model">查询条件
        /// AreaID：场区
        /// DeviceNo：设备编号
        /// UnifiedCode：统一编码
        /// </param>
        /// <param name="queryFormat">查询格式</param>
        /// <returns>成功则返回ResResult.List为List(FaceDeviceInfoModel)类型的实例</returns>
        public ResResult GetFaceDeviceList(FaceDeviceInfoModel model, DBQueryFormat queryFormat = null)
        {
            var rs = new ResResult();
            try
            {
                var result = FaceDeviceInfoDao.GetFaceDeviceList(model, queryFormat);
                if (result != null)
                {
                    // When the DAO returns an empty list, rs.List is left unset rather than set to
                    // an empty list, so callers must check for null.
                    if (result.List != null && result.List.Count > 0)
                    {
                        rs.List = new List<ResultData>(result.List);
                    }
                    // RowIndex and Total are copied even when no rows came back, so paging details
                    // reach the caller for an empty page too.
                    rs.RowIndex = result.RowIndex;
                    rs.Total = result.Total;
                }
            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = ex.Message;
                Logger.GetRoot().Error("根据条件查询人脸设备信息时出现错误", ex);
            }
            return rs;
        }

        /// <summary>
        /// 添加人脸设备
        /// </summary>
        /// <param name="model">人脸设备信息
        /// AreaID：场区，必填
        /// DeviceName：设备名称，空的时候其值为DeviceNo的值
        /// DeviceNo：设备编号，必填
        /// Address：IP地址，必填
        /// SerialNo：设备序列号，必填
        /// ExtendParam：扩展参数
        /// </param>
        /// <returns></returns>
        public ResResult AddFaceDeviceInfo(FaceDeviceInfoModel model)
        {
            // These checks run before the try block and return without logging; AreaID and
            // DeviceName are not checked here.
            if (model == null)
            {
                return new ResResult(1, "参数为空");
            }
            if (string.IsNullOrEmpty(model.DeviceNo))
            {
                return new ResResult(1, "设备编号为空");
            }
            if (string.IsNullOrEmpty(model.Address))
            {
                return new ResResult(1, "IP地址为空");
            }
            if (string.IsNullOrEmpty(model.SerialNo))
            {
                return new ResResult(1, "设备序列号为空");
            }

            var rs = new ResResult();
            try
            {
                // The area is checked inside the try, so a failing lookup becomes ErrCode 1, while
                // a null result gives the "area does not exist" error.
                var areaParams = WSProxyFactory.GetAreaParams(model.AreaID);
                if (areaParams == null)
                {
                    return new ResResult(1, "场区不存在");
                }

                if (string.IsNullOrEmpty(model.DeviceName))
                {
                    // Example: DeviceNo "D01" with an empty DeviceName stores DeviceName "D01".
                    model.DeviceName = model.DeviceNo;
                }
                if (string.IsNullOrEmpty(model.UnifiedCode))
                {
                    // Used only when the caller gave no code; for example, AreaID 3 and DeviceNo
                    // "D01" give "3_D01".
                    model.UnifiedCode = string.Format("{0}_{1}", model.AreaID, model.DeviceNo);
                }
                // Two uniqueness checks run in this order, both before the insert: the area and
                // device number pair first, then the unified code.
                var existed = FaceDeviceInfoDao.ExistsFaceDeviceInfo(model.AreaID, model.DeviceNo);
                if (existed)
                {
                    return new ResResult(1, "设备已存在");
                }
                if (FaceDeviceInfoDao.ExistsUnifiedCode(model.UnifiedCode))
                {
                    return new ResResult(1, "统一编码已存在");
                }

                FaceDeviceInfoDao.AddFaceDeviceInfo(model);
                // AreaName is set after the insert, so it appears only on the returned model;
                // Data2 holds the same instance the caller passed in, now changed.
                model.AreaName = areaParams.AreaNo;
                rs.Data2 = model;
            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("添加人脸设备时出现错误【场区={0},设备编号={1}】", model.AreaID, model.DeviceNo), ex);
            }
            return rs;
        }

        /// <summary>
        /// 修改人脸设备
        /// </summary>
        /// <param name="model">人脸设备信息
        /// AreaID：场区，必填
        /// DeviceName：设备名称，空的时候其值为DeviceNo的值
        /// DeviceNo：设备编号，必填
        /// Address：IP地址，必填
        /// SerialNo：设备序列号，必填
        /// ExtendParam：扩展参数
        /// </param>
        /// <returns></returns>
        public ResResult UpdateFaceDeviceInfo(FaceDeviceInfoModel model)
        {
            if (model == null)
            {
                return new ResResult(1, "参数为空");
            }
            if (string.IsNullOrEmpty(model.DeviceNo))
            {
                return new ResResult(1, "设备编号为空");
            }
            if (string.IsNullOrEmpty(model.Address))
            {
                return new ResResult(1, "IP地址为空");
            }
            if (string.IsNullOrEmpty(model.SerialNo))
            {
                return new ResResult(1, "设备序列号为空");
            }

            var rs = new ResResult();
            try
            {
                var areaParams = WSProxyFactory.GetAreaParams(model.AreaID);
                if (areaParams == null)
                {
                    return new ResResult(1, "场区不存在");
                }

                if (string.IsNullOrEmpty(model.DeviceName))
                {
                    model.DeviceName = model.DeviceNo;
                }
                if (string.IsNullOrEmpty(model.UnifiedCode))
                {
                    model.UnifiedCode = string.Format("{0}_{1}", model.AreaID, model.DeviceNo);
                }
                // The update is refused only when the unified code belongs to a different area or
                // device number; a device that keeps its own code passes this check. Example: the
                // code "3_D01" held by area 3, device "D02" is refused for area 3, device "D01".
                var otherModel = FaceDeviceInfoDao.GetFaceDeviceInfo(model.UnifiedCode);
                if (otherModel != null && (otherModel.DeviceNo != model.DeviceNo || otherModel.AreaID != model.AreaID))
                {
                    return new ResResult(1, "统一编码已存在");
                }

                int upd = FaceDeviceInfoDao.UpdateFaceDeviceInfo(model);
                // Zero from the DAO is taken to mean no row matched, and is reported as "device
                // does not exist".
                if (upd == 0)
                {
                    return new ResResult(1, "设备不存在");
                }
            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("修改人脸设备时出现错误【场区={0},设备编号={1}】", model.AreaID, model.DeviceNo), ex);
            }
            return rs;
        }

        /// <summary>
        /// 修改人脸设备的统一编码
        /// </summary>
        /// <param name="areaId">场区ID</param>
        /// <param name="deviceNo">设备编号</param>
        /// <param name="unifiedCode">统一编码</param>
        /// <param name="opUserId">操作员ID</param>
        /// <returns></returns>
        public ResResult UpdateFaceDeviceUnifiedCode(int areaId, string deviceNo, string unifiedCode, int opUserId)
        {
            var rs = new ResResult();
            try
            {
                // The values go straight to the DAO; no validation or uniqueness check is done in
                // this method.
                int upd = FaceDeviceInfoDao.UpdateFaceDeviceUnifiedCode(areaId, deviceNo, unifiedCode, opUserId);
                if (upd == 0)
                {
                    return new ResResult(1, "设备不存在");
                }
            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("修改人脸设备的统一编码时出现错误【场区={0},设备编号={1},新的统一编码={2},操作员={3}】", areaId, deviceNo, unifiedCode, opUserId), ex);
            }
            return rs;
        }

        /// <summary>
        /// 删除人脸设备
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <returns></returns>
        public ResResult DeleteFaceDeviceInfo(long autoId)
        {
            var rs = new ResResult();
            try
            {
                // The DAO result is not checked, so deleting an id that does not exist still
                // returns success unless the DAO throws.
                FaceDeviceInfoDao.DeleteFaceDeviceInfo(autoId);
            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("删除人脸设备时出现错误【自动编号={0}】", autoId), ex);
            }
            return rs;
        }

        /// <summary>
        /// 从场区同步人脸设备信息
        /// </summary>
        /// <param name="areaId">场区ID</param>
        /// <param name="opUserId">操作员ID</param>
        /// <returns></returns>
        public ResResult SyncFaceDeviceInfoFromArea(int areaId, int opUserId)
        {
            var rs = new ResResult();
            List<FaceDeviceInfoModel> modelList = null;
            try
            {
                #region 获取场区参数

                // A missing area has no explicit check here; any failure from these lookups or the
                // later remote call ends in the catch block with ErrCode 1.
                var areaParams = WSProxyFactory.GetAreaParams(areaId);
                var comCenterUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);

                #endregion

                #region 从场区获取最新的人脸设备信息

                var jrComCenter = tordenia.os.Util.CaCenter.CaCenterUtil.GetFaceDeviceInfos(comCenterUrl, areaParams.AppSecret
                    , areaParams.Protocol, areaParams.AreaID);
                // A failed remote call is logged as a warning and returned at once, before any
                // local row is changed.
                if (!jrComCenter.Status)
                {
                    Logger.GetRoot().Warn(string.Format("获取人脸设备失败【场区={0}】：{1}", areaId, jrComCenter.Message));
                    // Code 0 is mapped to 1 so that a failure never carries the success code.
                    // Example: Code 0 gives ErrCode 1, while Code 5 stays 5.
                    rs.ErrCode = jrComCenter.Code == 0 ? 1 : jrComCenter.Code;
                    rs.ErrMsg = jrComCenter.Message;
                    return rs;
                }

                //若没有数据则执行删除命令
                if (jrComCenter.Data != null)
                {
                    // rs.List is created only when remote data exists; if it stays unset, the
                    // delete-all branch below runs.
                    rs.List = new List<ResultData>();
                    // Local rows are loaded once, then used both to match remote devices and to
                    // find stale rows to delete later.
                    modelList = FaceDeviceInfoDao.GetFaceDeviceList(areaId);


                    // The remote data must be a JArray whose items carry a "deviceNo" field.
                    foreach (var token in jrComCenter.Data as JArray)
                    {
                        FaceDeviceInfoModel model = null;
                        if (modelList != null && modelList.Count > 0)
                        {
                            // Matching uses the area and the device number text; the lookup is
                            // skipped when the area has no local rows.
                            model = modelList.Find(a => a.AreaID == areaId && a.DeviceNo == token["deviceNo"].ToString());
                        }
                        if (model != null)
                        {
                            // A matched row is changed in place and keeps its existing
                            // UnifiedCode; only newly inserted rows get a generated one.
                            model.Update(token);
                            model.UpdateOperID = opUserId;
                            FaceDeviceInfoDao.UpdateFaceDeviceInfo(model);
                        }
                        else
                        {
                            model = FaceDeviceInfoModel.From(areaId, token);
                            model.AreaName = areaParams.AreaNo;
                            model.CreateOperID = opUserId;
                            model.UpdateOperID = opUserId;
                            // Example: area 3 and device "D07" give UnifiedCode "3_D07".
                            model.UnifiedCode = string.Format("{0}_{1}", areaId, model.DeviceNo);
                            FaceDeviceInfoDao.AddFaceDeviceInfo(model);
                        }
                        // Both updated and inserted models are added, so rs.List ends up as the
                        // full remote set as it is now stored.
                        rs.List.Add(model);
                    }
                }

                #endregion

                //云平台最新的数据与系统中的数据的判定
                if (rs.List == null || rs.List.Count == 0)
                {
                    //执行删除操作
                    FaceDeviceInfoDao.DeleteFaceDeviceInfoByArea(areaId);
                }
                else if (modelList != null && modelList.Count > 0)
                {
                    // Stale rows are matched by DeviceNo only, since modelList already holds just
                    // this area's rows. Example: local D01 and D02 with remote D01 and D03 update
                    // D01, insert D03 and delete D02 by its AutoID.
                    foreach (var model in modelList)
                    {
                        var exists = false;
                        // The cast holds because the loop above only adds FaceDeviceInfoModel
                        // instances to rs.List.
                        foreach (FaceDeviceInfoModel tmp in rs.List)
                        {
                            if (model.DeviceNo == tmp.DeviceNo)
                            {
                                exists = true;
                                break;
                            }
                        }
                        if (!exists)
                        {
                            //执行删除操作
                            FaceDeviceInfoDao.DeleteFaceDeviceInfo(model.AutoID);
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // No transaction is used, so rows written or deleted before an exception stay as
                // they are.
                rs.ErrCode = 1;
                rs.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("从场区同步人脸设备时出现错误【场区={0}】", areaId), ex);
            }
            return rs;
        }

        #endregion
    }
}
