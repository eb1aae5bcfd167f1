/*
 * Forwards a parking system's vehicle operations to the central service of each parking area and
 * keeps local records of what happened. The operations cover vehicle entry and exit, self-service
 * car finding, locking and unlocking a car, no-password payment updates, parking location lookups
 * and daily brief reports. Most methods first call WSProxyFactory.GetAreaParams to load the cached
 * area parameters, then derive the service address from them. They pass AppSecret, Protocol and
 * AreaID to a CaCenterUtil call and turn the reply into a ResResult, where a nonzero ErrCode means
 * failure. Local side effects go through data-access objects that are created lazily and cached on
 * the instance, so every method of one CarBusiness shares them, including any transaction begun on
 * them. The lock methods begin transactions on several of these objects before doing any work.
 * They commit all of them when the final ErrCode is 0 and roll all of them back otherwise.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Park.Area;
using tordenia.os.Util.CaCenter;
using tordenia.os.Common;
using tordenia.os.CATone.Msg;
using tordenia.os.CATone.User;
using tordenia.os.Park.Order;
using tordenia.os.CATone.DynamicCode;
using tordenia.os.CATone.LicensePlate;
using tordenia.os.CATone.Car;
using tordenia.os.CATone.Order;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 车辆业务
    /// </summary>
    public class CarBusiness : CarService
    {
        /// <summary>
        /// Each DAO and service below is created through ObjectFactory the first time its property
        /// is read, then kept in the backing field for the life of this instance. The transaction
        /// methods rely on this: BeginTransaction, the updates and CommitTransaction or
        /// RollbackTransaction all reach the same cached object, so a transaction begun in one
        /// method stays attached to that instance until it is closed.
        /// </summary>
        private ParkLocationDao _parkLocationDao;
        private ParkLocationDao ParkLocationDao
        {
            get
            {
                if (_parkLocationDao == null)
                {
                    _parkLocationDao = ObjectFactory.GetDao<ParkLocationDao>();
                }
                return _parkLocationDao;
            }
        }

        private CarInOutDao _carInOutDao;
        private CarInOutDao CarInOutDao
        {
            get
            {
                if (_carInOutDao == null)
                {
                    _carInOutDao = ObjectFactory.GetDao<CarInOutDao>();
                }
                return _carInOutDao;
            }
        }

        /// <summary>
        /// The backing field is named _bookingMapDao but holds a BookingOrderDao, and that is the
        /// type the property exposes.
        /// </summary>
        private tordenia.os.CATone.Booking.BookingOrderDao _bookingMapDao;
        private tordenia.os.CATone.Booking.BookingOrderDao BookingOrderDao
        {
            get
            {
                if (_bookingMapDao == null)
                {
                    _bookingMapDao = ObjectFactory.GetDao<tordenia.os.CATone.Booking.BookingOrderDao>();
                }
                return _bookingMapDao;
            }
        }

        private LockCarDao _lockCarDao;
        private LockCarDao LockCarDao
        {
            get
            {
                if (_lockCarDao == null)
                {
                    _lockCarDao = ObjectFactory.GetDao<LockCarDao>();
                }
                return _lockCarDao;
            }
        }

        private tordenia.os.CATone.LicensePlate.NoPswPayOpenDao _noPswPayOpenDao;
        private tordenia.os.CATone.LicensePlate.NoPswPayOpenDao NoPswPayOpenDao
        {
            get
            {
                if (_noPswPayOpenDao == null)
                {
                    _noPswPayOpenDao = ObjectFactory.GetDao<tordenia.os.CATone.LicensePlate.NoPswPayOpenDao>();
                }
                return _noPswPayOpenDao;
            }
        }

        private tordenia.os.CATone.LicensePlate.LicensePlateDao _licensePlateDao;
        private tordenia.os.CATone.LicensePlate.LicensePlateDao LicensePlateDao
        {
            get
            {
                if (_licensePlateDao == null)
                {
                    _licensePlateDao = ObjectFactory.GetDao<tordenia.os.CATone.LicensePlate.LicensePlateDao>();
                }
                return _licensePlateDao;
            }
        }

        /// <summary>
        /// Used by the message written after a successful entry and by the lock, confirm-lock,
        /// cancel-lock and unlock flows, which read the message and update its source status inside
        /// a transaction.
        /// </summary>
        private tordenia.os.CATone.Msg.MsgDao _msgDao;
        private tordenia.os.CATone.Msg.MsgDao MsgDao
        {
            get
            {
                if (_msgDao == null)
                {
                    _msgDao = ObjectFactory.GetDao<tordenia.os.CATone.Msg.MsgDao>();
                }
                return _msgDao;
            }
        }

        private tordenia.os.CATone.User.UserDao _userDao;
        private tordenia.os.CATone.User.UserDao UserDao
        {
            get
            {
                if (_userDao == null)
                {
                    _userDao = ObjectFactory.GetDao<tordenia.os.CATone.User.UserDao>();
                }
                return _userDao;
            }
        }

        private tordenia.os.CATone.User.UserService _userService;
        /// <summary>
        /// UserService is obtained with GetService rather than GetDao. The entry and exit flows use
        /// it only to merge two user accounts.
        /// </summary>
        private tordenia.os.CATone.User.UserService UserService
        {
            get
            {
                if (_userService == null)
                {
                    _userService = ObjectFactory.GetService<tordenia.os.CATone.User.UserService>();
                }
                return _userService;
            }
        }

        /// <summary>
        /// DynamicCodeDao looks up and deletes the one-time QR codes passed as rnd to the entry and
        /// exit notices.
        /// </summary>
        private tordenia.os.CATone.DynamicCode.DynamicCodeDao _dynamicCodeMapDao;
        private tordenia.os.CATone.DynamicCode.DynamicCodeDao DynamicCodeDao
        {
            get
            {
                if (_dynamicCodeMapDao == null)
                {
                    _dynamicCodeMapDao = ObjectFactory.GetDao<tordenia.os.CATone.DynamicCode.DynamicCodeDao>();
                }
                return _dynamicCodeMapDao;
            }
        }

        private OrderDao _orderDao;
        private OrderDao OrderDao
        {
            get
            {
                if (_orderDao == null)
                {
                    _orderDao = ObjectFactory.GetDao<OrderDao>();
                }
                return _orderDao;
            }
        }

        /// <summary>
        /// SysInfoSetDao holds the persistent counter under the keys "cat"/"MaxEmptyLP", which
        /// CustomizeLicensePlate reads and advances.
        /// </summary>
        private tordenia.os.Pub.SysInfoSet.SysInfoSetDao _sysInfoSetDao;
        private tordenia.os.Pub.SysInfoSet.SysInfoSetDao SysInfoSetDao
        {
            get
            {
                if (_sysInfoSetDao == null)
                {
                    _sysInfoSetDao = ObjectFactory.GetDao<tordenia.os.Pub.SysInfoSet.SysInfoSetDao>();
                }
                return _sysInfoSetDao;
            }
        }
        private ParkInEventDao _parkInEventDao;
        private ParkInEventDao ParkInEventDao
        {
            get
            {
                if (_parkInEventDao == null)
                {
                    _parkInEventDao = ObjectFactory.GetDao<ParkInEventDao>();
                }
                return _parkInEventDao;
            }
        }

        private ParkOutEventDao _parkOutEventDao;
        private ParkOutEventDao ParkOutEventDao
        {
            get
            {
                if (_parkOutEventDao == null)
                {
                    _parkOutEventDao = ObjectFactory.GetDao<ParkOutEventDao>();
                }
                return _parkOutEventDao;
            }
        }

        /// <summary>
        /// 自助查找车位信息
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="deviceId"></param>
        /// <param name="userId"></param>
        /// <param name="scanTool"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public ResResult SelfFindCar(int areaId, int deviceId, int userId, int scanTool, string licensePlate)
        {
            // Callers treat ErrCode 0 as success, so a result that reaches the end of the method
            // without being touched counts as a success.
            ResResult result = new ResResult();
            // The emptiness of the plate is recorded before the plate can be replaced below, so
            // the replacement check sees what the caller actually sent.
            bool emptyLPNo = string.IsNullOrEmpty(licensePlate);
            bool hasRecord = false;
            try
            {
                // The area is not checked for null here. If the lookup returns nothing, the first
                // member access throws, and the catch below reports that with ErrCode 1.
                AreaParamsModel cacheArea = WSProxyFactory.GetAreaParams(areaId);

                string ws_address = WSProxyFactory.GetCenterServiceUrl(cacheArea);
                CarInOutModel cioModel = null;
                //如果场区允许空车牌入场，则无须查找入场记录（此时应用端没办法知道车牌）
                if (!cacheArea.AllowInParkByEmptyLP)
                {
                    cioModel = CarInOutDao.GetCurrCarInOut(areaId, userId, licensePlate);
                    hasRecord = cioModel != null;
                }
                // The plate from the current in-park record wins when the caller sent none or a
                // different one. For example, a caller plate "A1" with a record plate "B2" sends
                // "B2" to the center. A matching plate is left as it is.
                if (cioModel != null && (emptyLPNo || !licensePlate.Equals(cioModel.LicensePlate)))
                {
                    licensePlate = cioModel.LicensePlate;
                }
                // The center is notified whether or not a local record was found; hasRecord tells
                // it which of the two cases applies.
                ResJsonPacket resJson = CaCenterUtil.NoticeSelfFindCarResult(ws_address, cacheArea.AppSecret, deviceId, userId.ToString(), scanTool, licensePlate, hasRecord, cacheArea.Protocol, cacheArea.AreaID);
                if (!resJson.Status)
                {
                    // A failed reply whose Code is 0 is mapped to 1, so a failure never looks like
                    // success to callers that test ErrCode against 0. The same mapping appears in
                    // the other center calls.
                    result.ErrCode = resJson.Code == 0 ? 1 : resJson.Code;
                    result.ErrMsg = resJson.Message;

                }
                else
                {
                    // On success the plate returned by the center is carried back in ErrMsg while
                    // ErrCode stays at its initial value. Callers have to read the plate from
                    // ErrMsg on this path.
                    result.ErrMsg = resJson.Data["licensePlate"].ToString();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing area or a reply without a "licensePlate"
                // entry, becomes ErrCode 1 with the exception message and is logged with the area,
                // device and user.
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("在指定车场【{0}】指定自助设备【{1}】上用户【{2}】扫码自助寻车时出现错误", areaId, deviceId, userId), ex);
            }
            return result;
        }

        /// <summary>
        /// 通知车辆入场
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="deviceID"></param>
        /// <param name="credentialType"></param>
        /// <param name="credential"></param>
        /// <param name="mobile"></param>
        /// <param name="mobileAuthNo"></param>
        /// <param name="operUserID"></param>
        /// <returns></returns>
        public ResResult NoticeInPark(int areaId, int deviceID, byte credentialType, string credential, string mobile = "", string mobileAuthNo = "", int operUserID = 0)
        {
            // Forwards to NoticeInPark2 with scanTool 0 and an empty rnd. Because rnd is empty, an
            // area with DisableStaticParkInQrcode set always rejects calls made through this
            // overload.
            return NoticeInPark2(areaId, deviceID, credentialType, credential, mobile, mobileAuthNo, operUserID, 0, "");
        }

        /// <summary>
        /// 通知车辆入场
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="deviceID"></param>
        /// <param name="credentialType"></param>
        /// <param name="credential"></param>
        /// <param name="mobile"></param>
        /// <param name="mobileAuthNo"></param>
        /// <param name="operUserID"></param>
        /// <param name="scanTool"></param>
        /// <param name="rnd"></param>
        /// <returns></returns>
        public ResResult NoticeInPark2(int areaId, int deviceID, byte credentialType, string credential, string mobile = "", string mobileAuthNo = "", int operUserID = 0, int scanTool = 0, string rnd = "")
        {
            // A mobile number must come with its verification code. This is checked before any SMS
            // validation or remote call is made.
            if (!string.IsNullOrEmpty(mobile) && string.IsNullOrEmpty(mobileAuthNo))
            {
                return new ResResult(1, "验证码不能为空");
            }
            ResResult result = new ResResult();

            // mobileUser is loaded only after the center accepts the entry. mobileUser2 is the
            // account that already owns the given mobile number, if any.
            UserModel mobileUser = null, mobileUser2 = null;
            // inDate stays DateTime.MinValue when the center reply has no usable "indate". That
            // value then flows into the returned user and the generated message.
            DateTime inDate = DateTime.MinValue;
            // cacheArea is declared outside the try block because the message step after it still
            // needs the area.
            AreaParamsModel cacheArea = null;
            bool emptyLPNo = string.IsNullOrEmpty(credential);
            try
            {
                //在车安通中验证验证码
                if (!string.IsNullOrEmpty(mobile))
                {
                    // The validation result replaces result. A nonzero code returns at once, while
                    // a zero code lets this same object continue as the method's result.
                    result = SmsManager.GetSmsManager().ValidateAuthNo(mobile, mobileAuthNo);
                    if (result.ErrCode != 0)
                    {
                        return result;
                    }
                }
                //验证二维码状态
                if (!string.IsNullOrEmpty(rnd))
                {
                    // rnd names a dynamic QR code. A missing code or one whose ExpireDate has
                    // already passed rejects the entry. The code is deleted only after the center
                    // accepts, so a rejected entry leaves it usable until it expires.
                    DynamicCodeModel dcModel = DynamicCodeDao.GetDynamicCode(rnd);
                    if (dcModel == null || dcModel.ExpireDate < DateTime.Now)
                    {
                        result.ErrCode = 1;
                        result.ErrMsg = "二维码不存在或已过期";
                        return result;
                    }
                }
                cacheArea = WSProxyFactory.GetAreaParams(areaId);
                if (cacheArea == null)
                {
                    // Exceptions thrown inside this try block, such as this one and the static-QR
                    // rejection, are caught below and returned with ErrCode 1 and their own
                    // message.
                    throw new Exception("场区已不存在");
                }
                // Without rnd the request counts as coming from a static QR code, which an area
                // can switch off.
                if (cacheArea.DisableStaticParkInQrcode && string.IsNullOrEmpty(rnd))
                {
                    throw new Exception("已停用静态入场二维码");
                }

                string ws_address = WSProxyFactory.GetCenterServiceUrl(cacheArea);
                //如果是车牌为空，而场区又设置了允许空车牌入场
                if (credentialType == 1 && emptyLPNo && cacheArea.AllowInParkByEmptyLP)
                {
                    // Replaces the empty plate with a generated one made from the area's prefix.
                    // If the prefix is empty, CustomizeLicensePlate returns an empty string and
                    // the credential stays empty.
                    credential = CustomizeLicensePlate(cacheArea.EmptyLPPrev);
                }
                // The operator user id is sent as a string. scanTool is passed through unchanged.
                ResJsonPacket resJson = CaCenterUtil.NoticeInPark(ws_address, cacheArea.AppSecret, deviceID, credentialType, credential, operUserID.ToString(), scanTool, cacheArea.Protocol, cacheArea.AreaID);
                if (!resJson.Status)
                {
                    result.ErrCode = resJson.Code == 0 ? 1 : resJson.Code;
                    result.ErrMsg = resJson.Message;
                    Logger.GetRoot().Error(string.Format("通知车辆【{0}】入场【{1}】失败：{2}", credential, areaId, result.ErrMsg));
                }
                else
                {
                    Logger.GetRoot().Info(string.Format("通知车辆【{0}】入场【{1}】成功", credential, areaId));
                    //如果是非空车牌
                    if (!emptyLPNo && credentialType == 1)
                    {
                        // A plate that is not yet known locally is bound to the operator user. A
                        // plate that already exists is left with its current owner.
                        LicensePlateModel lpModel = LicensePlateDao.GetLicensePlate(credential);
                        if (lpModel == null)
                        {
                            LicensePlateDao.BindLicensePlate(operUserID.ToString(), credential, "", true);
                        }
                    }
                    if (!string.IsNullOrEmpty(rnd))
                    {
                        // Deleting the consumed dynamic code after a successful entry stops the
                        // same QR code from being used again.
                        DynamicCodeDao.DeleteDynamicCode(rnd);
                    }
                    // The entry time is optional in the reply. It is parsed only when the "indate"
                    // key is present and not an empty string.
                    if (resJson.Data["indate"] != null && resJson.Data["indate"].ToString() != "")
                    {
                        inDate = resJson.Data["indate"].ToObject<DateTime>();
                    }
                    // The operator's account is loaded only on success. A null mobileUser later
                    // disables both mobile binding and the user data returned in Data2.
                    mobileUser = UserDao.GetUser(operUserID);
                }

            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("通知车辆【{0}】入场【{1}】时出现错误", credential, areaId), ex);
            }
            // A second try block keeps the center's accepted entry a success even if binding the
            // mobile number fails. Such failures are only logged.
            try
            {
                //通知入场成功后，如果是通过手机号方式发起的车入场操作，检查是否要提交绑定手机到车主的业务
                if (result.ErrCode == 0 && !string.IsNullOrEmpty(mobile))
                {
                    // Finds whether another account already owns this mobile number. The answer
                    // decides between storing the number and merging the two accounts.
                    mobileUser2 = UserDao.GetUserByMobile(mobile);
                    // Case one: the operator has no mobile and no account owns this one, so the
                    // number is written to the operator, copied onto the loaded model and returned
                    // in Data2 together with the entry time and plate.
                    if (mobileUser != null && string.IsNullOrEmpty(mobileUser.Mobile) && mobileUser2 == null)
                    {
                        UserDao.UpdateMobile(operUserID, mobile);
                        mobileUser.Mobile = mobile;
                        mobileUser.LastParkInDate = inDate;
                        mobileUser.UserName2 = credential;
                        result.Data2 = mobileUser;
                    }
                    else if (mobileUser != null && string.IsNullOrEmpty(mobileUser.Mobile) && mobileUser.UserType == UserType.SelfPark
                        && mobileUser2 != null)
                    {
                        //判断两个账号都为一个类型的账号，且手机号为空
                        if ((string.IsNullOrEmpty(mobileUser2.AliUserID) && !string.IsNullOrEmpty(mobileUser.AliUserID))
                            || (string.IsNullOrEmpty(mobileUser2.WxUserID) && !string.IsNullOrEmpty(mobileUser.WxUserID)))
                        {
                            //调用用户绑定业务时需要调用场区的合并车牌接口
                            ResResult combineResult = UserService.CombineUser(mobileUser, mobileUser2);
                            // Data2 is replaced only when the merge hands back a user model.
                            // Otherwise the fallback below fills it with the operator's own model.
                            if (combineResult.Data2 != null)
                            {
                                mobileUser = combineResult.Data2 as UserModel;
                                mobileUser.LastParkInDate = inDate;
                                mobileUser.UserName2 = credential;
                                result.Data2 = mobileUser;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("车辆【{0}】入场【{1}】成功后，绑定用户手机号【{2}】时出现错误", credential, areaId, mobile), ex);
            }
            //如果入场成功又没有填写车牌，则在返回结果中带上最新的车伴友账号信息
            if (result.ErrCode == 0 && result.Data2 == null && mobileUser != null)
            {
                mobileUser.LastParkInDate = inDate;
                mobileUser.UserName2 = credential;
                result.Data2 = mobileUser;
            }
            //入场成功后立即生成消息（在车安通中管理）
            if (result.ErrCode == 0)
            {
                // A failure while building or storing the message is logged as a warning and does
                // not change the successful result.
                try
                {
                    CarInOutModel inModel = new CarInOutModel();
                    // cacheArea cannot be null here, because ErrCode 0 means the try block above
                    // ran through the area lookup and the center call without throwing.
                    inModel.AreaID = cacheArea.AreaID;
                    if (mobileUser != null)
                    {
                        // The message belongs to the loaded or merged account when there is one,
                        // and to the raw operator id otherwise.
                        inModel.UserID = mobileUser.UserID;
                    }
                    else
                    {
                        inModel.UserID = operUserID;
                    }
                    inModel.InDate = inDate;
                    // credential is the plate as it was sent to the center, which may be a
                    // generated one or an empty string.
                    inModel.LicensePlate = credential;
                    MsgModel msgModel = MsgModel.GetFrom(cacheArea, inModel);
                    MsgDao.AddMsg(msgModel);

                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn(string.Format("生成车辆入场通知时出现错误"), ex);
                }
            }
            return result;
        }

        /// <summary>
        /// 获取停车入场记录
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public ResResult GetParkInRecord(int areaId, int userId, string licensePlate)
        {
            ResResult result = new ResResult();
            try
            {
                // A null Data2 means no current in-park record; that case is still reported as a
                // success with ErrCode 0.
                result.Data2 = CarInOutDao.GetCurrCarInOut(areaId, userId, licensePlate);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}/{1}】的入场记录时出现错误", userId, licensePlate), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取停车入场信息
        /// </summary>
        /// <param name="credentialtype"></param>
        /// <param name="credential"></param>
        /// <param name="areaId"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public ResResult GetParkInInfo(int areaId, string credentialtype, string credential, string starttime, string endtime)
        {
            ResResult result = new ResResult();
            ResJsonPacket resJson = null;
            try
            {
                AreaParamsModel cacheArea = WSProxyFactory.GetAreaParams(areaId);
                string ws_address = WSProxyFactory.GetCenterServiceUrl(cacheArea);
                // The reply's Status flag is not examined. Only its Data is read, and a null reply
                // or null Data leaves a successful, empty result.
                resJson = CaCenterUtil.GetParkInInfo(ws_address, cacheArea.AppSecret, credentialtype, credential, starttime, endtime, cacheArea.Protocol, cacheArea.AreaID);
                if (resJson != null && resJson.Data != null)
                {
                    // Data is expected to be a JSON array. Each element is turned into a model
                    // through ParkInInfoModel.From.
                    Newtonsoft.Json.Linq.JArray jArray = resJson.Data as Newtonsoft.Json.Linq.JArray;
                    List<ParkInInfoModel> infos = new List<ParkInInfoModel>();
                    ParkInInfoModel cInfo;
                    foreach (Newtonsoft.Json.Linq.JToken jToken in jArray)
                    {
                        cInfo = ParkInInfoModel.From(jToken);
                        infos.Add(cInfo);
                    }
                    if (infos.Count > 0)
                    {

                        // List is set only when at least one record came back, so an empty answer
                        // leaves List at its initial value rather than an empty list.
                        result.List = new List<ResultData>(infos);
                    }
                }

            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("查询停车场【{0}】车辆入场信息时出现错误", areaId), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取停车入场记录
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public ResResult GetCarInOut(int areaId, int userId, string licensePlate)
        {
            ResResult result = new ResResult();
            try
            {
                // Unlike GetParkInRecord, this uses the DAO's GetCarInOut rather than
                // GetCurrCarInOut; the record found is returned in Data2 as is.
                result.Data2 = CarInOutDao.GetCarInOut(areaId, userId, licensePlate);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}/{1}】的出入场记录时出现错误", userId, licensePlate), ex);
            }
            return result;
        }

        /// <summary>
        /// 根据指定的条件获取出入场记录（包括已经出场的）列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        public ResResult GetCarInOutList(CarInOutModel condition, DBQueryFormat queryFormat)
        {
            ResResult result = new ResResult();
            try
            {
                DBQueryResult<CarInOutModel> qr = CarInOutDao.GetCarInOutList(condition, queryFormat);
                // RowIndex and Total are copied even when the page is empty, so callers can still
                // page by them. A null query result leaves all three unset.
                if (qr != null)
                {
                    if (qr.List != null && qr.List.Count > 0)
                    {
                        result.List = new List<ResultData>(qr.List);
                    }
                    result.RowIndex = qr.RowIndex;
                    result.Total = qr.Total;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("根据指定的条件获取出入场记录（包括已经出场的）列表时出现错误"), ex);
            }
            return result;
        }

        /// <summary>
        /// 根据指定的条件获取当前（未出场）的出入场记录列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="rowCount"></param>
        /// <param name="pageNo"></param>
        /// <returns></returns>
        public ResResult GetCurrCarInOutListPage(CarInOutModel condition, int rowCount, int pageNo)
        {
            ResResult result = new ResResult();

            try
            {
                // The page comes from one query. Total comes from a separate count with the same
                // condition and ignores rowCount and pageNo.
                List<CarInOutModel> models = CarInOutDao.GetCurrCarInOutList(condition, rowCount, pageNo);
                if (models.Count > 0)
                {
                    result.List = new List<ResultData>(models);
                }
                result.Total = CarInOutDao.GetCurrCarInOutCount(condition);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("根据指定的条件获取当前（未出场）的出入场记录列表"), ex);
            }
            return result;
        }

        /// <summary>
        /// 删除车场内车辆入场记录
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="cardInId"></param>
        /// <returns></returns>
        public ResResult DeleteOutPark(int areaId, int cardInId)
        {
            ResResult result = new ResResult();
            try
            {
                // A delete that matches no row leaves the result untouched. A caller cannot tell
                // it apart from a delete that removed rows; only an exception yields ErrCode 1.
                int deleteRowCount = CarInOutDao.DeleteOutPark(areaId, cardInId);
                if (deleteRowCount > 0)
                {
                    result.ErrCode = 0;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("删除车场内车辆入场记录失败！区域ID：{0}，入场序号：{1}", areaId, cardInId), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取在场车牌
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public ResResult GetLicensePlatesIn(int areaId)
        {
            ResResult result = new ResResult();
            Logger.GetRoot().Debug(string.Format("用户正在获取在场车牌...【{0}】", areaId));
            try
            {
                // The plates are returned in Array rather than List.
                result.Array = CarInOutDao.GetLicensePlatesIn(areaId);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                // Callers get a fixed message; the exception detail goes only to the log.
                result.ErrMsg = "获取在场车牌失败";
                Logger.GetRoot().Error(result.ErrMsg, ex);
            }
            return result;
        }

        /// <summary>
        /// 获取所有有效的卡表面号
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public ResResult GetValidCardNumNos(int areaId)
        {
            ResResult result = new ResResult();
            Logger.GetRoot().Debug(string.Format("用户正在获取所有有效的卡表面号...【{0}】", areaId));
            try
            {
                // Card numbers are returned in Array, the same way GetLicensePlatesIn returns
                // plates.
                result.Array = CarInOutDao.GetValidCardNumNos(areaId);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "获取所有有效的卡表面号失败";
                Logger.GetRoot().Error(result.ErrMsg, ex);
            }
            return result;
        }

        /// <summary>
        /// 获取车牌进场事件
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        public ResResult GetParkInEventList(ParkInEventModel condition, DBQueryFormat queryFormat)
        {
            ResResult result = new ResResult();
            try
            {
                // Paged the same way as GetCarInOutList. RowIndex and Total are copied whenever
                // the query result is not null.
                DBQueryResult<ParkInEventModel> qr = ParkInEventDao.GetParkInEventList(condition, queryFormat);
                if (qr != null)
                {
                    if (qr.List != null && qr.List.Count > 0)
                    {
                        result.List = new List<ResultData>(qr.List);
                    }
                    result.RowIndex = qr.RowIndex;
                    result.Total = qr.Total;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "车牌进场事件获取失败: " + ex.Message;
                // A null condition is logged with area 0 instead of being dereferenced, so the log
                // line itself cannot throw.
                Logger.GetRoot().Error(string.Format("获取指定分区【{0}】的车牌进场事件时出现错误", condition == null ? 0 : condition.AreaID), ex);
            }
            return result;
        }

        /// <summary>
        /// 添加车牌进场事件
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult AddParkInEvent(ParkInEventModel model)
        {
            ResResult result = new ResResult();
            try
            {
                // The result reports only whether the insert threw; nothing from the DAO is
                // returned.
                ParkInEventDao.AddParkInEvent(model);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "添加车牌进场事件失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("添加指定分区【{0}】的车牌进场事件时出现错误", model == null ? 0 : model.AreaID), ex);
            }
            return result;
        }

        /// <summary>
        /// 按车牌统计车牌进场事件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public ResResult TotalParkInEventByLicensePlate(ParkInEventModel condition)
        {
            ResResult result = new ResResult();
            try
            {
                // Whatever the DAO computes is not placed into the result; callers learn only
                // whether the call threw.
                ParkInEventDao.TotalParkInEventByLicensePlate(condition);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "按车牌统计车牌进场事件失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("在指定分区【{0}】按车牌统计车牌进场事件时出现错误", condition == null ? 0 : condition.AreaID), ex);
            }
            return result;
        }

        /// <summary>
        /// 按控制机统计车牌进场事件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public ResResult TotalParkInEventByController(ParkInEventModel condition)
        {
            ResResult result = new ResResult();
            try
            {
                // As with the plate totals, only success or failure reaches the caller.
                ParkInEventDao.TotalParkInEventByController(condition);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "按控制机统计车牌进场事件失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("在指定分区【{0}】按控制机统计车牌进场事件时出现错误", condition == null ? 0 : condition.AreaID), ex);
            }
            return result;
        }

        /// <summary>
        /// 通知车辆出场
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="deviceID"></param>
        /// <param name="credentialType"></param>
        /// <param name="credential"></param>
        /// <param name="mobile"></param>
        /// <param name="mobileAuthNo"></param>
        /// <param name="operUserID"></param>
        /// <param name="scanTool"></param>
        /// <param name="rnd"></param>
        /// <returns></returns>
        public ResResult NoticeOutPark(int areaId, int deviceID, byte credentialType, string credential, string mobile = "", string mobileAuthNo = "", int operUserID = 0, int scanTool = 0, string rnd = "")
        {
            // The same rule as for entry: a mobile number without a verification code is rejected
            // before any other step.
            if (!string.IsNullOrEmpty(mobile) && string.IsNullOrEmpty(mobileAuthNo))
            {
                return new ResResult(1, "验证码不能为空");
            }
            ResResult result = new ResResult();
            bool emptyLPNo = string.IsNullOrEmpty(credential);
            ParkVoucherType voucherType;
            try
            {
                // Credential type 1 means a license plate. Every other value is treated as a stick
                // number, and that type is used when the charge info is built.
                voucherType = credentialType == 1 ? ParkVoucherType.LicensePlateNumber : ParkVoucherType.StickNumber;
                //在车安通中验证验证码
                if (!string.IsNullOrEmpty(mobile))
                {
                    result = SmsManager.GetSmsManager().ValidateAuthNo(mobile, mobileAuthNo);
                    if (result.ErrCode != 0)
                    {
                        return result;
                    }
                }
                //验证二维码状态
                if (!string.IsNullOrEmpty(rnd))
                {
                    DynamicCodeModel dcModel = DynamicCodeDao.GetDynamicCode(rnd);
                    if (dcModel == null || dcModel.ExpireDate < DateTime.Now)
                    {
                        result.ErrCode = 1;
                        result.ErrMsg = "二维码不存在或已过期";
                        // The log line shows the code and, when the record exists, its expiry
                        // date, which tells a missing code apart from an expired one.
                        Logger.GetRoot().Error(string.Format("{0}: 【{1},{2}】", result.ErrMsg, rnd, dcModel == null ? "" : DateUtil.Format(dcModel.ExpireDate)));
                        return result;
                    }
                }
                AreaParamsModel cacheArea = WSProxyFactory.GetAreaParams(areaId);
                if (cacheArea == null)
                {
                    throw new Exception("场区已不存在");
                }
                // Exit has its own static-QR switch, separate from the one used for entry.
                if (cacheArea.DisableStaticParkOutQrcode && string.IsNullOrEmpty(rnd))
                {
                    throw new Exception("已停用静态出场二维码");
                }

                string ws_address = WSProxyFactory.GetCenterServiceUrl(cacheArea);
                // The extra flag is true when no dynamic code was given, which tells the center
                // the request came without an rnd.
                ResJsonPacket resJson = CaCenterUtil.NoticeOutPark(ws_address, cacheArea.AppSecret, deviceID, credentialType, credential, operUserID.ToString(), scanTool, string.IsNullOrEmpty(rnd), cacheArea.Protocol, cacheArea.AreaID);
                if (!resJson.Status)
                {
                    result.ErrCode = resJson.Code == 0 ? 1 : resJson.Code;
                    result.ErrMsg = resJson.Message;
                }
                else
                {
                    //如果是非空车牌
                    if (!emptyLPNo && credentialType == 1)
                    {
                        LicensePlateModel lpModel = LicensePlateDao.GetLicensePlate(credential);
                        if (lpModel == null)
                        {
                            LicensePlateDao.BindLicensePlate(operUserID.ToString(), credential, "", true);
                        }
                    }
                    // A charge is built only when the reply has a positive "calcId". A non-numeric
                    // value makes int.Parse throw, and the catch below then reports ErrCode 1 even
                    // though the center has already answered.
                    if (resJson.Data != null && resJson.Data["calcId"] != null && resJson.Data["calcId"].ToString() != "" && int.Parse(resJson.Data["calcId"].ToString()) > 0)
                    {
                        //根据车场返回的停车缴费信息构建缴费对象
                        ParkChargeInfo chargeInfo = new ParkChargeInfo(voucherType, resJson.Data);
                        // An area id from the charge data other than -1 overrides the parameter,
                        // and the overridden areaId is then used for the order and the error log.
                        // For example, a charge area of 5 moves the order to area 5, while -1
                        // stamps the requested area onto the charge.
                        if (chargeInfo.AreaID > -1)
                        {
                            areaId = chargeInfo.AreaID;
                        }
                        else
                        {
                            chargeInfo.AreaID = areaId;
                        }
                        // The charge info is returned to the caller before the order is saved. If
                        // the order insert throws, the catch below still marks the call as failed.
                        result.Data2 = chargeInfo;
                        //根据缴费信息生成订单
                        OrderModel order = chargeInfo.ToOrderModel();
                        // Only orders with something to record are saved: a positive amount, at
                        // least one bill discount or at least one shopping bill. A zero-amount
                        // order with no discounts is skipped.
                        if (order != null
                            && (order.Amount > 0 || (order.BillDiscounts != null && order.BillDiscounts.Count > 0) || (order.ShoppingBills != null && order.ShoppingBills.Count > 0)))
                        {
                            // The voucher type comes from the order itself rather than the local
                            // voucherType, and the pay type is fixed to FreePass.
                            UpdateOrderModel(order, PayType.FreePass, areaId, operUserID.ToString(), (ParkVoucherType)order.VoucherType);
                        }
                    }
                    // The dynamic code is deleted only if every step above succeeded. An exception
                    // from saving the order skips the deletion.
                    if (!string.IsNullOrEmpty(rnd))
                    {
                        DynamicCodeDao.DeleteDynamicCode(rnd);
                    }
                }

            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("通知车辆【{0}】出场【{1}】时出现错误", credential, areaId), ex);
            }
            // Works like the entry binding, but nothing is returned: the merge result is discarded
            // and result is left as it is.
            try
            {
                //通知出场成功后，如果是通过手机号方式发起的车入场操作，检查是否要提交绑定手机到车主的业务
                if (result.ErrCode == 0 && !string.IsNullOrEmpty(mobile))
                {
                    // The operator's account is loaded here, after the exit, because no earlier
                    // step of this method needs it.
                    UserModel mobileUser = UserDao.GetUser(operUserID);
                    UserModel mobileUser2 = UserDao.GetUserByMobile(mobile);
                    if (mobileUser != null && string.IsNullOrEmpty(mobileUser.Mobile) && mobileUser2 == null)
                    {
                        UserDao.UpdateMobile(operUserID, mobile);
                    }
                    else if (mobileUser != null && string.IsNullOrEmpty(mobileUser.Mobile) && mobileUser.UserType == UserType.SelfPark
                        && mobileUser2 != null)
                    {

                        //判断两个账号都为一个类型的账号，且手机号为空
                        if ((string.IsNullOrEmpty(mobileUser2.AliUserID) && !string.IsNullOrEmpty(mobileUser.AliUserID))
                            || (string.IsNullOrEmpty(mobileUser2.WxUserID) && !string.IsNullOrEmpty(mobileUser.WxUserID)))
                        {
                            //调用用户绑定业务时需要调用场区的合并车牌接口
                            ResResult combineResult = UserService.CombineUser(mobileUser, mobileUser2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("通知车辆【{0}】出场【{1}】时成功后绑定用户手机号【{2}】时出现错误", credential, areaId, mobile), ex);
            }
            return result;
        }

        private void UpdateOrderModel(OrderModel order, PayType payType, int parkId, string userId, ParkVoucherType voucherType)
        {
            // An order without an entry time is ignored without an error, so nothing is inserted
            // for it.
            if (order == null || DateUtil.IsEmpty(order.InDate))
            {
                return;
            }
            CardMaterial cardMaterial;
            // The voucher type decides the card material stored with the order. Any type outside
            // the four handled cases throws ArgumentOutOfRangeException, which NoticeOutPark's
            // catch reports as ErrCode 1.
            switch (voucherType)
            {
                case ParkVoucherType.UserId:
                    cardMaterial = CardMaterial.NoCar;
                    break;
                case ParkVoucherType.LicensePlateNumber:
                    cardMaterial = CardMaterial.EntryCarTicket;
                    break;
                case ParkVoucherType.MonthlyRent:
                    cardMaterial = CardMaterial.CarCard;
                    break;
                case ParkVoucherType.StickNumber:
                    cardMaterial = CardMaterial.Ticket;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("voucherType");
            }
            // These fields overwrite whatever ToOrderModel set, so area, pay type, user and types
            // always reflect this call.
            order.AreaID = parkId;
            order.PayType = payType;
            order.SourceFlag = -3;
            order.WorkStationNo = userId;
            order.CardMaterial = (int)cardMaterial;
            order.VoucherType = (int)voucherType;
            //补录订单
            try
            {
                // On an insert failure the original exception is logged and a new one with a fixed
                // message is thrown. The caller's ErrMsg then shows only that fixed text.
                OrderDao.InsertOrder(order);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("缴费信息无法保存到车安通。", ex);
                throw new Exception("缴费信息无法保存到车安通。");
            }
        }

        /// <summary>
        /// Builds a seven-character plate from a prefix and a zero-padded sequence, stored as the
        /// "cat"/"MaxEmptyLP" counter. The counter starts at 1 and wraps back to 1 after the
        /// largest value that fits.
        /// </summary>
        private string CustomizeLicensePlate(string lpPrev)
        {
            // An empty prefix produces an empty plate and leaves the counter unchanged.
            if (string.IsNullOrEmpty(lpPrev))
            {
                return string.Empty;
            }
            int seq = 1;
            // The digits fill whatever the prefix leaves of seven characters, so a prefix of seven
            // or more characters throws.
            int numlength = 7 - lpPrev.Length;
            if (numlength <= 0)
            {
                throw new Exception("车牌前缀长度超出限制");
            }
            // For a two-character prefix numlength is 5 and maxNum is 99999, so at most 99999
            // numbers are issued before the counter wraps.
            int maxNum = Convert.ToInt32(Math.Pow(10, numlength)) - 1;
            string maxEmptyLPstr = SysInfoSetDao.GetItemValue("cat", "MaxEmptyLP");
            // No stored counter means first use: "1" is written and sequence 1 is returned.
            if (string.IsNullOrEmpty(maxEmptyLPstr))
            {
                SysInfoSetDao.InsertItemValue("cat", "MaxEmptyLP", "1");
            }
            else if (int.Parse(maxEmptyLPstr) >= maxNum)
            {
                SysInfoSetDao.UpdateItemValue("cat", "MaxEmptyLP", "1");
            }
            else
            {
                // Otherwise the next number is both stored and returned. For example, a stored
                // "41" with prefix "AB" stores "42" and returns "AB00042".
                seq = int.Parse(maxEmptyLPstr) + 1;
                SysInfoSetDao.UpdateItemValue("cat", "MaxEmptyLP", seq.ToString());
            }
            // seq never exceeds maxNum, so the padded number has exactly numlength digits and the
            // plate is seven characters long.
            return lpPrev + seq.ToString().PadLeft(numlength, '0');
        }

        /// <summary>
        /// 获取车牌出场事件
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        public ResResult GetParkOutEventList(ParkOutEventModel condition, DBQueryFormat queryFormat)
        {
            ResResult result = new ResResult();
            try
            {
                // Same paging pattern as the entry events: RowIndex and Total are copied whenever
                // the query result is not null.
                DBQueryResult<ParkOutEventModel> qr = ParkOutEventDao.GetParkOutEventList(condition, queryFormat);
                if (qr != null)
                {
                    if (qr.List != null && qr.List.Count > 0)
                    {
                        result.List = new List<ResultData>(qr.List);
                    }
                    result.RowIndex = qr.RowIndex;
                    result.Total = qr.Total;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "车牌出场事件获取失败: " + ex.Message;
                // A null condition is logged as area 0, so building the log line never
                // dereferences it.
                Logger.GetRoot().Error(string.Format("获取指定分区【{0}】的车牌出场事件时出现错误", condition == null ? 0 : condition.AreaID), ex);
            }
            return result;
        }

        /// <summary>
        /// 添加车牌出场事件
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult AddParkOutEvent(ParkOutEventModel model)
        {
            ResResult result = new ResResult();
            try
            {
                // Only whether the insert threw is reported back to the caller.
                ParkOutEventDao.AddParkOutEvent(model);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "添加车牌出场事件失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("添加指定分区【{0}】的车牌出场事件时出现错误", model == null ? 0 : model.AreaID), ex);
            }
            return result;
        }

        /// <summary>
        /// 按车牌统计车牌出场事件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public ResResult TotalParkOutEventByLicensePlate(ParkOutEventModel condition)
        {
            ResResult result = new ResResult();
            try
            {
                // The DAO's return value does not reach the result; callers learn only success or
                // failure.
                ParkOutEventDao.TotalParkOutEventByLicensePlate(condition);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "按车牌统计车牌出场事件失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("在指定分区【{0}】按车牌统计车牌出场事件时出现错误", condition == null ? 0 : condition.AreaID), ex);
            }
            return result;
        }

        /// <summary>
        /// 按控制机统计车牌出场事件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public ResResult TotalParkOutEventByController(ParkOutEventModel condition)
        {
            ResResult result = new ResResult();
            try
            {
                // Matches the entry-event controller totals: the result reports only success or
                // failure.
                ParkOutEventDao.TotalParkOutEventByController(condition);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "按控制机统计车牌出场事件失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("在指定分区【{0}】按控制机统计车牌出场事件时出现错误", condition == null ? 0 : condition.AreaID), ex);
            }
            return result;
        }

        /// <summary>
        /// 锁车
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public ResResult LockCar(int areaId, int userId, string licensePlate)
        {
            ResResult result = new ResResult();
            // The transactions begin before the try block. The lock record and the plate update
            // are written first, so a rejection from the center or any exception rolls both back.
            LockCarDao.BeginTransaction();
            LicensePlateDao.BeginTransaction();
            try
            {
                LockCarModel lockModel = new LockCarModel(areaId, userId, licensePlate);
                //锁车确认后，如果因为某些原因无法发出解锁确认，则车安通在收到入场事件时，检查是否也要发出解锁确认
                lockModel.Status = LockCarStatus.Confirm;
                // The record is stored as already confirmed, so its confirm time is set equal to
                // its lock time.
                lockModel.ConfirmDate = lockModel.LockDate;
                LockCarDao.AddLockCar(lockModel);
                //更新锁车数量
                LicensePlateDao.LockCar(licensePlate);
                AreaParamsModel cacheArea = WSProxyFactory.GetAreaParams(areaId);
                string ws_address = WSProxyFactory.GetCenterServiceUrl(cacheArea);
                // The center call comes last. Its failure code decides below whether the two local
                // writes are committed or rolled back.
                ResJsonPacket resJson = CaCenterUtil.LockCar(ws_address, cacheArea.AppSecret, licensePlate, cacheArea.Protocol, cacheArea.AreaID);
                if (!resJson.Status)
                {
                    result.ErrCode = resJson.Code == 0 ? 1 : resJson.Code;
                    result.ErrMsg = resJson.Message;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("锁车【{0}】时出现错误", licensePlate), ex);
            }
            // Commit and rollback follow the final ErrCode, so an exception and a rejected center
            // reply are treated the same way.
            if (result.ErrCode == 0)
            {
                LockCarDao.CommitTransaction();
                LicensePlateDao.CommitTransaction();
            }
            else
            {
                LockCarDao.RollbackTransaction();
                LicensePlateDao.RollbackTransaction();
            }
            return result;
        }

        /// <summary>
        /// 确认锁车
        /// </summary>
        /// <param name="msgId"></param>
        /// <returns></returns>
        public ResResult ConfirmLockCar(long msgId)
        {
            ResResult result = new ResResult();
            // Three transactions cover the message, the lock record and the plate. All of them
            // commit together or roll back together.
            MsgDao.BeginTransaction();
            LockCarDao.BeginTransaction();
            LicensePlateDao.BeginTransaction();
            try
            {
                MsgModel msg = MsgDao.GetMsg(msgId);
                if (msg == null)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "消息已不存在";
                }
                else if (msg.SourceStatus != CatMsgSourceStatus.Create)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "锁车记录状态已被修改";
                }
                else
                {
                    // The message's source status is set to LockCarStatus.Confirm, and SourceKey
                    // is parsed as the id of the lock record. A non-numeric SourceKey throws and
                    // rolls back.
                    MsgDao.UpdateMsgSourceStatus(msgId, LockCarStatus.Confirm);
                    LockCarDao.UpdateLockCarStatus(long.Parse(msg.SourceKey), LockCarStatus.Confirm);
                    // FieldValue3 is the value passed as the plate, both to the plate DAO and to
                    // the center.
                    LicensePlateDao.LockCar(msg.FieldValue3);
                    // The area comes from the message rather than from a parameter, so a lock is
                    // confirmed with the area it was recorded in.
                    AreaParamsModel cacheArea = WSProxyFactory.GetAreaParams(msg.AreaID);
                    string ws_address = WSProxyFactory.GetCenterServiceUrl(cacheArea);
                    ResJsonPacket resJson = CaCenterUtil.ConfirmLockCar(ws_address, cacheArea.AppSecret, msg.FieldValue3, cacheArea.Protocol, cacheArea.AreaID);
                    if (!resJson.Status)
                    {
                        result.ErrCode = resJson.Code == 0 ? 1 : resJson.Code;
                        result.ErrMsg = resJson.Message;
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("确认锁车【{0}】时出现错误", msgId), ex);
            }
            if (result.ErrCode == 0)
            {
                MsgDao.CommitTransaction();
                LockCarDao.CommitTransaction();
                LicensePlateDao.CommitTransaction();
            }
            else
            {
                MsgDao.RollbackTransaction();
                LockCarDao.RollbackTransaction();
                LicensePlateDao.RollbackTransaction();
            }
            return result;
        }

        /// <summary>
        /// 取消锁车
        /// </summary>
        /// <param name="msgId"></param>
        /// <returns></returns>
        public ResResult CancelLockCar(long msgId)
        {
            ResResult result = new ResResult();
            // No plate transaction is opened here, because cancelling touches only the message and
            // the lock record.
            MsgDao.BeginTransaction();
            LockCarDao.BeginTransaction();
            try
            {
                MsgModel msg = MsgDao.GetMsg(msgId);
                if (msg == null)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "消息已不存在";
                }
                else if (msg.SourceStatus != CatMsgSourceStatus.Create)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "锁车记录状态已被修改";
                }
                else
                {
                    AreaParamsModel cacheArea = WSProxyFactory.GetAreaParams(msg.AreaID);
                    string ws_address = WSProxyFactory.GetCenterServiceUrl(cacheArea);
                    ResJsonPacket resJson = CaCenterUtil.CancelLockCar(ws_address, cacheArea.AppSecret, msg.FieldValue3, cacheArea.Protocol, cacheArea.AreaID);
                    if (!resJson.Status)
                    {
                        // A failed center call is logged but leaves ErrCode at 0, so the local
                        // cancellation below still commits.
                        Logger.GetRoot().Error(resJson.Message);
                    }
                    //无论车安通调用车场的接口是否成功，都认为车已经解锁
                    MsgDao.UpdateMsgSourceStatus(msgId, LockCarStatus.Cancel);
                    // SourceKey must parse as a long. A parse failure is caught and rolls back the
                    // message update made just before.
                    LockCarDao.UpdateLockCarStatus(long.Parse(msg.SourceKey), LockCarStatus.Cancel);
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("取消锁车【{0}】时出现错误", msgId), ex);
            }
            if (result.ErrCode == 0)
            {
                MsgDao.CommitTransaction();
                LockCarDao.CommitTransaction();
            }
            else
            {
                MsgDao.RollbackTransaction();
                LockCarDao.RollbackTransaction();
            }
            return result;
        }

        /// <summary>
        /// 确认解锁车
        /// </summary>
        /// <param name="msgId"></param>
        /// <returns></returns>
        public ResResult ConfirmUnlockCar(long msgId)
        {
            ResResult result = new ResResult();
            try
            {
                MsgModel msg = MsgDao.GetMsg(msgId);
                // The private overload opens and closes its own transactions, so this wrapper only
                // loads the message and catches lookup errors.
                result = ConfirmUnlockCar(msg);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("确认解锁【{0}】时出现错误", msgId), ex);
            }
            return result;
        }

        /// <summary>
        /// 确认解锁车
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public ResResult ConfirmUnlockCarByLP(string licensePlate)
        {
            ResResult result = new ResResult();
            try
            {
                // Finds the lock message by plate. A null message reaches the private overload and
                // comes back as error 61.
                MsgModel msg = MsgDao.GetLockCarMsg(licensePlate);
                result = ConfirmUnlockCar(msg);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("确认解锁【{0}】时出现错误", licensePlate), ex);
            }
            return result;
        }

        private ResResult ConfirmUnlockCar(MsgModel msg)
        {
            // A missing message returns code 61 before any transaction is opened, so there is
            // nothing to roll back.
            if (msg == null)
            {
                return new ResResult(61, "消息已不存在");
            }
            ResResult result = new ResResult();
            MsgDao.BeginTransaction();
            LockCarDao.BeginTransaction();
            LicensePlateDao.BeginTransaction();
            try
            {
                //如果原状态不是解锁申请状态
                if (msg.SourceStatus != CatMsgSourceStatus.Apply)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "锁车记录状态已被修改";
                }
                else
                {
                    // The message status is updated by SourceKey, marking it read and unlocked.
                    // The lock record and the plate are updated in the same transaction.
                    MsgDao.UpdateMsgStatus(msg.SourceKey, CatMsgStatus.Read, CatMsgSourceStatus.Unlock);
                    LockCarDao.UpdateLockCarStatus(long.Parse(msg.SourceKey), LockCarStatus.Unlock);
                    LicensePlateDao.UnlockCar(msg.FieldValue3);
                    AreaParamsModel cacheArea = WSProxyFactory.GetAreaParams(msg.AreaID);
                    string ws_address = WSProxyFactory.GetCenterServiceUrl(cacheArea);
                    // The center call follows the local writes. Its rejection rolls back all three
                    // local changes.
                    ResJsonPacket resJson = CaCenterUtil.ConfirmUnlockCar(ws_address, cacheArea.AppSecret, msg.FieldValue3, cacheArea.Protocol, cacheArea.AreaID);
                    if (!resJson.Status)
                    {
                        result.ErrCode = resJson.Code == 0 ? 1 : resJson.Code;
                        result.ErrMsg = resJson.Message;
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                // msg is known to be non-null here, so its FieldValue3 can be logged.
                Logger.GetRoot().Error(string.Format("确认解锁【{0}】时出现错误", msg.FieldValue3), ex);
            }
            if (result.ErrCode == 0)
            {
                MsgDao.CommitTransaction();
                LockCarDao.CommitTransaction();
                LicensePlateDao.CommitTransaction();
            }
            else
            {
                MsgDao.RollbackTransaction();
                LockCarDao.RollbackTransaction();
                LicensePlateDao.RollbackTransaction();
            }
            return result;
        }

        /// <summary>
        /// 无感支付车辆
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="plateNumber"></param>
        /// <param name="signStatus">0未签约，1签约</param>
        /// <param name="payStatus">0代扣，1非代扣</param>
        /// <param name="plateColor"></param>
        /// <returns></returns>
        public ResResult UpdateNopswPayCar(int areaId, string plateNumber, int signStatus, int payStatus, string plateColor)
        {
            ResResult result = new ResResult();
            try
            {
                AreaParamsModel cacheArea = WSProxyFactory.GetAreaParams(areaId);
                if (cacheArea == null)
                {
                    throw new Exception("场区已不存在");
                }

                string ws_address = WSProxyFactory.GetCenterServiceUrl(cacheArea);
                // The center call takes payStatus before signStatus, in the opposite order to this
                // method's parameters, and a fixed trailing argument of 1.
                ResJsonPacket resJson = CaCenterUtil.UpdateNopswPayCar(ws_address, cacheArea.AppSecret, plateNumber, payStatus, signStatus, plateColor, cacheArea.Protocol, cacheArea.AreaID, 1);
                if (!resJson.Status)
                {
                    result.ErrCode = resJson.Code == 0 ? 1 : resJson.Code;
                    result.ErrMsg = resJson.Message;
                }
                else if (resJson.Code == 700)
                {
                    result.ErrCode = resJson.Code;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("停车场【{0}】更新无感支付车辆时出现错误：车牌号={1},签约状态={2},代扣状态={3}：", areaId, plateNumber, signStatus, payStatus), ex);
            }
            if (result.ErrCode == 0)
            {
                // The local updates run only after the center accepts. Their failures are logged
                // as warnings and do not change the returned success.
                try
                {
                    LicensePlateModel lpModel = LicensePlateDao.GetLicensePlate(plateNumber);
                    if (lpModel != null)
                    {
                        // The local flag is the inverse of payStatus: payStatus 0, meaning
                        // withholding, stores 1, and any other value stores 0.
                        LicensePlateDao.UpdateNoPswPayStatus(plateNumber, payStatus == 0 ? 1 : 0);
                        // The plate's OpenID is parsed as a user id. A non-numeric value throws
                        // into the warning catch below, after the status has already been updated.
                        UserModel userModel = UserDao.GetUser(int.Parse(lpModel.OpenID));
                        //如果取消代扣
                        if (userModel != null && payStatus != 0)
                        {
                            NoPswPayOpenDao.DeleteNoPswPayOpen(areaId, userModel.UserID, plateNumber);
                        }
                        else if (userModel != null && payStatus == 0 && !NoPswPayOpenDao.ExistNoPswPayOpen(areaId, userModel.UserID, plateNumber))
                        {
                            //开通代扣
                            NoPswPayOpenModel model = new NoPswPayOpenModel();
                            model.AreaID = areaId;
                            model.UserID = userModel.UserID;
                            model.LicensePlate = plateNumber;
                            model.WxOpenID = userModel.WxOpenID;
                            model.LicenseColor = plateColor;
                            NoPswPayOpenDao.AddNoPswPayOpen(model);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn(string.Format("车安通场区【{0}】更新无感支付车辆时出现错误：车牌号={1},签约状态={2},代扣状态={3}：", areaId, plateNumber, signStatus, payStatus), ex);
                }
            }

            return result;
        }

        /// <summary>
        /// 获取车辆所在停车区域
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public ResResult GetParkArea(int parkId, string licensePlate)
        {
            // A blank plate is rejected with code 73 before any lookup.
            if (string.IsNullOrWhiteSpace(licensePlate))
            {
                return new ResResult(73, "车牌号为空");
            }
            //首先获取必要参数
            ResResult result = new ResResult();
            try
            {
                // The car's current in-park record decides the area, which corrects a parkId that
                // differs from where the car actually is. A lookup failure is only logged, and the
                // given parkId is kept.
                CarInOutModel cioModel = CarInOutDao.GetCurrCarInOutByLicensePlate(licensePlate);
                if (cioModel != null)
                {
                    parkId = cioModel.AreaID;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Warn(string.Format("修正当前车场【{0}】时出现错误", parkId), ex);
            }

            Logger.GetRoot().Info(string.Format("正在从车场【{0}】获取停车位置...【{1}】", parkId, licensePlate));
            try
            {
                AreaParamsModel cacheArea = WSProxyFactory.GetAreaParams(parkId);
                string ws_address = WSProxyFactory.GetCenterServiceUrl(cacheArea);
                ResJsonPacket resJson = CaCenterUtil.GetParkArea(ws_address, cacheArea.AppSecret, licensePlate, cacheArea.Protocol, cacheArea.AreaID);
                // On a failed reply the usual 0-to-1 mapping of the code applies.
                if (!resJson.Status)
                {
                    result.ErrCode = resJson.Code == 0 ? 1 : resJson.Code;
                    result.ErrMsg = resJson.Message;
                }
                else if (resJson.Data != null)
                {
                    // The model carries the corrected parkId. Each location field is filled only
                    // if its key is present in the reply.
                    ParkLocationModel model = new ParkLocationModel();
                    model.AreaID = parkId;
                    if (resJson.Data["areaNo"] != null)
                    {
                        model.AreaNo = resJson.Data["areaNo"].ToString();
                    }
                    if (resJson.Data["site"] != null)
                    {
                        model.Site = resJson.Data["site"].ToString();
                    }
                    if (resJson.Data["pAreaNo"] != null)
                    {
                        model.PAreaNo = resJson.Data["pAreaNo"].ToString();
                    }
                    result.Data2 = model;
                }
                else
                {
                    // A successful reply without data means the car is not in the park, and it is
                    // reported with code 700.
                    result.ErrCode = 700;
                    result.ErrMsg = "车不在场内";
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("从车场【{0}】获取停车位置【{1}】时出现错误：", parkId, licensePlate), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取停室外车位检测器置
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        public ResResult GetParkLocationOfPage(ParkLocationModel condition, DBQueryFormat queryFormat)
        {
            ResResult result = new ResResult();
            try
            {
                DBQueryResult<ParkLocationModel> qr = ParkLocationDao.GetParkLocationOfPage(condition, queryFormat);
                if (qr != null)
                {
                    if (qr.List != null && qr.List.Count > 0)
                    {
                        result.List = new List<ResultData>(qr.List);
                    }
                    result.RowIndex = qr.RowIndex;
                    result.Total = qr.Total;
                }
            }
            catch (Exception ex)
            {
                // Only ErrCode is set on failure; the exception message goes to the log and not to
                // ErrMsg.
                result.ErrCode = 1;
                Logger.GetRoot().Error(string.Format("分页获取停室外车位检测器置发生错误"), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取停车简报
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public ResResult GetParkDayBriefReport(int areaId, DateTime begin, DateTime end)
        {
            ResResult result = new ResResult();
            try
            {
                AreaParamsModel cacheArea = WSProxyFactory.GetAreaParams(areaId);
                string ws_address = WSProxyFactory.GetCenterServiceUrl(cacheArea);

                ResJsonPacket resJson = CaCenterUtil.GetParkDayBriefReport(ws_address, cacheArea.AppSecret, begin, end, cacheArea.Protocol, cacheArea.AreaID);
                // On a failed reply the center's code and message are copied into the result as
                // they come.
                if (resJson.Status)
                {
                    if (resJson.Data == null)
                    {
                        // A successful reply without data returns an empty result with ErrCode 0.
                        return result;
                    }
                    List<CarTrafficModel> models = new List<CarTrafficModel>();
                    CarTrafficModel model;
                    // Every listed key must be present and convertible in every row. A missing or
                    // malformed field in any row throws and fails the whole report through the
                    // catch below.
                    foreach (Newtonsoft.Json.Linq.JToken jToken in resJson.Data)
                    {
                        model = new CarTrafficModel();
                        model.stat_date = jToken["stat_date"].ToString();
                        model.cash = Convert.ToDecimal(jToken["cash"].ToString());
                        model.DiscountRate = Convert.ToDecimal(jToken["DiscountRate"].ToString());
                        model.Discount = Convert.ToDecimal(jToken["Discount"].ToString());
                        model.ScoreDiscount = Convert.ToDecimal(jToken["ScoreDiscount"].ToString());
                        model.MobileTimeAmount = Convert.ToDecimal(jToken["MobileTimeAmount"].ToString());
                        model.MobileScoreAmount = Convert.ToDecimal(jToken["MobileScoreAmount"].ToString());
                        model.MobileWXAmount = Convert.ToDecimal(jToken["MobileWXAmount"].ToString());
                        model.MobileAlipayAmount = Convert.ToDecimal(jToken["MobileAlipayAmount"].ToString());
                        model.POSAmount = Convert.ToDecimal(jToken["POSAmount"].ToString());
                        model.LastPaidAmount = Convert.ToDecimal(jToken["LastPaidAmount"].ToString());
                        model.SelfPayCount = Convert.ToInt32(jToken["SelfPayCount"].ToString());
                        model.InCount = Convert.ToInt32(jToken["InCount"].ToString());
                        model.OutCount = Convert.ToInt32(jToken["OutCount"].ToString());
                        model.DiscountAmount = Convert.ToDecimal(jToken["DiscountAmount"].ToString());
                        model.FreeAmount = Convert.ToDecimal(jToken["FreeAmount"].ToString());
                        model.Total = Convert.ToDecimal(jToken["Total"].ToString());
                        models.Add(model);
                    }

                    // As in the other list methods, List stays unset when no rows were converted.
                    if (models.Count > 0)
                    {
                        result.List = new List<ResultData>(models);
                    }
                }
                else
                {
                    result.ErrCode = resJson.Code;
                    result.ErrMsg = resJson.Message;
                }

            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "周简报记录获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定分区【{0}】的周简报失败", areaId), ex);
            }
            return result;
        }
    }
}
