/*
 * Manages parking areas and everything attached to them: area records with their payment, booking,
 * e-invoice and BaiduConfig settings, the organisation tree, per-user area history, third-party
 * platform settings, and ad vendors and ad configs. Most public methods wrap one DAO or
 * WSProxyFactory call in try/catch and report through a ResResult, where ErrCode 0 means success
 * and a failure carries ErrCode 1 (or a ResCode or remote code) plus a message, with the exception
 * logged. Some methods rethrow instead, or have no catch at all. Multi-table writes open
 * transactions on several lazily created DAOs and run steps that each go ahead only while ErrCode
 * is still 0, then commit or roll back those DAOs together. In this class, cache updates and
 * WSProxyFactory notifications come after the database write they mirror, and ad vendor park IDs
 * are obtained through InitAdVendorPark before a vendor row is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Park;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using tordenia.os.Park.Berth;
using tordenia.os.CATone.User;
using tordenia.os.CATone.Ad;
using tordenia.os.Pub.ThirdPlatform;
using tordenia.os.Common;
using tordenia.os.CATone.Car;
using tordenia.os.CATone.Log;
using Newtonsoft.Json.Linq;
using tordenia.os.Park.NetMapObject;
using tordenia.os.WSProxy;
using System.Drawing;
using System.Threading;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;

namespace tordenia.os.CATone.Area
{
    public class AreaBusiness : AreaService
    {

        /// <summary>
        /// DAO instances cached per AreaBusiness object. Each starts null and is filled on first
        /// use by the matching property below, so code should go through the properties rather than
        /// these fields.
        /// </summary>
        private AreaDao _areaDao;
        private PaymentConfigDao _paymentConfigDao;
        private UserDao _userDao;
        private EInvoiceAccountDao _einvoiceAccountDao;
        private OrganizationDao _organizationDao;
        private ParkBookingConfigDao _bookingConfigDao;
        private ThirdPlatformDao _thirdPlatformDao;
        private BaiduConfigDao _baiduConfigDao;
        private AdVendorDao _adVendorDao;
        private AdConfigDao _adConfigDao;

        /// <summary>
        /// Each DAO property creates its DAO through ObjectFactory on first read and returns that
        /// same instance afterwards. This is what lets BeginTransaction, the writes, and
        /// CommitTransaction or RollbackTransaction inside one method all reach one object.
        /// </summary>
        private AreaDao AreaDao
        {
            get
            {
                if (_areaDao == null)
                {
                    _areaDao = ObjectFactory.GetDao<AreaDao>();
                }
                return _areaDao;
            }
        }

        private PaymentConfigDao PaymentConfigDao
        {
            get
            {
                if (_paymentConfigDao == null)
                {
                    _paymentConfigDao = ObjectFactory.GetDao<PaymentConfigDao>();
                }
                return _paymentConfigDao;
            }
        }

        private UserDao UserDao
        {
            get
            {
                if (_userDao == null)
                {
                    _userDao = ObjectFactory.GetDao<UserDao>();
                }
                return _userDao;
            }
        }

        /// <summary>
        /// Same lazy pattern as the private properties above. These are protected, so derived
        /// classes use the same cached instances.
        /// </summary>
        protected EInvoiceAccountDao EInvoiceAccountDao
        {
            get
            {
                if (_einvoiceAccountDao == null)
                {
                    _einvoiceAccountDao = ObjectFactory.GetDao<EInvoiceAccountDao>();
                }
                return _einvoiceAccountDao;
            }
        }

        protected OrganizationDao OrganizationDao
        {
            get
            {
                if (_organizationDao == null)
                {
                    _organizationDao = ObjectFactory.GetDao<OrganizationDao>();
                }
                return _organizationDao;
            }
        }

        protected ParkBookingConfigDao ParkBookingConfigDao
        {
            get
            {
                if (_bookingConfigDao == null)
                {
                    _bookingConfigDao = ObjectFactory.GetDao<ParkBookingConfigDao>();
                }
                return _bookingConfigDao;
            }
        }

        protected ThirdPlatformDao ThirdPlatformDao
        {
            get
            {
                if (_thirdPlatformDao == null)
                {
                    _thirdPlatformDao = ObjectFactory.GetDao<ThirdPlatformDao>();
                }
                return _thirdPlatformDao;
            }
        }

        protected BaiduConfigDao BaiduConfigDao
        {
            get
            {
                if (_baiduConfigDao == null)
                {
                    _baiduConfigDao = ObjectFactory.GetDao<BaiduConfigDao>();
                }
                return _baiduConfigDao;
            }
        }

        protected AdConfigDao AdConfigDao
        {
            get
            {
                if (_adConfigDao == null)
                {
                    _adConfigDao = ObjectFactory.GetDao<AdConfigDao>();
                }
                return _adConfigDao;
            }
        }

        protected AdVendorDao AdVendorDao
        {
            get
            {
                if (_adVendorDao == null)
                {
                    _adVendorDao = ObjectFactory.GetDao<AdVendorDao>();
                }
                return _adVendorDao;
            }
        }


        #region 分区配置


        /// <summary>
        /// 获取所有分区信息列表.
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public ResResult GetAllArea(string name)
        {
            // A new ResResult counts as success under the ErrCode == 0 checks used throughout this
            // class; only failures set ErrCode.
            ResResult resResult = new ResResult();
            try
            {
                List<AreaParamsModel> areaParamsModelList = this.AreaDao.GetAllArea(name);
                // List stays null, not an empty list, when the DAO returns null or no rows, so
                // callers must check for null.
                if (areaParamsModelList != null && areaParamsModelList.Count > 0)
                {
                    // The models are copied into a List<ResultData>, which compiles only because
                    // AreaParamsModel is a ResultData.
                    resResult.List = new List<ResultData>(areaParamsModelList);
                }
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取所有分区信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("获取所有分区信息时出现错误"), e);
            }
            return resResult;
        }

        public ResResult GetArea(int areaId)
        {
            ResResult resResult = new ResResult();
            try
            {

                // ErrCode is set only when the DAO throws. Whatever the DAO returns, including
                // null, goes into Data2 unchecked.
                resResult.Data2 = AreaDao.GetAreaParams(areaId);

            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "分区信息获取失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("获取指定分区【{0}】信息时出现错误", areaId), e);
            }
            return resResult;
        }

        /// <summary>
        /// 获取指定用户的所有分区信息.
        /// </summary>
        /// <param name="userId">物业管理员ID</param>
        /// <returns></returns>
        public ResResult GetAreaListByUserId(int userId)
        {
            ResResult resResult = new ResResult();
            try
            {
                List<AreaParamsModel> areaParamsModelList = AreaDao.GetAreaListByUserId(userId);
                if (areaParamsModelList != null && areaParamsModelList.Count > 0)
                {
                    resResult.List = new List<ResultData>(areaParamsModelList);
                }
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取用户所有分区信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】所有分区信息时出现错误", userId), e);
            }
            return resResult;
        }

        public ResResult GetBackAreaList(int masterAreaId)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Fetches the backup areas linked to masterAreaId, with the same null-versus-empty
                // List rule as GetAllArea.
                List<AreaParamsModel> areaParamsModelList = AreaDao.GetBackAreaList(masterAreaId);
                if (areaParamsModelList != null && areaParamsModelList.Count > 0)
                {
                    resResult.List = new List<ResultData>(areaParamsModelList);
                }
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取主分区的所有备份分区信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("获取主分区【{0}】的所有备份分区信息时出现错误", masterAreaId), e);
            }
            return resResult;
        }


        /// <summary>
        /// 添加新分区信息.
        /// </summary>
        /// <param name="areaParamsModel">新分区</param>
        /// <returns></returns>
        public ResResult InsertArea(AreaParamsModel areaParamsModel)
        {
            // ValidateArea returns null when the model passes; otherwise it returns a ready error
            // result, which is handed back unchanged.
            ResResult resResult = ValidateArea(areaParamsModel);
            if (resResult != null)
            {
                return resResult;
            }
            // A caller-supplied AppKey is kept. An empty one is replaced by a 32-character hex key
            // from GenerateAppKey.
            if (string.IsNullOrEmpty(areaParamsModel.AppKey))
            {
                areaParamsModel.AppKey = GenerateAppKey();
            }
            try
            {
                // The uniqueness check runs before any transaction is opened, so a duplicate key
                // returns without starting any database work.
                if (AreaDao.ExistAppKey(areaParamsModel.AppKey))
                {
                    return new ResResult(1, "应用标识重复了");
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("检查分区【{0}】应用标识是否重复时出现错误", areaParamsModel.AreaNo), e);
                return new ResResult(1, "检查应用标识是否重复时出现错误: " + e.Message);
            }

            // Validation left resResult null, so a fresh object is needed before the steps below
            // can set ErrCode on it.
            resResult = new ResResult();
            #region 添加分区信息
            // Transactions are opened on four DAOs. The same four are committed or rolled back
            // together at the end, in this order.
            AreaDao.BeginTransaction();
            PaymentConfigDao.BeginTransaction();
            ParkBookingConfigDao.BeginTransaction();
            BaiduConfigDao.BeginTransaction();

            try
            {
                // The new AreaID is the current maximum plus one; for example, a maximum of 41
                // gives 42. It is written back onto the model so that later steps, the caches and
                // the returned Data2 all carry it.
                int maxId = AreaDao.GetMaxId();
                areaParamsModel.AreaID = maxId + 1;

                int rowsAffected = AreaDao.InsertArea(areaParamsModel);
                // Zero rows affected counts as failure even without an exception, and it also
                // skips every later step.
                if (rowsAffected <= 0)
                {
                    resResult.ErrCode = 1;
                    resResult.ErrMsg = "未知错误，无法添加分区信息";
                }

            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "无法添加分区信息: " + e.Message;
                Logger.GetRoot().Error(string.Format("添加分区【{0}】信息时出现错误", areaParamsModel.AreaNo), e);
            }


            // Each later step runs only if every earlier step succeeded and the area is not a
            // backup. A backup area (IsBack) gets just the area row, then the commit and cache
            // updates.
            if (resResult.ErrCode == 0 && !areaParamsModel.IsBack)
            {
                //添加支付配置
                try
                {
                    // ValidateArea guarantees at least one payment config for non-backup areas.
                    // Each entry is stamped with the new AreaID before insert, and the loop stops
                    // at the first insert that affects no rows.
                    foreach (PaymentConfigModel paymentConfig in areaParamsModel.PaymentConfigs)
                    {
                        paymentConfig.AreaID = areaParamsModel.AreaID;
                        int rowsAffected = PaymentConfigDao.InsertPaymentConfig(paymentConfig);
                        if (rowsAffected <= 0)
                        {
                            resResult.ErrCode = 1;
                            resResult.ErrMsg = "未知错误，无法添加支付配置";
                            break;
                        }

                    }

                }
                catch (Exception e)
                {
                    resResult.ErrCode = 1;
                    resResult.ErrMsg = "无法添加支付配置: " + e.Message;
                    Logger.GetRoot().Error(string.Format("添加分区【{0}】的支付配置时出现错误", areaParamsModel.AreaNo), e);
                }

            }


            if (resResult.ErrCode == 0 && !areaParamsModel.IsBack)
            {
                //添加车辆预约配置
                try
                {
                    // A null BookingConfig removes any booking row stored under the new AreaID.
                    // Otherwise the config, stamped with that ID, is passed to
                    // UpdateParkBookingConfig, whose return value is not checked.
                    if (areaParamsModel.BookingConfig == null)
                    {
                        ParkBookingConfigDao.DeleteParkBookingConfig(areaParamsModel.AreaID);
                    }
                    else
                    {
                        areaParamsModel.BookingConfig.AreaID = areaParamsModel.AreaID;
                        ParkBookingConfigDao.UpdateParkBookingConfig(areaParamsModel.BookingConfig);
                    }

                }
                catch (Exception e)
                {
                    resResult.ErrCode = 1;
                    resResult.ErrMsg = "无法添加车辆预约配置: " + e.Message;
                    Logger.GetRoot().Error(string.Format("添加分区【{0}】的车辆预约配置时出现错误", areaParamsModel.AreaNo), e);
                }
            }


            // Unlike booking, a null EInvoiceAccount is simply skipped. A false return from
            // UpdateEInvoiceAccount counts as failure.
            if (resResult.ErrCode == 0 && !areaParamsModel.IsBack && areaParamsModel.EInvoiceAccount != null)
            {
                //添加电子发票配置
                try
                {
                    areaParamsModel.EInvoiceAccount.AreaID = areaParamsModel.AreaID;
                    if (!EInvoiceAccountDao.UpdateEInvoiceAccount(areaParamsModel.EInvoiceAccount))
                    {
                        resResult.ErrCode = 1;
                        resResult.ErrMsg = "未知错误，无法添加电子发票配置";
                    }

                }
                catch (Exception e)
                {
                    resResult.ErrCode = 1;
                    resResult.ErrMsg = "无法添加电子发票配置: " + e.Message;
                    Logger.GetRoot().Error(string.Format("添加分区【{0}】的电子发票配置时出现错误", areaParamsModel.AreaNo), e);
                }
            }


            // BaiduConfig is optional here too. A zero return from UpdateBaiduConfig fails the
            // whole insert.
            if (resResult.ErrCode == 0 && !areaParamsModel.IsBack
                && areaParamsModel.BaiduConfig != null)
            {
                //添加百度平台配置
                try
                {
                    areaParamsModel.BaiduConfig.AreaID = areaParamsModel.AreaID;
                    if (BaiduConfigDao.UpdateBaiduConfig(areaParamsModel.BaiduConfig) == 0)
                    {
                        resResult.ErrCode = 1;
                        resResult.ErrMsg = "未知错误，无法保存百度平台配置";
                    }
                }
                catch (Exception e)
                {
                    resResult.ErrCode = 1;
                    resResult.ErrMsg = "无法保存百度平台配置: " + e.Message;
                    Logger.GetRoot().Error(string.Format("添加分区【{0}】的百度平台配置时出现错误", areaParamsModel.AreaNo), e);
                }
            }

            //更新相应用户物业管理员状态
            if (resResult.ErrCode == 0 && !areaParamsModel.IsBack)
            {
                try
                {
                    // The owning user must still exist. If that user is in AddAreaWaitOpen status,
                    // adding the area moves the user to Normal with a fresh UpdateDate; any other
                    // status is left unchanged.
                    UserModel user = UserDao.GetUser(areaParamsModel.UserID);
                    if (user == null)
                    {
                        resResult.ErrCode = 1;
                        resResult.ErrMsg = "用户已不存在，无法添加支付配置";
                    }
                    else
                    {
                        if (user.Status == (int)UserStatusType.AddAreaWaitOpen)
                        {
                            user.Status = (int)UserStatusType.Normal;
                            user.UpdateDate = DateTime.Now;
                            UserDao.UpdateUser(user);
                        }
                    }
                }
                catch (Exception e)
                {
                    resResult.ErrCode = 1;
                    resResult.ErrMsg = "无法更新用户状态: " + e.Message;
                    Logger.GetRoot().Error(string.Format("更新分区【{0}】的用户状态时出现错误", areaParamsModel.AreaNo), e);
                }
            }


            // The commit happens only while ErrCode is still 0.
            if (resResult.ErrCode == 0)
            {
                AreaDao.CommitTransaction();
                PaymentConfigDao.CommitTransaction();
                ParkBookingConfigDao.CommitTransaction();
                BaiduConfigDao.CommitTransaction();
                // The returned model carries the assigned AreaID and the AppKey, including a
                // generated one, so the caller learns both.
                resResult.Data2 = areaParamsModel;

                //没有启动服务的场区应用程序
                AppUserUtil.SaveToCache(new AppUserInfo(areaParamsModel.AreaID, areaParamsModel.AppKey, areaParamsModel.AppSecret));

                //通知分区服务端应用程序
                WSProxyFactory.SaveToCache(areaParamsModel);

            }
            else
            {
                // Any failed step ends up here. The rollback covers the four DAOs opened above,
                // and no cache is touched.
                AreaDao.RollbackTransaction();
                PaymentConfigDao.RollbackTransaction();
                ParkBookingConfigDao.RollbackTransaction();
                BaiduConfigDao.RollbackTransaction();
            }
            #endregion
            return resResult;
        }


        /// <summary>
        /// 修改指定分区信息.
        /// </summary>
        /// <param name="areaParamsModel">分区</param>
        /// <returns></returns>
        public ResResult UpdateArea(AreaParamsModel areaParamsModel)
        {
            // Uses the same validation as InsertArea. On update, the AppKey is neither generated
            // nor checked for duplicates, so the model's current value is stored and cached as
            // given.
            ResResult resResult = ValidateArea(areaParamsModel);
            if (resResult != null)
            {
                return resResult;
            }

            resResult = new ResResult();
            #region 修改分区信息
            AreaDao.BeginTransaction();
            PaymentConfigDao.BeginTransaction();
            ParkBookingConfigDao.BeginTransaction();
            BaiduConfigDao.BeginTransaction();

            try
            {
                // The area row is updated by its existing AreaID, and zero rows affected is
                // reported as failure.
                int rowsAffected = AreaDao.UpdateArea(areaParamsModel);
                if (rowsAffected <= 0)
                {
                    resResult.ErrCode = 1;
                    resResult.ErrMsg = "未知错误，无法更新分区信息";
                }

            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "无法更新分区信息: " + e.Message;
                Logger.GetRoot().Error(string.Format("更新分区【{0}】信息时出现错误", areaParamsModel.AreaNo), e);
            }

            if (resResult.ErrCode == 0 && !areaParamsModel.IsBack)
            {
                //添加支付配置
                try
                {
                    // Payment configs are replaced wholesale: the area's rows are deleted and
                    // every entry in the model is inserted again, so an entry left out of the
                    // model is removed.
                    PaymentConfigDao.DeletePaymentConfig(areaParamsModel.AreaID);

                    foreach (PaymentConfigModel paymentConfig in areaParamsModel.PaymentConfigs)
                    {
                        paymentConfig.AreaID = areaParamsModel.AreaID;
                        int rowsAffected = PaymentConfigDao.InsertPaymentConfig(paymentConfig);
                        if (rowsAffected <= 0)
                        {
                            resResult.ErrCode = 1;
                            resResult.ErrMsg = "未知错误，无法更新支付配置";
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    resResult.ErrCode = 1;
                    resResult.ErrMsg = "无法更新支付配置: " + e.Message;
                    Logger.GetRoot().Error(string.Format("更新分区【{0}】的支付配置时出现错误", areaParamsModel.AreaNo), e);
                }
            }


            if (resResult.ErrCode == 0 && !areaParamsModel.IsBack)
            {
                //添加车辆预约配置
                try
                {
                    // Booking config follows the same rule as on insert: null deletes it,
                    // otherwise UpdateParkBookingConfig is called with the area's ID.
                    if (areaParamsModel.BookingConfig == null)
                    {
                        ParkBookingConfigDao.DeleteParkBookingConfig(areaParamsModel.AreaID);
                    }
                    else
                    {
                        areaParamsModel.BookingConfig.AreaID = areaParamsModel.AreaID;
                        ParkBookingConfigDao.UpdateParkBookingConfig(areaParamsModel.BookingConfig);
                    }

                }
                catch (Exception e)
                {
                    resResult.ErrCode = 1;
                    resResult.ErrMsg = "无法更新车辆预约配置: " + e.Message;
                    Logger.GetRoot().Error(string.Format("更新分区【{0}】的车辆预约配置时出现错误", areaParamsModel.AreaNo), e);
                }
            }

            if (resResult.ErrCode == 0 && !areaParamsModel.IsBack)
            {
                //添加电子发票配置
                try
                {
                    // The e-invoice account is deleted before the optional re-save. A null
                    // EInvoiceAccount on update therefore clears the stored account, whereas in
                    // InsertArea null means nothing is written.
                    EInvoiceAccountDao.DeleteEInvoiceAccount(areaParamsModel.AreaID);
                    if (areaParamsModel.EInvoiceAccount != null)
                    {
                        areaParamsModel.EInvoiceAccount.AreaID = areaParamsModel.AreaID;
                        if (!EInvoiceAccountDao.UpdateEInvoiceAccount(areaParamsModel.EInvoiceAccount))
                        {
                            resResult.ErrCode = 1;
                            resResult.ErrMsg = "未知错误，无法更新电子发票配置";
                        }
                    }
                }
                catch (Exception e)
                {
                    resResult.ErrCode = 1;
                    resResult.ErrMsg = "无法更新电子发票配置: " + e.Message;
                    Logger.GetRoot().Error(string.Format("更新分区【{0}】的电子发票配置时出现错误", areaParamsModel.AreaNo), e);
                }
            }

            if (resResult.ErrCode == 0 && !areaParamsModel.IsBack)
            {
                //添加百度配置
                try
                {
                    // A null BaiduConfig deletes the stored one. Otherwise the update result is
                    // not checked here, whereas InsertArea fails on a zero return.
                    if (areaParamsModel.BaiduConfig == null)
                    {
                        BaiduConfigDao.DeleteBaiduConfig(areaParamsModel.AreaID);
                    }
                    else
                    {
                        areaParamsModel.BaiduConfig.AreaID = areaParamsModel.AreaID;
                        BaiduConfigDao.UpdateBaiduConfig(areaParamsModel.BaiduConfig);
                    }
                }
                catch (Exception e)
                {
                    resResult.ErrCode = 1;
                    resResult.ErrMsg = "无法更新百度配置: " + e.Message;
                    Logger.GetRoot().Error(string.Format("更新分区【{0}】的百度配置时出现错误", areaParamsModel.AreaNo), e);
                }
            }

            // User status is not touched on update. Commit, rollback and cache refresh follow the
            // same path as InsertArea.
            if (resResult.ErrCode == 0)
            {
                AreaDao.CommitTransaction();
                PaymentConfigDao.CommitTransaction();
                ParkBookingConfigDao.CommitTransaction();
                BaiduConfigDao.CommitTransaction();
                resResult.Data2 = areaParamsModel;

                //没有启动服务的场区应用程序
                AppUserUtil.SaveToCache(new AppUserInfo(areaParamsModel.AreaID, areaParamsModel.AppKey, areaParamsModel.AppSecret));

                //通知分区服务端应用程序
                WSProxyFactory.SaveToCache(areaParamsModel);

            }
            else
            {
                AreaDao.RollbackTransaction();
                PaymentConfigDao.RollbackTransaction();
                ParkBookingConfigDao.RollbackTransaction();
                BaiduConfigDao.RollbackTransaction();
            }
            #endregion
            return resResult;
        }

        /// <summary>
        /// 修改所有分区是否停止上传入场记录.
        /// </summary>
        /// <param name="isStop">停止上传入场记录</param>
        /// <returns></returns>
        public ResResult UpdateStopUploadInData(bool isStop)
        {
            // The flag applies to all areas. The database write comes first, so if it throws,
            // WSProxyFactory is not notified.
            ResResult resResult = new ResResult();
            try
            {
                AreaDao.UpdateStopUploadInData(isStop);

                //通知分区服务端应用程序
                WSProxyFactory.UpdateStopUploadInData(isStop);

            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = e.Message;
                Logger.GetRoot().Error(string.Format("所有分区是否停止上传入场记录【{0}】时出现错误", isStop), e);
            }
            return resResult;
        }

        /// <summary>
        /// 修改所有分区是否停止上传出场记录.
        /// </summary>
        /// <param name="isStop">停止上传出场记录</param>
        /// <returns></returns>
        public ResResult UpdateStopUploadOutData(bool isStop)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Only the database flag changes here; unlike the in-data variant, no
                // WSProxyFactory call is made.
                AreaDao.UpdateStopUploadOutData(isStop);

            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = e.Message;
                Logger.GetRoot().Error(string.Format("所有分区是否停止上传入场记录【{0}】时出现错误", isStop), e);
            }
            return resResult;
        }

        public virtual ResResult UpdateFreeLeaveMinutes(int areaId, int freeLeaveMinutes)
        {
            ResResult resResult = new ResResult();
            try
            {
                // A single-field update with no range check on freeLeaveMinutes and no cache
                // notification. The DAO's return value is ignored, so only an exception is
                // reported.
                AreaDao.UpdateFreeLeaveMinutes(areaId, freeLeaveMinutes);
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = e.Message;
                Logger.GetRoot().Error(string.Format("【{0}】更新最迟离场时间时出现错误：", areaId), e);
            }

            return resResult;
        }

        /// <summary>
        /// 修改蓝牙通讯密钥.
        /// </summary>
        /// <param name="areaId">分区编号</param>
        /// <param name="blueSecret">蓝牙通讯密钥</param>
        /// <returns></returns>
        public virtual ResResult UpdateBlueSecret(int areaId, string blueSecret)
        {
            ResResult resResult = new ResResult();
            try
            {
                // blueSecret is stored as given; an empty or null value is not rejected by this
                // method.
                AreaDao.UpdateBlueSecret(areaId, blueSecret);
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = e.Message;
                Logger.GetRoot().Error(string.Format("【{0}】更新蓝牙通讯密钥时出现错误：", areaId), e);
            }

            return resResult;
        }

        /// <summary>
        /// 删除指定分区信息.
        /// 同时删除分区对应的支付配置、车辆预约配置、第三方平台配置、百度配置、广告配置
        /// </summary>
        /// <param name="areaId">分区编号</param>
        /// <returns></returns>
        public ResResult DeleteArea(int areaId)
        {
            ResResult resResult = new ResResult();
            AreaParamsModel areaParamsModel = null;

            try
            {
                // An area that still has backup areas is not deleted; the caller gets an error and
                // nothing is changed.
                if (AreaDao.ExistsBackArea(areaId))
                {
                    return new ResResult(1, "请先删除备份分区。");
                }
            }
            catch (Exception e)
            {
                // If the backup check itself throws, ErrCode becomes 1 but execution continues.
                // The deletes below still run inside the transactions and then end in the rollback
                // branch, because ErrCode is no longer 0.
                resResult.ErrCode = 1;
                resResult.ErrMsg = "检查备份分区信息时出现错误: " + e.Message;
                Logger.GetRoot().Error(string.Format("检查【{0}】备份分区信息时出现错误", areaId), e);
            }

            // Seven DAOs open transactions here, including UserDao, ThirdPlatformDao and
            // AdConfigDao, which InsertArea does not use. The same seven are committed or rolled
            // back below.
            AreaDao.BeginTransaction();
            PaymentConfigDao.BeginTransaction();
            UserDao.BeginTransaction();
            ParkBookingConfigDao.BeginTransaction();
            ThirdPlatformDao.BeginTransaction();
            BaiduConfigDao.BeginTransaction();
            AdConfigDao.BeginTransaction();

            try
            {
                // The area is read before it is deleted so that its AppKey, IsBack and
                // MasterAreaID are still available for cache removal after the commit.
                areaParamsModel = AreaDao.GetAreaParams(areaId);
                // Dependent rows are removed in one try block. The first exception skips the
                // remaining deletes and forces the rollback.
                AreaDao.DeleteArea(areaId);
                UserDao.DeleteAppChargeManageUsers(areaId);
                ParkBookingConfigDao.DeleteParkBookingConfig(areaId);
                ThirdPlatformDao.DeleteThirdPlatform(areaId);
                BaiduConfigDao.DeleteBaiduConfig(areaId);
                AdConfigDao.DeleteAdConfig(areaId);
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "无法删除分区信息: " + e.Message;
                Logger.GetRoot().Error(string.Format("删除分区【{0}】信息时出现错误", areaId), e);
            }

            //删除支付配置
            if (resResult.ErrCode == 0)
            {
                try
                {
                    // Payment configs are deleted as a separate step with its own error message,
                    // and only after the other deletes succeeded.
                    PaymentConfigDao.DeletePaymentConfig(areaId);
                }
                catch (Exception e)
                {
                    resResult.ErrCode = 1;
                    resResult.ErrMsg = "无法删除支付配置: " + e.Message;
                    Logger.GetRoot().Error(string.Format("删除分区【{0}】的支付配置时出现错误", areaId), e);
                }
            }

            if (resResult.ErrCode == 0)
            {
                AreaDao.CommitTransaction();
                PaymentConfigDao.CommitTransaction();
                UserDao.CommitTransaction();
                ParkBookingConfigDao.CommitTransaction();
                ThirdPlatformDao.CommitTransaction();
                BaiduConfigDao.CommitTransaction();
                AdConfigDao.CommitTransaction();

                // If GetAreaParams returned null, the rows are still deleted and committed, but no
                // cache entry is removed.
                if (areaParamsModel != null)
                {
                    //去掉缓存
                    AppUserUtil.RemoveFromCache(areaParamsModel.AppKey);
                    // A backup area is removed from the WSProxyFactory cache together with its
                    // MasterAreaID; an ordinary area is removed by its own ID.
                    if (areaParamsModel.IsBack)
                    {
                        //通知分区服务端应用程序
                        WSProxyFactory.RemoveBackAreaFromCache(areaParamsModel.AreaID, areaParamsModel.MasterAreaID);
                    }
                    else
                    {
                        //通知分区服务端应用程序
                        WSProxyFactory.RemoveFromCache(areaParamsModel.AreaID);
                    }
                }

            }
            else
            {
                AreaDao.RollbackTransaction();
                PaymentConfigDao.RollbackTransaction();
                UserDao.RollbackTransaction();
                ParkBookingConfigDao.RollbackTransaction();
                ThirdPlatformDao.RollbackTransaction();
                BaiduConfigDao.RollbackTransaction();
                AdConfigDao.RollbackTransaction();
            }
            return resResult;
        }

        #region 应用程序级别的分区管理

        /// <summary>
        /// 根据编号实时获取场区的剩余车位数量
        /// </summary>
        /// <param name="areaId">场区ID</param>
        /// <returns></returns>
        public AreaParamsModel GetRealtimeSpaces(int areaId)
        {
            // There is no try/catch, so a lookup or remote failure propagates to the caller. The
            // namespace-qualified type is the Park.Area service returned by
            // WSProxyFactory.GetAreaWebService.
            tordenia.os.Park.Area.AreaService service = WSProxyFactory.GetAreaWebService(areaId);
            return service.GetRealtimeSpaces();
        }

        /// <summary>
        /// 获取停车场基础参数.
        /// </summary>
        /// <returns></returns>
        public ResResult GetParkParams(int areaId)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Area parameters come from WSProxyFactory, not AreaDao. Their AppSecret, Protocol
                // and AreaID, plus the derived center service URL, go to
                // CaCenterUtil.GetParkParams. A null lookup result ends in the catch below.
                AreaParamsModel areaParamsModel = WSProxyFactory.GetAreaParams(areaId);
                string centerServiceUrl = WSProxyFactory.GetCenterServiceUrl(areaParamsModel);
                ResJsonPacket resJsonPacket = CaCenterUtil.GetParkParams(centerServiceUrl, areaParamsModel.AppSecret, areaParamsModel.Protocol, areaParamsModel.AreaID);
                if (resJsonPacket.Status)
                {
                    // Data2 is attached before the fields are filled. If a later parse throws, the
                    // result holds a partly filled model alongside ErrCode 1.
                    ParkBaseParamsModel parkBaseParamsModel = new ParkBaseParamsModel();
                    resResult.Data2 = parkBaseParamsModel;

                    // Each key is optional, and a missing key leaves the model's default. Numeric
                    // keys go through int.Parse, so "15" becomes 15, while "15.5" or an empty
                    // string throws and fails the whole call. Text keys are copied via ToString.
                    if (resJsonPacket.Data["FreeLeaveMinutes"] != null)
                    {
                        parkBaseParamsModel.FreeLeaveMinutes = int.Parse(resJsonPacket.Data["FreeLeaveMinutes"].ToString());
                    }
                    if (resJsonPacket.Data["FreeMinutes"] != null)
                    {
                        parkBaseParamsModel.FreeMinutes = int.Parse(resJsonPacket.Data["FreeMinutes"].ToString());
                    }
                    if (resJsonPacket.Data["HourCharged"] != null)
                    {
                        parkBaseParamsModel.HourCharged = int.Parse(resJsonPacket.Data["HourCharged"].ToString());
                    }
                    if (resJsonPacket.Data["ParkPriceRule"] != null)
                    {
                        parkBaseParamsModel.ParkPriceRule = resJsonPacket.Data["ParkPriceRule"].ToString();
                    }
                    if (resJsonPacket.Data["BusinessHours"] != null)
                    {
                        parkBaseParamsModel.BusinessHours = resJsonPacket.Data["BusinessHours"].ToString();
                    }
                    if (resJsonPacket.Data["InvoiceOnlyForCurrentMonth"] != null)
                    {
                        parkBaseParamsModel.InvoiceOnlyForCurrentMonth = resJsonPacket.Data["InvoiceOnlyForCurrentMonth"].ToString();
                    }
                    if (resJsonPacket.Data["EinvoiceExpirationData"] != null)
                    {
                        parkBaseParamsModel.EinvoiceExpirationData = resJsonPacket.Data["EinvoiceExpirationData"].ToString();
                    }
                    if (resJsonPacket.Data["MCardExtensionMaxMonths"] != null)
                    {
                        parkBaseParamsModel.MCardExtensionMaxMonths = int.Parse(resJsonPacket.Data["MCardExtensionMaxMonths"].ToString());
                    }
                    if (resJsonPacket.Data["RestrictDaysToMCardExpiration"] != null)
                    {
                        parkBaseParamsModel.RestrictDaysToMCardExpiration = int.Parse(resJsonPacket.Data["RestrictDaysToMCardExpiration"].ToString());
                    }
                    if (resJsonPacket.Data["MaxEInvoinceOpenAmount"] != null)
                    {
                        parkBaseParamsModel.MaxEInvoinceOpenAmount = resJsonPacket.Data["MaxEInvoinceOpenAmount"].ToString();
                    }
                    if (resJsonPacket.Data["MaxOrderQtyInEveryEInvoince"] != null)
                    {
                        parkBaseParamsModel.MaxOrderQtyInEveryEInvoince = resJsonPacket.Data["MaxOrderQtyInEveryEInvoince"].ToString();
                    }
                    if (resJsonPacket.Data["MCarChargeWithoutTempFee"] != null)
                    {
                        parkBaseParamsModel.MCarChargeWithoutTempFee = resJsonPacket.Data["MCarChargeWithoutTempFee"].ToString();
                    }
                }
                else
                {
                    // A failed remote response passes its own Code and Message through unchanged
                    // instead of ErrCode 1.
                    resResult.ErrCode = resJsonPacket.Code;
                    resResult.ErrMsg = resJsonPacket.Message;
                }
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取停车场基本参数失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("获取分区【{0}】的停车场基本参数时出现错误", areaId), e);
            }
            return resResult;
        }

        /// <summary>
        /// 查询用户最近的分区记录.
        /// </summary>
        /// <param name="userId">物业管理员Id</param>
        /// <returns></returns>
        public List<HistoryAreaModel> GetHistoryAreas(int userId)
        {
            // Unlike the ResResult methods, a failure is logged and rethrown wrapped in a new
            // Exception, with the DAO exception as InnerException, so callers must catch it.
            try
            {
                return AreaDao.GetHistoryAreas(userId);
            }
            catch (Exception dbEx)
            {
                Logger.GetRoot().Error(string.Format("获取【{0}】历史分区记录时出现错误。", userId));
                throw new Exception(string.Format("获取【{0}】历史分区记录时出现错误。", userId), dbEx);
            }
        }

        public ResResult GetHistoryAreaCount(int userId)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Total carries the count; List and Data2 are left unset.
                resResult.Total = AreaDao.GetHistoryAreaCount(userId);

            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取历史分区记录数量失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】的历史分区记录数量时出现错误", userId), e);
            }
            return resResult;
        }

        /// <summary>
        /// 查询用户常用的的分区记录.
        /// </summary>
        /// <param name="userId">物业管理员Id</param>
        /// <returns></returns>
        public HistoryAreaModel GetDefaultHistoryArea(int userId)
        {
            try
            {
                // Rethrows on failure like GetHistoryAreas. The DAO's model is returned as is.
                return AreaDao.GetDefaultHistoryArea(userId);
            }
            catch (Exception dbEx)
            {
                Logger.GetRoot().Error(string.Format("获取【{0}】常用历史分区记录时出现错误。", userId));
                throw new Exception(string.Format("获取【{0}】常用历史分区记录时出现错误。", userId), dbEx);
            }
        }

        /// <summary>
        /// 插入分区认证历史记录.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public int InsertHistoryArea(int userId, int areaId)
        {
            try
            {
                // The third DAO argument is always false here. The DAO's int result is returned
                // unchanged, and failures are rethrown like the other history methods.
                return AreaDao.InsertHistoryArea(userId, areaId, false);
            }
            catch (Exception dbEx)
            {
                Logger.GetRoot().Error(string.Format("插入历史分区记录【{0},{1}】时出现错误。", userId, areaId));
                throw new Exception(string.Format("插入历史分区记录【{0},{1}】时出现错误。", userId, areaId), dbEx);
            }
        }

        /// <summary>
        /// 把指定的分区记录设置为常用.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public int SetDefaultHistoryArea(int userId, int areaId)
        {
            try
            {
                // Rethrows on failure. The DAO's int result goes straight to the caller.
                return AreaDao.SetDefaultHistoryArea(userId, areaId);
            }
            catch (Exception dbEx)
            {
                Logger.GetRoot().Error(string.Format("把历史分区【{0},{1}】设置为常用时出现错误。", userId, areaId));
                throw new Exception(string.Format("把历史分区【{0},{1}】设置为常用时出现错误。", userId, areaId), dbEx);
            }
        }

        /// <summary>
        /// 获取应用程序级别的用户列表.
        /// </summary>
        /// <returns></returns>
        public List<AppUserInfo> GetAppUserList()
        {
            try
            {
                // Same rethrow pattern as the history methods, with the DAO list returned as is.
                return AreaDao.GetAppUserList();
            }
            catch (Exception dbEx)
            {
                Logger.GetRoot().Error(string.Format("获取应用程序级别的用户列表时出现错误。"));
                throw new Exception("获取应用程序级别的用户列表时出现错误。", dbEx);
            }
        }

        #endregion

        #region 支付配置

        /// <summary>
        /// 获取指定用户所有的支付配置（不分页）.
        /// </summary>
        public ResResult GetPaymentConfigs(int userId)
        {
            ResResult resResult = new ResResult();

            try
            {
                // Collects payment configs for one user; List stays null when there are none.
                List<PaymentConfigModel> paymentConfigList = PaymentConfigDao.GetPaymentConfigsByUserId(userId);
                if (paymentConfigList != null && paymentConfigList.Count > 0)
                {
                    resResult.List = new List<ResultData>(paymentConfigList);
                }
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取支付配置列表失败。";
                Logger.GetRoot().Error(string.Format("获取用户【{0}】所有的支付配置时出现错误", userId), e);
            }
            return resResult;
        }

        /// <summary>
        /// 更新车场分区的所有结算费率.
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="payTypes"></param>
        /// <param name="settlementRates"></param>
        /// <returns></returns>
        public ResResult UpdateSettlementRates(int areaId, int[] payTypes, decimal[] settlementRates)
        {
            ResResult resResult = new ResResult();

            try
            {
                // Both arrays go straight to the DAO with no length or content checks. Zero rows
                // affected is reported as the area not existing.
                int rowsAffected = PaymentConfigDao.UpdateSettlementRates(areaId, payTypes, settlementRates);
                if (rowsAffected <= 0)
                {
                    resResult.ErrCode = 1;
                    resResult.ErrMsg = "车场分区不存在。";
                }
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "无法更新车场分区的结算费率。";
                Logger.GetRoot().Error(string.Format("更新车场分区【{0}】的结算费率时出现错误", areaId), e);
            }
            return resResult;
        }

        #endregion

        #region 导航地图

        /// <summary>
        /// 获取所有的导航地图.
        /// </summary>
        /// <param name="areaId">场区</param>
        /// <returns></returns>
        public ResResult GetAllNavMaps(int areaId)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Uses the same WSProxyFactory lookup and center service URL as GetParkParams,
                // then calls CaCenterUtil.GetAllNavMapsExcludeImg.
                AreaParamsModel areaParamsModel = WSProxyFactory.GetAreaParams(areaId);
                string centerServiceUrl = WSProxyFactory.GetCenterServiceUrl(areaParamsModel);
                ResJsonPacket resJsonPacket = CaCenterUtil.GetAllNavMapsExcludeImg(centerServiceUrl, areaParamsModel.AppSecret, areaParamsModel.Protocol, areaParamsModel.AreaID);
                if (resJsonPacket.Status)
                {

                    // A successful response with no Data returns ErrCode 0 and a null List, not an
                    // empty one.
                    if (resJsonPacket.Data == null)
                    {
                        return resResult;
                    }
                    resResult.List = new List<ResultData>();
                    NetMapObjectModel netMapObjectModel;
                    // Each element must have no, name and mapno keys. If one is missing, ToString
                    // fails and the catch sets ErrCode 1, while the List keeps the entries added
                    // before that element.
                    foreach (JToken jToken in resJsonPacket.Data)
                    {
                        netMapObjectModel = new NetMapObjectModel();
                        netMapObjectModel.No = jToken["no"].ToString();
                        netMapObjectModel.MapName = jToken["name"].ToString();
                        netMapObjectModel.MapNo = jToken["mapno"].ToString();
                        resResult.List.Add(netMapObjectModel);
                    }
                }
                else
                {
                    resResult.ErrCode = resJsonPacket.Code;
                    resResult.ErrMsg = resJsonPacket.Message;
                }
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = e.Message;
                Logger.GetRoot().Error(string.Format("获取指定分区【{0}】的所有导航地图时出现错误", areaId), e);
            }
            return resResult;
        }

        #endregion

        #region 组织架构信息

        /// <summary>
        /// 根据编号检查是否存在组织架构.
        /// </summary>
        /// <returns></returns>
        public ResResult ExistOrganization(string id)
        {
            ResResult resResult = new ResResult();
            try
            {
                // The bool is reported as text in ErrMsg, so callers read "True" or "False" with
                // ErrCode 0. On failure, ErrMsg holds an error message instead, so ErrCode must be
                // checked first.
                bool exists = OrganizationDao.ExistOrganization(id);
                resResult.ErrMsg = exists.ToString();
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "检查组织架构编号是否存在失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("检查组织架构编号是否存在时出现错误"), e);
            }
            return resResult;
        }

        /// <summary>
        /// 检查指定的物业管理员用户是否存在组织架构.
        /// </summary>
        /// <param name="manageUserID"></param>
        /// <returns></returns>
        public ResResult ExistOrganizationByUserId(int manageUserID)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Overload taking the manager user ID, with the same "True"/"False" reporting in
                // ErrMsg.
                bool exists = OrganizationDao.ExistOrganization(manageUserID);
                resResult.ErrMsg = exists.ToString();
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "检查指定的物业管理员用户是否存在组织架构失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("检查指定的物业管理员用户是否存在组织架构时出现错误"), e);
            }
            return resResult;
        }

        /// <summary>
        /// 根据编号获取组织信息
        /// </summary>
        /// <param name="id">组织编号</param>
        /// <returns></returns>
        public ResResult GetOrganization(string id)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Data2 receives the DAO result unchecked; only an exception sets ErrCode.
                resResult.Data2 = OrganizationDao.GetOrganization(id);
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "根据编号获取组织架构信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("根据编号获取组织架构信息时出现错误"), e);
            }
            return resResult;
        }

        /// <summary>
        /// 获取所有组织架构信息列表.
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public ResResult GetOrganizationList(string name = null)
        {
            ResResult resResult = new ResResult();
            try
            {
                // name defaults to null and is passed to the DAO unchanged. List stays null when
                // no rows come back.
                List<OrganizationModel> orgList = OrganizationDao.GetOrganizationList(name);
                if (orgList != null && orgList.Count > 0)
                {
                    resResult.List = new List<ResultData>(orgList);
                }
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取所有组织架构信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("获取所有组织架构信息时出现错误"), e);
            }
            return resResult;
        }

        /// <summary>
        /// 获取子组织架构列表.
        /// </summary>
        /// <returns></returns>
        public ResResult GetChildOrganizationList(string pid)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Lists the organizations whose parent is pid, with the same null List rule when
                // there are none.
                List<OrganizationModel> orgList = OrganizationDao.GetChildOrganizationList(pid);
                if (orgList != null && orgList.Count > 0)
                {
                    resResult.List = new List<ResultData>(orgList);
                }
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取子组织架构列表失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("获取子组织架构列表时出现错误"), e);
            }
            return resResult;
        }

        /// <summary>
        /// 根据物业管理员用户ID获取组织架构信息
        /// </summary>
        /// <param name="userId">物业管理员用户ID</param>
        /// <returns></returns>
        public ResResult GetOrganizationByUserId(int userId)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Data2 receives the DAO result unchecked, as in GetOrganization.
                resResult.Data2 = OrganizationDao.GetOrganizationByUserId(userId);
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取物业管理员的组织架构信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("获取物业管理员的组织架构信息时出现错误"), e);
            }
            return resResult;
        }

        /// <summary>
        /// 插入组织架构信息.
        /// </summary>
        /// <param name="org">组织架构信息</param>
        /// <returns></returns>
        public ResResult InsertOrganization(OrganizationModel org)
        {
            // The checks run in order and stop at the first failure: model, ID, Name, Type. PID is
            // optional.
            if (org == null)
            {
                return new ResResult(1, "组织架构信息为空。");
            }
            if (string.IsNullOrEmpty(org.ID))
            {
                return new ResResult(1, "编号为空。");
            }
            if (string.IsNullOrEmpty(org.Name))
            {
                return new ResResult(1, "名称为空。");
            }
            if (string.IsNullOrEmpty(org.Type))
            {
                return new ResResult(1, "类型为空。");
            }

            ResResult resResult = new ResResult();
            try
            {
                // Duplicate IDs are rejected, and a non-empty PID must name an existing
                // organization, so a root node is one with an empty PID.
                if (OrganizationDao.ExistOrganization(org.ID))
                {
                    return new ResResult(1, "编号重复。");
                }
                if (!string.IsNullOrEmpty(org.PID) && !OrganizationDao.ExistOrganization(org.PID))
                {
                    return new ResResult(1, "父级不存在。");
                }
                // On success, the DAO's return value is converted to text and placed in ErrMsg.
                resResult.ErrMsg = OrganizationDao.InsertOrganization(org).ToString();
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "插入组织架构信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("插入组织架构信息时出现错误"), e);
            }
            return resResult;
        }

        /// <summary>
        /// 修改组织架构信息.
        /// </summary>
        /// <param name="org">组织架构信息</param>
        /// <returns></returns>
        public ResResult UpdateOrganization(OrganizationModel org)
        {
            // Update requires ID and Name but, unlike insert, not Type. It does not check that the
            // ID or PID exists.
            if (org == null)
            {
                return new ResResult(1, "组织架构信息为空。");
            }
            if (string.IsNullOrEmpty(org.ID))
            {
                return new ResResult(1, "编号为空。");
            }
            if (string.IsNullOrEmpty(org.Name))
            {
                return new ResResult(1, "名称为空。");
            }

            ResResult resResult = new ResResult();
            try
            {
                resResult.ErrMsg = OrganizationDao.UpdateOrganization(org).ToString();
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "更新组织架构信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("更新组织架构信息时出现错误"), e);
            }
            return resResult;
        }

        /// <summary>
        /// 删除组织架构信息.
        /// </summary>
        /// <param name="id">组织编号</param>
        /// <returns></returns>
        public ResResult DeleteOrganization(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return new ResResult(1, "编号为空。");
            }

            ResResult resResult = new ResResult();
            try
            {
                // Deletion is refused while AreaDao reports areas under this organization or child
                // organizations exist, so a tree has to be removed from its leaves upward.
                if (AreaDao.ExistOrganization(id))
                {
                    return new ResResult(1, "请先删除组织下的分区。");
                }
                if (OrganizationDao.ExistChildOrganization(id))
                {
                    return new ResResult(1, "请先删除下级组织架构。");
                }
                // Runs only after both checks pass; the DAO result goes to ErrMsg as text.
                resResult.ErrMsg = OrganizationDao.DeleteOrganization(id).ToString();
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "删除组织架构信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("删除组织架构信息时出现错误:{0}", id), e);
            }
            return resResult;
        }
        #endregion

        #endregion

        /// <summary>
        /// Returns null when the model is valid, otherwise the first failing check as a ResResult
        /// with ErrCode 1. ServicePort must lie between 1 and 65535 inclusive, so 0 or 70000 fails.
        /// </summary>
        private ResResult ValidateArea(AreaParamsModel areaParamsModel)
        {
            if (areaParamsModel == null)
            {
                return new ResResult(1, "分区信息不能为空");
            }
            if (string.IsNullOrEmpty(areaParamsModel.AreaNo))
            {
                return new ResResult(1, "名称不能为空");
            }
            if (string.IsNullOrEmpty(areaParamsModel.ServiceUrl))
            {
                return new ResResult(1, "一卡通APP服务器地址不能为空");
            }
            if (areaParamsModel.ServicePort < 1 || areaParamsModel.ServicePort > 65535)
            {
                return new ResResult(1, "一卡通APP服务器端口为1~65535");
            }
            if (string.IsNullOrEmpty(areaParamsModel.AppSecret))
            {
                return new ResResult(1, "应用密码不能为空");
            }
            if (string.IsNullOrEmpty(areaParamsModel.Position))
            {
                return new ResResult(1, "经纬度不能为空");
            }
            if (areaParamsModel.UserID <= 0)
            {
                return new ResResult(1, "所属用户ID不能小于等于0");
            }

            // Backup areas stop after the common checks and need no payment configs, matching
            // InsertArea and UpdateArea, which skip those steps when IsBack is set.
            if (areaParamsModel.IsBack)
            {
                return null;
            }

            // Every non-backup area needs at least one payment config; null and empty are both
            // rejected.
            if (areaParamsModel.PaymentConfigs == null || areaParamsModel.PaymentConfigs.Count == 0)
            {
                return new ResResult(1, "支付配置不能为空");
            }

            foreach (PaymentConfigModel paymentConfig in areaParamsModel.PaymentConfigs)
            {

                // Only configs with PayAt Window and PaySystem AlipayPrecreate are checked field
                // by field; any other combination passes untouched. For example, PayAt Window with
                // a different PaySystem is skipped.
                if (paymentConfig.PayAt != PayAtType.Window
                    || paymentConfig.PaySystem != PayType.AlipayPrecreate)
                {
                    continue;
                }

                // A Version 0 config additionally needs PayAccount, PartnerID and PartnerKey.
                // Every version needs the three keys checked below.
                if (paymentConfig.Version == 0)
                {
                    if (string.IsNullOrEmpty(paymentConfig.PayAccount))
                    {
                        return new ResResult(1, "收款账号不能为空");
                    }
                    if (string.IsNullOrEmpty(paymentConfig.PartnerID))
                    {
                        return new ResResult(1, "合作伙伴身份不能为空");
                    }
                    if (string.IsNullOrEmpty(paymentConfig.PartnerKey))
                    {
                        return new ResResult(1, "安全校验码不能为空");
                    }
                }

                if (string.IsNullOrEmpty(paymentConfig.PrivateRsaKey))
                {
                    return new ResResult(1, "RSA加密私钥不能为空");
                }
                if (string.IsNullOrEmpty(paymentConfig.PublicRsaKey))
                {
                    return new ResResult(1, "RSA加密公钥不能为空");
                }
                if (string.IsNullOrEmpty(paymentConfig.PaySysPublicKey))
                {
                    return new ResResult(1, "支付系统公钥不能为空");
                }
            }
            return null;
        }

        private string GenerateAppKey()
        {
            // Guid.ToString() gives 36 characters with four hyphens; removing them leaves 32 hex
            // characters.
            return Guid.NewGuid().ToString().Replace("-", "");
        }

        public int ReduceRemainNumber(int areaId)
        {
            // A pass-through with no try/catch: the DAO's int result and any exception reach the
            // caller directly.
            return EInvoiceAccountDao.ReduceRemainNumber(areaId);
        }



        /// <summary>
        /// 获取指定分区的第三方平台配置.
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public ResResult GetThirdPlatform(int areaId)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Data2 receives the DAO result unchecked.
                resResult.Data2 = ThirdPlatformDao.GetThirdPlatform(areaId);
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取第三方平台配置失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("获取第三方平台配置时出现错误:场区ID={0}", areaId), e);
            }
            return resResult;
        }

        /// <summary>
        /// 更新指定分区的第三方平台配置.
        /// </summary>
        /// <param name="thirdPlatform"></param>
        /// <returns></returns>
        public ResResult UpdateThirdPlatform(ThirdPlatformModel thirdPlatform)
        {
            if (thirdPlatform == null)
            {
                return new ResResult(1, "参数为空");
            }

            ResResult resResult = new ResResult();
            try
            {
                // The database is written first. If that throws, the area model from
                // WSProxyFactory is not changed.
                ThirdPlatformDao.UpdateThirdPlatform(thirdPlatform);

                //通知分区服务端应用程序
                AreaParamsModel paramsModel = WSProxyFactory.GetAreaParams(thirdPlatform.AreaID);
                // An area that WSProxyFactory does not return is skipped silently; the database
                // update still stands and ErrCode stays 0.
                if (paramsModel != null)
                {
                    paramsModel.ThirdPlatform = thirdPlatform;
                }
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "更新第三方平台配置失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("更新第三方平台配置时出现错误:场区ID={0}", thirdPlatform.AreaID), e);
            }
            return resResult;
        }

        #region 广告

        /// <summary>
        /// 获取指定分区的广告商.
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="vendor"></param>
        /// <returns></returns>
        public ResResult GetAdVendor(int areaId, int vendor)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Looks up a single vendor by area and vendor code; Data2 receives the result
                // unchecked.
                resResult.Data2 = AdVendorDao.GetAdVendor(areaId, vendor);
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取广告商信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("获取指定分区指定类型的广告商信息时出现错误:场区ID={0},广告商代码={1}", areaId, vendor), e);
            }
            return resResult;
        }

        /// <summary>
        /// 获取指定分区的广告商列表.
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public ResResult GetAdVendorList(int areaId)
        {
            ResResult resResult = new ResResult();
            try
            {
                // List stays null when the area has no vendors, the same convention as the other
                // list methods.
                List<AdVendorModel> vendorList = AdVendorDao.GetAdVendorList(areaId);
                if (vendorList != null && vendorList.Count > 0)
                {
                    resResult.List = new List<ResultData>(vendorList);
                }
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取广告商列表失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("获取指定分区的广告商列表时出现错误:场区ID={0}", areaId), e);
            }
            return resResult;
        }

        /// <summary>
        /// 初始化广告商车场ID.
        /// </summary>
        /// <param name="adVendor"></param>
        private void InitAdVendorPark(AdVendorModel adVendor)
        {
            // Does nothing when ParkID is already set. Callers that need a fresh park ID clear it
            // first, as ResetAdVendorPark and RegisterAllAdPark do.
            if (string.IsNullOrEmpty(adVendor.ParkID))
            {
                // The vendor's AdService registers the park. On success, ErrMsg carries the new
                // park ID rather than an error text.
                AdService service = AdUtil.GetAdService(adVendor.Vendor);
                ResResult resResult = service.InitParkInfo(adVendor);
                if (resResult.ErrCode == 0)
                {
                    adVendor.ParkID = resResult.ErrMsg;
                    if (string.IsNullOrEmpty(adVendor.ParkID))
                    {
                        // An empty ID from the vendor falls back to the AreaID as text; for
                        // example, AreaID 42 gives ParkID "42".
                        adVendor.ParkID = adVendor.AreaID.ToString();
                    }
                }
                else
                {
                    // A vendor failure becomes a CAException carrying the vendor's code and
                    // message, which stops the caller before its database write.
                    throw new CAException(resResult.ErrCode, resResult.ErrMsg);
                }
            }
        }

        /// <summary>
        /// 添加广告商信息.
        /// </summary>
        /// <param name="adVendor"></param>
        /// <returns></returns>
        public ResResult AddAdVendor(AdVendorModel adVendor)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Park registration comes first, so a vendor failure leaves no row and sends no
                // WSProxyFactory notification.
                InitAdVendorPark(adVendor);
                AdVendorDao.AddAdVendor(adVendor);
                //通知分区服务端应用程序
                WSProxyFactory.AddAdVendor(adVendor);
            }
            catch (CAException e)
            {
                // CAException is caught first and logged with its message only, without the
                // exception object. Any other exception is logged together with the exception.
                resResult.ErrCode = 1;
                resResult.ErrMsg = "添加广告商信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("添加广告商信息时出现错误:场区ID={0},场区名={1},广告商代码={2}, {3}",
                    adVendor.AreaID, adVendor.ParkName, adVendor.Vendor, e.Message));
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "添加广告商信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("添加广告商信息时出现错误:场区ID={0},场区名={1},广告商代码={2}",
                    adVendor.AreaID, adVendor.ParkName, adVendor.Vendor), e);
            }
            return resResult;
        }

        /// <summary>
        /// 更新广告商信息.
        /// </summary>
        /// <param name="adVendor"></param>
        /// <returns></returns>
        public ResResult UpdateAdVendor(AdVendorModel adVendor)
        {
            ResResult resResult = new ResResult();
            try
            {
                // InitAdVendorPark registers only when ParkID is empty, so an update that already
                // carries a ParkID keeps it.
                InitAdVendorPark(adVendor);
                AdVendorDao.UpdateAdVendor(adVendor);
                //通知分区服务端应用程序
                WSProxyFactory.UpdateAdVendor(adVendor);
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "更新广告商信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("更新广告商信息时出现错误:场区ID={0},场区名={1},广告商代码={2}",
                    adVendor.AreaID, adVendor.ParkName, adVendor.Vendor), e);
            }
            return resResult;
        }

        /// <summary>
        /// 删除广告商信息.
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="vendor"></param>
        /// <returns></returns>
        public ResResult DeleteAdVendor(int areaId, int vendor)
        {
            ResResult resResult = new ResResult();
            try
            {
                // The vendor is read first so that the full model can be handed to WSProxyFactory
                // after the delete. A vendor that does not exist is a no-op with ErrCode 0.
                AdVendorModel adVendor = AdVendorDao.GetAdVendor(areaId, vendor);
                if (adVendor != null)
                {
                    AdVendorDao.DeleteAdVendor(areaId, vendor);
                    //通知分区服务端应用程序
                    WSProxyFactory.DeleteAdVendor(adVendor);
                }
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "删除广告商信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("删除指定分区的广告商信息时出现错误:场区ID={0}", areaId), e);
            }
            return resResult;
        }

        /// <summary>
        /// 重置指定分区指定广告供应商的车场ID
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="vendor"></param>
        /// <returns></returns>
        public ResResult ResetAdVendorPark(int areaId, int vendor)
        {
            ResResult resResult = new ResResult();
            try
            {
                AdVendorModel adVendor = AdVendorDao.GetAdVendor(areaId, vendor);
                if (adVendor == null)
                {
                    // Both the vendor row and the area model must still exist; if either is
                    // missing, an error is returned before the vendor is contacted.
                    return new ResResult(1, "广告商已不存在");
                }
                AreaParamsModel areaParamsModel = WSProxyFactory.GetAreaParams(areaId);
                if (areaParamsModel == null)
                {
                    return new ResResult(1, "分区已不存在");
                }
                // Clearing ParkID forces InitAdVendorPark to register again with the vendor, using
                // the area's current AreaNo as ParkName.
                adVendor.ParkID = null;
                adVendor.ParkName = areaParamsModel.AreaNo;
                InitAdVendorPark(adVendor);
                adVendor.UpdateDate = DateTime.Now;
                AdVendorDao.UpdateAdVendor(adVendor);
                //通知分区服务端应用程序
                WSProxyFactory.UpdateAdVendor(adVendor);
                resResult.Data2 = adVendor;
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "重置广告商的车场ID失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("重置广告商的车场ID时出现错误:场区ID={0},广告商代码={1}", areaId, vendor), e);
            }
            return resResult;
        }

        /// <summary>
        /// 注册指定分区的所有广告车场.
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public ResResult RegisterAllAdPark(int areaId)
        {
            ResResult resResult = new ResResult();
            try
            {
                List<AdVendorModel> vendorList = AdVendorDao.GetAdVendorList(areaId);
                // An area with no vendors is rejected before anything is sent to a vendor.
                if (vendorList == null || vendorList.Count == 0)
                {
                    return new ResResult(1, "请先添加广告商信息");
                }
                AreaParamsModel areaParamsModel = WSProxyFactory.GetAreaParams(areaId);
                if (areaParamsModel == null)
                {
                    return new ResResult(1, "分区已不存在");
                }

                // No transaction is used: each vendor is re-registered and saved in turn. If one
                // throws, the vendors before it keep their new ParkID in the database, and the
                // AdVendorList below is not replaced.
                foreach (AdVendorModel adVendor in vendorList)
                {
                    adVendor.ParkID = null;
                    adVendor.ParkName = areaParamsModel.AreaNo;
                    InitAdVendorPark(adVendor);
                    adVendor.UpdateDate = DateTime.Now;
                    AdVendorDao.UpdateAdVendor(adVendor);
                }

                // The updated list is set on the area model only after every vendor succeeded.
                areaParamsModel.AdVendorList = vendorList;
                resResult.List = new List<ResultData>(vendorList);
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "注册指定分区的所有广告车场失败";
                Logger.GetRoot().Error(string.Format("注册指定分区的所有广告车场时出现错误:场区ID={0}", areaId), e);
            }
            return resResult;
        }

        /// <summary>
        /// 从广告商平台获取广告素材的图片大小.
        /// </summary>
        /// <param name="adConfig"></param>
        /// <returns></returns>
        public ResResult GetAdOriginalSize(AdConfigModel adConfig)
        {
            if (adConfig == null)
            {
                return new ResResult(1, "参数为空");
            }

            ResResult resResult = new ResResult();
            // List starts as an empty list on this result, but the early returns below build new
            // ResResult objects without it.
            resResult.List = new List<ResultData>();
            try
            {
                AreaParamsModel areaParamsModel = WSProxyFactory.GetAreaParams(adConfig.AreaID);
                if (areaParamsModel == null)
                {
                    return new ResResult((int)ResCode.AreaNotExist, "分区已不存在");
                }
                // The vendor is looked up in the area's AdVendorList by the config's Vendor code.
                // A null AdVendorList throws and is reported by the catch.
                AdVendorModel adVendor = areaParamsModel.AdVendorList.FirstOrDefault(a => a.Vendor == adConfig.Vendor);
                if (adVendor == null)
                {
                    return new ResResult((int)ResCode.AdVendorNotExist, "广告商已不存在");
                }
                // RefreshAdSize writes OriginalAdHeight and OriginalAdWidth onto the caller's
                // adConfig when an image size can be read; otherwise the config comes back with
                // its sizes unchanged.
                RefreshAdSize(adConfig, adVendor);
                resResult.Data2 = adConfig;
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "从广告商平台获取广告素材图片的大小失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("从广告商平台获取广告素材图片的大小时出现错误:场区ID={0},页面={1}",
                    adConfig.AreaID, adConfig.Page), e);
            }
            return resResult;
        }

        /// <summary>
        /// 获取预览的广告素材.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public ResResult GetAdInfoList(AdConfigModel condition)
        {
            // Delegates to the AdService from ObjectFactory, with no try/catch of its own.
            AdService service = ObjectFactory.GetService<AdService>();
            return service.GetAdInfoList(condition);
        }

        /// <summary>
        /// 获取指定广告配置.
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public ResResult GetAdConfig(long autoId)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Data2 receives the DAO result unchecked.
                resResult.Data2 = AdConfigDao.GetAdConfig(autoId);
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取广告配置信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("获取广告配置信息时出现错误:自动编号={0}", autoId), e);
            }
            return resResult;
        }

        /// <summary>
        /// 获取指定分区的广告配置列表（未分页）.
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public ResResult GetAdConfigList(int areaId)
        {
            ResResult resResult = new ResResult();
            try
            {
                // List stays null when the area has no configs.
                List<AdConfigModel> adConfigList = AdConfigDao.GetAdConfigList(areaId);
                if (adConfigList != null && adConfigList.Count > 0)
                {
                    resResult.List = new List<ResultData>(adConfigList);
                }
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取广告配置列表失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("获取广告配置列表时出现错误:场区ID={0}", areaId), e);
            }
            return resResult;
        }

        /// <summary>
        /// 添加广告配置信息.
        /// </summary>
        /// <param name="adConfig"></param>
        /// <returns></returns>
        public ResResult AddAdConfig(AdConfigModel adConfig)
        {
            ResResult resResult = new ResResult();
            try
            {
                // This method allows one config per AreaID, Page and Position. A duplicate returns
                // ResCode.AdConfigExist without writing anything.
                if (AdConfigDao.Exists(adConfig.AreaID, adConfig.Page, adConfig.Position))
                {
                    return new ResResult((int)ResCode.AdConfigExist, "页面位置的广告已添加");
                }
                // The insert runs before the WSProxyFactory notification, and the object passed in
                // is returned in Data2.
                AdConfigDao.AddAdConfig(adConfig);
                //通知分区服务端应用程序
                WSProxyFactory.AddAdConfig(adConfig);

                resResult.Data2 = adConfig;
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "添加广告配置信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("添加广告配置信息时出现错误:场区ID={0}",
                    adConfig.AreaID), e);
            }
            return resResult;
        }

        /// <summary>
        /// 更新广告配置信息.
        /// </summary>
        /// <param name="adConfig"></param>
        /// <returns></returns>
        public ResResult UpdateAdConfig(AdConfigModel adConfig)
        {
            ResResult resResult = new ResResult();
            try
            {
                // No existence check is made: the DAO update and the WSProxyFactory notification
                // run for whatever AreaID and keys the model holds.
                AdConfigDao.UpdateAdConfig(adConfig);
                //通知分区服务端应用程序
                WSProxyFactory.UpdateAdConfig(adConfig);
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "更新广告配置信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("更新广告配置信息时出现错误:场区ID={0}", adConfig.AreaID), e);
            }
            return resResult;
        }

        /// <summary>
        /// 删除广告配置信息.
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public ResResult DeleteAdConfig(long autoId)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Read before delete so the removed config can be passed to WSProxyFactory and
                // returned in Data2. An unknown autoId is a no-op with ErrCode 0 and null Data2.
                AdConfigModel adConfig = AdConfigDao.GetAdConfig(autoId);
                if (adConfig != null)
                {
                    AdConfigDao.DeleteAdConfig(autoId);
                    //通知分区服务端应用程序
                    WSProxyFactory.DeleteAdConfig(adConfig);
                    resResult.Data2 = adConfig;
                }
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "删除广告配置信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("删除广告配置信息时出现错误:自动编号={0}", autoId), e);
            }
            return resResult;
        }

        /// <summary>
        /// 删除所有的广告配置信息.
        /// </summary>
        /// <param name="operId">操作员用户</param>
        /// <returns></returns>
        public ResResult DeleteAllAdConfigs(int operId)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Clears ad configs for every area. The operation log is written last, and since
                // AddOperLog swallows its own errors, logging cannot turn success into failure.
                AdConfigDao.DeleteAllAdConfigs();
                //通知分区服务端应用程序
                WSProxyFactory.DeleteAllAdConfigs();
                AddOperLog(operId, true, (int)OperType.LocalDelete, "删除所有的广告配置信息");
            }
            catch (Exception e)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "删除所有的广告配置信息失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("删除所有的广告配置信息时出现错误:操作员用户={0}", operId), e);
            }
            return resResult;
        }

        /// <summary>
        /// 应用指定分区的广告配置到所有分区.
        /// </summary>
        /// <returns></returns>
        public ResResult ApplyAdConfigsToAllArea(int areaId, int operId)
        {
            ResResult resResult = new ResResult();
            try
            {
                // The source area's vendors and configs are taken from the WSProxyFactory area
                // model, not re-read from the database.
                AreaParamsModel areaParamsModel = WSProxyFactory.GetAreaParams(areaId);
                if (areaParamsModel == null)
                {
                    return new ResResult((int)ResCode.AreaNotExist, string.Format("分区不存在[ID={0}]", areaId));
                }
                // A source with no configs is refused before any transaction starts.
                if (areaParamsModel.AdConfigList == null || areaParamsModel.AdConfigList.Count == 0)
                {
                    return new ResResult((int)ResCode.AreaNotExist, string.Format("分区[{0}]广告配置不存在", areaParamsModel.AreaNo));
                }
                Logger.GetRoot().Info(string.Format("正在把广告配置应用到所有分区:源分区={0}......", areaParamsModel.AreaNo));

                // Only the vendor and config DAOs take part in this transaction.
                AdVendorDao.BeginTransaction();
                AdConfigDao.BeginTransaction();

                // Every vendor and config row except the source area's is deleted first, so target
                // areas are rebuilt from the source's set rather than merged with what they had.
                AdVendorDao.DeleteAllAdVendorsBut(areaId);
                AdConfigDao.DeleteAllAdConfigsBut(areaId);
                // Changes to the in-memory area models are queued as actions and run only after
                // both commits, so a rollback leaves them as they were.
                List<Action> cacheUpdates = new List<Action>();
                List<AreaParamsModel> list = WSProxyFactory.GetAllAreaParams();
                foreach (AreaParamsModel areaParams in list)
                {
                    // The source area itself is skipped; every other area from
                    // WSProxyFactory.GetAllAreaParams receives copies.
                    if (areaParamsModel.AreaID == areaParams.AreaID) continue;

                    List<AdConfigModel> newConfigList = new List<AdConfigModel>();
                    List<AdVendorModel> newVendorList = new List<AdVendorModel>();
                    foreach (AdVendorModel oldVendor in areaParamsModel.AdVendorList)
                    {
                        // A source vendor without a ParkID is registered and saved before it is
                        // cloned. Because success always leaves ParkID non-empty, this happens at
                        // most once per source vendor, for the first target area.
                        if (string.IsNullOrEmpty(oldVendor.ParkID))
                        {
                            oldVendor.ParkName = areaParamsModel.AreaNo;
                            oldVendor.UpdateDate = DateTime.Now;
                            oldVendor.UpdateOperID = operId;
                            InitAdVendorPark(oldVendor);
                            AdVendorDao.UpdateAdVendor(oldVendor);
                        }
                        // The clone is given the target's AreaID, its AreaNo as ParkName, and
                        // fresh create and update stamps for operId before it is inserted.
                        AdVendorModel vendor = oldVendor.Clone();
                        vendor.AreaID = areaParams.AreaID;
                        vendor.ParkName = areaParams.AreaNo;
                        vendor.CreateDate = DateTime.Now;
                        vendor.CreateOperID = operId;
                        vendor.UpdateDate = DateTime.Now;
                        vendor.UpdateOperID = operId;
                        InitAdVendorPark(oldVendor);
                        AdVendorDao.AddAdVendor(vendor);
                        newVendorList.Add(vendor);
                    }
                    foreach (AdConfigModel oldConfig in areaParamsModel.AdConfigList)
                    {
                        // Each source config is cloned, pointed at the target area and restamped
                        // with operId and the current time before insert.
                        AdConfigModel config = oldConfig.Clone();
                        config.AreaID = areaParams.AreaID;
                        config.CreateDate = DateTime.Now;
                        config.CreateOperID = operId;
                        config.UpdateDate = DateTime.Now;
                        config.UpdateOperID = operId;
                        AdConfigDao.AddAdConfig(config);
                        newConfigList.Add(config);
                    }
                    // The closure captures this area's model and its two new lists, so each queued
                    // action later replaces exactly that area's AdConfigList and AdVendorList.
                    AreaParamsModel target = areaParams;
                    cacheUpdates.Add(() =>
                    {
                        target.AdConfigList = newConfigList;
                        target.AdVendorList = newVendorList;
                    });
                    Thread.Sleep(50);
                }
                // The operation log is written before the commit.
                AddOperLog(operId, true, (int)OperType.LocalEdit, "广告配置应用到所有分区");

                AdVendorDao.CommitTransaction();
                AdConfigDao.CommitTransaction();
                foreach (Action update in cacheUpdates)
                {
                    update();
                }

            }
            catch (Exception e)
            {
                // Any exception, including a vendor registration failure from InitAdVendorPark,
                // rolls back both DAOs and skips the queued model updates.
                AdVendorDao.RollbackTransaction();
                AdConfigDao.RollbackTransaction();
                resResult.ErrCode = 1;
                resResult.ErrMsg = "广告配置应用到所有分区失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("广告配置应用到所有分区时出现错误:操作员用户={0}", operId), e);
            }
            return resResult;
        }

        /// <summary>
        /// 重置默认广告.
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        public ResResult ResetDefaultAdConfigs(int operId)
        {
            ResResult resResult = new ResResult();
            try
            {
                // Works on the area model for AreaID 0, the same AreaID that NewDefaultAdConfig
                // puts on every config it builds.
                AreaParamsModel adParams = WSProxyFactory.GetAreaParams(0);
                if (adParams == null)
                {
                    return new ResResult((int)ResCode.AreaNotExist, string.Format("分区不存在[ID={0}]", 0));
                }
                // The area needs vendors so that the popup entry below can look up its vendor for
                // sizing.
                if (adParams.AdVendorList == null || adParams.AdVendorList.Count == 0)
                {
                    return new ResResult((int)ResCode.AreaNotExist, string.Format("分区[{0}]广告商信息不存在", adParams.AreaNo));
                }
                Logger.GetRoot().Info(string.Format("正在重置默认广告:分区={0}......", adParams.AreaNo));

                AdConfigDao.BeginTransaction();
                // All configs of that area are deleted inside the transaction before the five
                // defaults are inserted.
                AdConfigDao.DeleteAllAdConfigs(adParams.AreaID);
                // The cached list is replaced only after the commit, so a rollback leaves the cache
                // as the database is.
                List<AdConfigModel> adConfigList = new List<AdConfigModel>();

                // First default: a popup on MainPage with ShowTime 5 from
                // AdVendorType.WanChengJiaMeng. If the area does not list that vendor,
                // FirstOrDefault gives null, RefreshAdSize returns at once, and the popup keeps
                // the size NewDefaultAdConfig set.
                AdConfigModel adConfig = NewDefaultAdConfig((int)AdPageType.MainPage, (int)AdPageType.MainPage, (int)AdShowType.Popup, 5, (int)AdVendorType.WanChengJiaMeng, operId);
                AdVendorModel defaultVendor = adParams.AdVendorList.FirstOrDefault(a => a.Vendor == (int)AdVendorType.WanChengJiaMeng);
                RefreshAdSize(adConfig, defaultVendor);
                AdConfigDao.AddAdConfig(adConfig);
                adConfigList.Add(adConfig);
                // The remaining four defaults are image ads on MainPage for positions SwitchArea,
                // MyAccount, InviteFriend and SearchCar, with ShowTime 0; none of them is resized.
                adConfig = NewDefaultAdConfig((int)AdPageType.MainPage, (int)AdPageType.SwitchArea, (int)AdShowType.Image, 0, (int)AdVendorType.TordeNia, operId);
                AdConfigDao.AddAdConfig(adConfig);
                adConfigList.Add(adConfig);
                adConfig = NewDefaultAdConfig((int)AdPageType.MainPage, (int)AdPageType.MyAccount, (int)AdShowType.Image, 0, (int)AdVendorType.Other, operId);
                AdConfigDao.AddAdConfig(adConfig);
                adConfigList.Add(adConfig);
                adConfig = NewDefaultAdConfig((int)AdPageType.MainPage, (int)AdPageType.InviteFriend, (int)AdShowType.Image, 0, (int)AdVendorType.TordeNia, operId);
                AdConfigDao.AddAdConfig(adConfig);
                adConfigList.Add(adConfig);
                adConfig = NewDefaultAdConfig((int)AdPageType.MainPage, (int)AdPageType.SearchCar, (int)AdShowType.Image, 0, (int)AdVendorType.TordeNia, operId);
                AdConfigDao.AddAdConfig(adConfig);
                adConfigList.Add(adConfig);

                // Logged inside the transaction but before the commit; AddOperLog swallows its own
                // errors.
                AddOperLog(operId, true, (int)OperType.LocalEdit, "重置默认广告");

                AdConfigDao.CommitTransaction();
                adParams.AdConfigList = adConfigList;
                // List returns the five new configs in insertion order.
                resResult.List = new List<ResultData>(adParams.AdConfigList);
            }
            catch (Exception e)
            {
                AdConfigDao.RollbackTransaction();
                resResult.ErrCode = 1;
                resResult.ErrMsg = "重置默认广告失败: " + e.Message;
                Logger.GetRoot().Error(string.Format("重置默认广告时出现错误:操作员用户={0}", operId), e);
            }
            return resResult;
        }

        private void RefreshAdSize(AdConfigModel adConfig, AdVendorModel adVendor)
        {
            // Does nothing unless both arguments are non-null. A vendor error result only skips
            // the resize, but exceptions from the vendor call or the image fetch propagate to the
            // caller.
            if (adConfig == null || adVendor == null) return;

            // Fixed ClientIP and UserAgent values are written onto the config itself before it
            // goes to the vendor's GetAdInfo, so they remain on the caller's object afterwards.
            adConfig.ClientIP = "113.113.113.113";
            adConfig.UserAgent = "tordenia";
            AdService service = AdUtil.GetAdService(adVendor.Vendor);
            ResResult resResult = service.GetAdInfo(adVendor, adConfig);
            // Only a successful result whose Data2 is an AdModel with a non-empty MUrl leads to an
            // image fetch; anything else leaves the sizes unchanged.
            if (resResult.ErrCode == 0 && resResult.Data2 != null)
            {
                AdModel ad = resResult.Data2 as AdModel;
                if (ad != null && !string.IsNullOrEmpty(ad.MUrl))
                {
                    Size size = HttpHelper.GetImgSize(ad.MUrl);
                    // Size.Empty (0 by 0) from GetImgSize means no size, so the stored dimensions
                    // are kept. A 640 by 960 image sets height 960 and width 640.
                    if (size != Size.Empty)
                    {
                        adConfig.OriginalAdHeight = size.Height;
                        adConfig.OriginalAdWidth = size.Width;
                    }
                }
            }
        }

        /// <summary>
        /// Builds an unsaved config for AreaID 0 with all four PlayIn flags set, and create and
        /// update stamps set to the current time and operId.
        /// </summary>
        private AdConfigModel NewDefaultAdConfig(int page, int position, int showType, int showTime, int vendor, int operId)
        {
            AdConfigModel adConfig = new AdConfigModel();
            adConfig.AreaID = 0;
            adConfig.Page = page;
            adConfig.Position = position;
            adConfig.ShowType = showType;
            adConfig.ShowTime = showTime;
            adConfig.Vendor = vendor;
            adConfig.PlayInMp = true;
            adConfig.PlayInMini = true;
            adConfig.PlayInApp = true;
            adConfig.PlayInFuwu = true;
            adConfig.CreateDate = DateTime.Now;
            adConfig.CreateOperID = operId;
            adConfig.UpdateDate = DateTime.Now;
            adConfig.UpdateOperID = operId;

            // VendorPositionID is set only for the WanChengJiaMeng vendor: position InviteFriend
            // takes LpAdPositionID first, otherwise a popup takes PopupAdPositionID, otherwise
            // EmbedAdPositionID. The popup default at position MainPage therefore gets
            // PopupAdPositionID, and other vendors keep the model's default.
            switch (vendor)
            {
                case (int)AdVendorType.WanChengJiaMeng:
                    if (position == (int)AdPageType.InviteFriend)
                    {
                        adConfig.VendorPositionID = WanchengAdUtil.LpAdPositionID;
                    }
                    else if(showType == (int)AdShowType.Popup)
                    {
                        adConfig.VendorPositionID = WanchengAdUtil.PopupAdPositionID;
                    }
                    else
                    {
                        adConfig.VendorPositionID = WanchengAdUtil.EmbedAdPositionID;
                    }
                    break;
            }
            // Popup configs start with AdUtil's OriginalAdHeight and OriginalAdWidth and a
            // MinPopMargin of 80. RefreshAdSize may later overwrite the height and width with the
            // real image size.
            if (showType == (int)AdShowType.Popup)
            {
                adConfig.OriginalAdHeight = AdUtil.OriginalAdHeight;
                adConfig.OriginalAdWidth = AdUtil.OriginalAdWidth;
                adConfig.MinPopMargin = 80;
            }

            return adConfig;
        }

        /// <summary>
        /// Writes an operation log through LogService with a fixed LogID1 and operType as LogID2;
        /// result true maps to OperResult 1 and false to 0.
        /// </summary>
        private void AddOperLog(int operId, bool result, int operType, string desc)
        {
            OperLogModel operLog = new OperLogModel();
            operLog.LogID1 = "10000001";
            operLog.LogID2 = operType;
            operLog.OperID = operId;
            operLog.Description = desc;
            if (!result)
            {
                operLog.OperResult = 0;
            }
            else
            {
                operLog.OperResult = 1;
            }

            // Any failure to get the service or store the log is swallowed, so logging never
            // changes the outcome of the calling method.
            try
            {
                LogService logService = ObjectFactory.GetService<LogService>();
                logService.AddOperLog(operLog);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
