/*
 * Manages which vehicle plates each user has bound, which one is their default, their history
 * plates, and their opt-in to password-free payment. Each public method validates input, delegates
 * to LicensePlateDao or NoPswPayOpenDao, and either wraps failures in a ResResult (ErrCode 1 plus
 * the exception message) or logs and rethrows them wrapped in a new Exception. OpenNoPswPay calls
 * BindLicensePlate first and stops on its error, so plate ownership is settled before any payment
 * record is written. Plate ownership is checked by looking up the plate alone, so one plate can be
 * held by only one openID through these methods.
 */
using System;
using System.Collections.Generic;
using System.Web;

using tordenia.os.Park.Area;
using tordenia.os.Util;

namespace tordenia.os.CATone.LicensePlate
{
    /// <summary>
    /// 车牌核心业务类信息。用户绑定、删除车牌等
    /// </summary>
    public class LicensePlateBusiness : LicensePlateService
    {
        /// <summary>
        /// Both DAO fields start null and are filled on first use by the properties below, so a
        /// method that never touches a DAO never creates it.
        /// </summary>
        private LicensePlateDao _licensePlateDao;
        private NoPswPayOpenDao _noPswPayOpenDao;

        /// <summary>
        /// The first access asks ObjectFactory for the implementation and caches it in
        /// _licensePlateDao, so later calls on this instance reuse the same object.
        /// </summary>
        private LicensePlateDao LicensePlateDao
        {
            get
            {
                if (_licensePlateDao == null)
                {
                    _licensePlateDao = ObjectFactory.GetDao<LicensePlateDao>();
                }
                return _licensePlateDao;
            }
        }

        private NoPswPayOpenDao NoPswPayOpenDao
        {
            get
            {
                if (_noPswPayOpenDao == null)
                {
                    _noPswPayOpenDao = ObjectFactory.GetDao<NoPswPayOpenDao>();
                }
                return _noPswPayOpenDao;
            }
        }

        /// <summary>
        /// 用户绑定车牌
        /// </summary>
        /// <param name="openID">用户ID</param>
        /// <param name="licensePlate">车牌号</param>
        /// <param name="licenseColor">车牌颜色</param>
        /// <returns></returns>
        public ResResult BindLicensePlate(string openID, string licensePlate, string licenseColor)
        {
            // Empty or "0" user IDs are rejected before any database work; OpenNoPswPay relies on
            // this because it passes an integer UserID converted to a string.
            if (string.IsNullOrEmpty(openID) || openID == "0")
            {
                return new ResResult(1,"用户ID无效");
            }
            ResResult result = new ResResult();
            try
            {
                // The lookup uses the plate number only, not the user, so it finds the plate
                // whoever owns it.
                LicensePlateModel lpModel = LicensePlateDao.GetLicensePlate(licensePlate);

                if (lpModel == null)
                {
                    //bind license plate
                    bool isDefault = !LicensePlateDao.ExistDefaultLicensePlate(openID);

                    // The new plate becomes the default only if the user has no default yet, e.g.
                    // the first plate a user binds is the default and the second is not.
                    int ret = LicensePlateDao.BindLicensePlate(openID, licensePlate,licenseColor, isDefault);
                    // Data2 is filled only when the DAO reports ret > 0; otherwise the result
                    // comes back with no Data2 and no error set here. The model is built locally
                    // and does not carry the colour.
                    if (ret > 0)
                    {
                        lpModel = new LicensePlateModel();
                        lpModel.OpenID = openID;
                        lpModel.LicensePlate = licensePlate;
                        lpModel.IsDefault = isDefault;
                        lpModel.CreateDate = DateTime.Now;
                        result.Data2 = lpModel;
                    }

                }
                else if (lpModel.OpenID != openID)
                {
                    // The plate exists under another openID, so binding is refused instead of
                    // being moved to the caller.
                    result.ErrCode = 1;
                    result.ErrMsg = "车牌已被别人绑定";
                }
                else
                {
                    // Binding a plate the caller already owns is not an error; the stored record
                    // is returned unchanged.
                    result.Data2 = lpModel;
                }
            }
            catch(Exception ex)
            {
                // Failures return ErrCode 1 with the raw exception text; the exception itself is
                // only summarised in the log.
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("{0}绑定车牌{1}时出现错误。",openID,licensePlate));
            }

            return result;
        }

        /// <summary>
        /// 用户绑定默认车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public ResResult BindDefaultLicensePlate(string openID, string licensePlate)
        {
            // Same behaviour as SetDefaultLicensePlate, including binding a plate that is not yet
            // bound.
            return SetDefaultLicensePlate(openID, licensePlate);
        }

        /// <summary>
        /// 删除一部车辆
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public int DeleteLicensePlate(string openID, string licensePlate)
        {
            try
            {
                // The deletion happens first so that the list read next reflects the remaining
                // plates.
                int ret = LicensePlateDao.DeleteLicensePlate(openID, licensePlate);

                //重空下获取一次车牌列表
                List<LicensePlateModel> list = GetLicensePlateList(openID);
                // With no plates left there is nothing to promote and only the delete count is
                // returned.
                if (list != null && list.Count > 0)
                {
                    bool existDefault = false;

                    foreach (LicensePlateModel lpModel in list)
                    {
                        if (lpModel.IsDefault)
                        {
                            existDefault = true;
                            break;
                        }
                    }

                    // Restores the rule that a user with plates has a default: e.g. deleting
                    // default plate A from A, B, C leaves B, C with no default, so B (list[0]) is
                    // promoted. Which plate is first depends on the DAO's ordering.
                    if (!existDefault)
                    {
                        LicensePlateDao.SetDefaultLicensePlate(openID, (list[0] as LicensePlateModel).LicensePlate);
                    }
                }

                return ret;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("{0}删除车牌{1}时出现错误。", openID, licensePlate));
                // Unlike the ResResult methods, this one rethrows; errors raised inside
                // GetLicensePlateList come back wrapped twice.
                throw new Exception(String.Format("{0}删除车牌{1}时出现错误。", openID, licensePlate), ex);
            }
        }

        /// <summary>
        /// 设置常用车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public ResResult SetDefaultLicensePlate(string openID, string licensePlate)
        {
            if (string.IsNullOrEmpty(openID) || openID == "0")
            {
                return new ResResult(1, "用户ID无效");
            }

            ResResult result = new ResResult();
            try
            {
                // Three cases follow: an unbound plate is bound to the caller as default with an
                // empty colour, an owned non-default plate is made default, and a plate owned by
                // someone else is refused.
                LicensePlateModel model = LicensePlateDao.GetLicensePlate(licensePlate);
                if (model == null)
                {
                    LicensePlateDao.BindLicensePlate(openID, licensePlate, String.Empty,true);
                }
                else if (model.OpenID == openID && !model.IsDefault)
                {
                    // An owned plate that is already default falls through every branch and
                    // returns success without a database call.
                    LicensePlateDao.SetDefaultLicensePlate(openID, licensePlate);
                }
                else if (model.OpenID != openID)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "车牌已被别人绑定";
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("{0}设置{1}为常用车牌时出现错误。", openID, licensePlate));
            }

            return result;
        }

        /// <summary>
        /// 是否存在绑定车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        public bool ExistLicensePlate(string openID)
        {
            try
            {
                // Boolean lookup only; any DAO failure is logged and rethrown as a new Exception
                // carrying the original as inner exception.
                return LicensePlateDao.ExistLicensePlate(openID);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("判断{0}是否存在绑定车牌时出现错误。", openID));
                throw new Exception(String.Format("判断{0}是否存在绑定车牌时出现错误。", openID), ex);
            }
        }

        /// <summary>
        /// 获取用户绑定的默认车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        public LicensePlateModel GetDefaultLicensePlate(string openID)
        {
            try
            {
                return LicensePlateDao.GetDefaultLicensePlate(openID);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("获取用户{0}绑定的默认车牌时出现错误", openID));
                throw new Exception(String.Format("获取用户{0}绑定的默认车牌时出现错误", openID), ex);
            }
        }

        /// <summary>
        /// 用户绑定的指定车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public LicensePlateModel GetLicensePlate(string openID, string licensePlate)
        {
            try
            {
                return LicensePlateDao.GetLicensePlate(openID, licensePlate);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("获取用户【{0}】绑定的指定车牌【{1}】时出现错误", openID, licensePlate));
                throw new Exception(String.Format("获取用户【{0}】绑定的指定车牌【{1}】时出现错误", openID, licensePlate), ex);
            }
        }

        /// <summary>
        /// 获取用户绑定的车牌信息
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        public List<LicensePlateModel> GetLicensePlateList(string openID)
        {
            try
            {
                return LicensePlateDao.GetLicensePlateList(openID);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("获取用户{0}绑定的所有车牌时出现错误", openID));
                throw new Exception(String.Format("获取用户{0}绑定的所有车牌时出现错误", openID), ex);
            }
        }
        /// <summary>
        /// 获取历史车牌记录数量
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        public ResResult GetHistoryLPCount(string openID)
        {
            ResResult result = new ResResult();
            try
            {
                // Only Total is set; List and Data2 stay untouched.
                result.Total = LicensePlateDao.GetHistoryLPCount(openID);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取用户【{0}】的历史车牌记录数量时出现错误", openID), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取历史车牌列表
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        public ResResult GetHistoryLPList(string openID)
        {
            ResResult result = new ResResult();
            try
            {
                // The list branch runs only for a non-empty result, so for a user with no history
                // List is left as ResResult's default.
                List<LicensePlateModel> list = LicensePlateDao.GetHistoryLPList(openID);
                if (list != null && list.Count > 0)
                {
                    // The plate models are copied into a new List<ResultData>, which requires
                    // LicensePlateModel to be assignable to ResultData.
                    result.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取用户【{0}】所有历史车牌时出现错误", openID));
            }

            return result;
        }

        /// <summary>
        /// 获取默认的历史车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        public ResResult GetDefaultHistoryLP(string openID)
        {
            ResResult result = new ResResult();
            try
            {
                // Data2 receives whatever the DAO returns, null included, with no error set for a
                // missing default.
                result.Data2 = LicensePlateDao.GetDefaultHistoryLP(openID);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取用户【{0}】常用历史车牌时出现错误", openID));
            }

            return result;
        }

        /// <summary>
        /// 设置默认的历史车牌信息
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public ResResult SetDefaultHistoryLP(string openID, string licensePlate)
        {
            if (string.IsNullOrEmpty(openID ) || openID=="0")
            {
                return new ResResult(1, "用户ID无效");
            }
            ResResult result = new ResResult();
            try
            {
                // Unlike SetDefaultLicensePlate, no ownership or existence check is made here; the
                // DAO call is the whole operation.
                LicensePlateDao.SetDefaultHistoryLP(openID, licensePlate);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("用户【{0}】设置常用历史车牌【{1}】时出现错误", openID, licensePlate));
            }

            return result;
        }

        /// <summary>
        /// 分页加载绑定的车牌列表
        /// </summary>
        /// <param name="queryFormat"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult GetLicensePlateListOfPage(DBQueryFormat queryFormat, LicensePlateModel model)
        {
            ResResult result = new ResResult();
            try
            {
                // Paging and filtering are decided entirely by queryFormat and model inside the
                // DAO.
                DBQueryResult<LicensePlateModel> queryResult = LicensePlateDao.GetLicensePlateListOfPage(queryFormat, model);
                if (queryResult != null)
                {
                    if (queryResult.List != null && queryResult.List.Count > 0)
                    {
                        result.List = new List<ResultData>(queryResult.List);
                    }

                    // RowIndex and Total are copied even when the page is empty, so callers can
                    // still show the overall count; a null queryResult leaves them at their
                    // defaults.
                    result.RowIndex = queryResult.RowIndex;
                    result.Total = queryResult.Total;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "分页加载绑定的车牌列表失败: " + ex.Message;
                Logger.GetRoot().Error(String.Format("分页加载绑定的车牌列表时出现错误"), ex);
            }

            return result;
        }


        /// <summary>
        /// 用户开通无感支付服务
        /// </summary>
        /// <param name="noPswPayOpen"></param>
        /// <returns></returns>
        public ResResult OpenNoPswPay(NoPswPayOpenModel noPswPayOpen)
        {
            // Null and zero-ID checks run outside the try block, so they return before the catch
            // could touch noPswPayOpen.
            if (noPswPayOpen==null)
            {
                return new ResResult(1, "参数为空");
            }
            if (noPswPayOpen.UserID == 0)
            {
                return new ResResult(1, "用户ID无效");
            }

            ResResult result = new ResResult();
            try
            {
                // This early return skips every later step, including the binding.
                if (string.IsNullOrEmpty(noPswPayOpen.LicensePlate))
                {
                    return new ResResult(1,"车牌号为空");
                }
                // Any non-zero ErrCode from binding, such as a plate owned by another user, is
                // returned as is; on success the returned result becomes the one that is
                // eventually returned, with its Data2.
                result = BindLicensePlate(noPswPayOpen.UserID.ToString(),noPswPayOpen.LicensePlate,noPswPayOpen.LicenseColor);
                if (result.ErrCode!=0)
                {
                    return result;
                }

                // The record is keyed by area, user and plate, so repeated calls for the same
                // triple add only one record.
                if (!NoPswPayOpenDao.ExistNoPswPayOpen(noPswPayOpen.AreaID, noPswPayOpen.UserID, noPswPayOpen.LicensePlate))
                {
                    noPswPayOpen.CreateDate = DateTime.Now;
                    NoPswPayOpenDao.AddNoPswPayOpen(noPswPayOpen);
                }

                // Status 1 is written on the plate even when the record already existed, so
                // calling this again re-asserts the flag.
                LicensePlateDao.UpdateNoPswPayStatus(noPswPayOpen.LicensePlate, 1);

                //2017-3-30 上传白名单数据到中心
                AreaParamsModel apm = WSProxyFactory.GetAreaParams(noPswPayOpen.AreaID);
                // The upload to the central service is skipped when no area parameters are found.
                // The local record and status are already saved before this step, so an exception
                // in the upload returns ErrCode 1 without undoing them.
                if (apm != null)
                {
                    string centerInterfaceUrl = WSProxyFactory.GetCenterServiceUrl(apm);
                    // The central URL is derived from the area parameters, and the call carries
                    // the area's secret, protocol and ID together with the plate and colour.
                    tordenia.os.Util.CaCenter.CaCenterUtil.UpdateNopswPayCar(centerInterfaceUrl
                        , apm.AppSecret, noPswPayOpen.LicensePlate, 0, 0, noPswPayOpen.LicenseColor, apm.Protocol, apm.AreaID,1);
                }
            }
            catch (Exception ex)
            {
                // The result may already hold Data2 from BindLicensePlate; only the error fields
                // are overwritten.
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("保存无感支付开通记录【{0},{1},{2}】时出现错误"
                    , noPswPayOpen.AreaID, noPswPayOpen.UserID, noPswPayOpen.LicensePlate));

            }

            return result;
        }

        /// <summary>
        /// 删除无感支付开通记录
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public ResResult DeleteNoPswPay(int areaId, int userId, string licensePlate)
        {
            ResResult result = new ResResult();
            try
            {
                // Delete comes before the existence check so the check sees the state after
                // removal.
                NoPswPayOpenDao.DeleteNoPswPayOpen(areaId, userId, licensePlate);

                // The check uses the same area, user and plate triple as the delete.
                bool isExistPayOpen = NoPswPayOpenDao.ExistNoPswPayOpen(areaId, userId, licensePlate);
                if (!isExistPayOpen)
                {
                    // The status is updated by plate alone and is cleared to 0 only when the check
                    // finds no remaining record.
                    LicensePlateDao.UpdateNoPswPayStatus(licensePlate, 0);
                }



            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("删除无感支付开通记录【{0},{1},{2}】时出现错误", areaId, userId, licensePlate));
            }

            return result;
        }

        /// <summary>
        /// 获取无感支付开通记录
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public ResResult GetNoPswPayOpen(int areaId, int userId, string licensePlate)
        {
            ResResult result = new ResResult();
            try
            {
                result.Data2 = NoPswPayOpenDao.GetNoPswPayOpen(areaId, userId, licensePlate);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取无感支付开通记录【{0},{1},{2}】时出现错误", areaId, userId, licensePlate));
            }

            return result;
        }


        /// <summary>
        /// 获取用户指定车牌的无感支付开通记录【用于检测筛选】
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public ResResult GetNoPswPayOpenList(int userId,string licensePlate)
        {
            ResResult result = new ResResult();
            try
            {
                List<NoPswPayOpenModel> list = null;
                // An empty or null plate means no plate filter, so every record of the user is
                // returned.
                if (!string.IsNullOrEmpty(licensePlate))
                {
                    list = NoPswPayOpenDao.GetNoPswPayOpenList(userId, licensePlate);
                }
                else
                {
                    list = NoPswPayOpenDao.GetNoPswPayOpenList(userId);
                }

                if (list != null && list.Count>0)
                {
                    result.List = new List<tordenia.os.Util.ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取用户指定车牌的无感支付开通记录【{0},{1}】时出现错误", userId, licensePlate));
            }

            return result;
        }


    }
}
