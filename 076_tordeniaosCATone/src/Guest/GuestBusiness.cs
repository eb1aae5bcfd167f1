/*
 * Creates and approves visitor orders for a parking area, driven by that area's parameters from
 * WSProxyFactory. AddGuestOrder validates the request and then takes one of two paths. With no
 * approval needed, it registers the visitor with the central service right away and stores the
 * order as status 1. Otherwise it stores a pending order and either hands it to a third-party
 * approver or notifies the area administrator on a background thread. ConfirmGuestOrder later
 * approves or rejects a pending order inside transactions on two DAOs, and registers it centrally
 * on approval. Every path reads only the first entry of GuestList, so that list must not be empty.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.WSProxy;
using tordenia.os.CATone.Msg;
using tordenia.os.CATone.User;
using tordenia.os.Pub.SysType;
using tordenia.os.Util.CaCenter;
using tordenia.os.Park.Area;
using tordenia.os.Common;
using tordenia.os.CATone.Area;
using AreaDao = tordenia.os.CATone.Area.AreaDao;
using System.Threading;
using System.ServiceModel;

namespace tordenia.os.CATone.Guest
{
    /// <summary>
    /// Service for visitor orders; each instance keeps its own lazily created DAOs, while the
    /// order-number Random is shared by all instances.
    /// </summary>
    public class GuestBusiness : GuestService
    {
        /// <summary>
        /// One Random for all instances, so that keys created close together do not come from
        /// identically seeded generators; Random is not thread-safe, so NewOrderNo locks on it.
        /// </summary>
        private static readonly Random OrderNoRandom = new Random();

        /// <summary>
        /// A new order number: the current time followed by a random key from the shared Random.
        /// </summary>
        private static string NewOrderNo()
        {
            int RandKey;
            // The lock is needed because requests and the background threads started here can ask
            // for order numbers at the same time; Next(99999) yields 0 to 99998.
            lock (OrderNoRandom) RandKey = OrderNoRandom.Next(99999);
            // The key is appended to the format pattern itself; digits are not DateTime format
            // specifiers, so they are copied literally after the timestamp (key 4217 ends the
            // result with "4217").
            return DateTime.Now.ToString("yyyyMMddHHmmssms" + RandKey);
        }

        /// <summary>
        /// Backing fields for the properties below; each is filled by ObjectFactory.GetDao on its
        /// first read and then reused for the life of this instance.
        /// </summary>
        private GuestOrderDao _guestMapDao;
        private MsgDao _msgDao;
        private UserDao _userDao;
        private Pub.SysType.SysTypeDao _sysTypeDao;
        private AreaDao _areaDao;

        /// <summary>
        /// ConfirmGuestOrder begins, commits and rolls back transactions on this DAO through
        /// separate reads, so caching one instance is what keeps all of those calls on the same
        /// object.
        /// </summary>
        private GuestOrderDao GuestOrderDao
        {
            get
            {
                if (_guestMapDao == null)
                {
                    _guestMapDao = ObjectFactory.GetDao<GuestOrderDao>();
                }

                return _guestMapDao;
            }
        }

        /// <summary>
        /// Used for administrator lookups, creator lookups, and the member lookup on the
        /// park-booking background thread.
        /// </summary>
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
        /// Also cast to DaoBase by ConfirmGuestOrder, which needs the same instance for the whole
        /// transaction.
        /// </summary>
        private MsgDao MsgDao
        {
            get
            {
                if (_msgDao == null)
                {
                    _msgDao = ObjectFactory.GetDao<MsgDao>();
                }

                return _msgDao;
            }
        }

        /// <summary>
        /// Only used to turn an identity type number into its display name for park bookings.
        /// </summary>
        private Pub.SysType.SysTypeDao SysTypeDao
        {
            get
            {
                if (_sysTypeDao == null)
                {
                    _sysTypeDao = ObjectFactory.GetDao<Pub.SysType.SysTypeDao>();
                }

                return _sysTypeDao;
            }
        }

        /// <summary>
        /// Only used to record the area in the creator's history after a successful AddGuestOrder.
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

        /// <summary>
        /// 添加访客订单信息
        /// </summary>
        /// <param name="credentialType">操作人员访客登录类型</param>
        /// <param name="credential">操作人员访客登录证件号码</param>
        /// <returns></returns>
        public ResResult AddGuestOrder(int credentialType, string credential, GuestOrderModel guestOrder)
        {
            // The default result is returned unchanged on the pending path when no third-party
            // approval is involved, apart from Data2 and ErrCode 0.
            ResResult result = new ResResult();

            // Declared outside the first try so the second block can use it; the second block only
            // runs once the first block has set it without returning.
            AreaParamsModel areaParams = null;
            try
            {
                // A failure here, for example an unknown area, lands in the first catch and
                // returns ErrCode 1 before anything is stored.
                areaParams = WSProxyFactory.GetAreaParams(guestOrder.AreaID);
                // A caller value of 99 forces the no-approval path; any other value is replaced by
                // the area's own IsNeedApprove setting.
                if (guestOrder.IsNeedApprove == 99)
                {
                    guestOrder.IsNeedApprove = 0;
                }
                else
                {
                    guestOrder.IsNeedApprove = areaParams.IsNeedApprove;
                }

                // Staff-entered orders (IsGuestRequest false) must name a visited cell when the
                // area enables cells. InputVisitedCompany picks the test: a typed name when true,
                // a non-zero ID when false. For example, with the flag false and VisitedCellID 0,
                // the method returns code 1.
                if (!guestOrder.IsGuestRequest && areaParams.EnableVisitedCell && ((areaParams.InputVisitedCompany && string.IsNullOrEmpty(guestOrder.VisitedCellName)) || (!areaParams.InputVisitedCompany && guestOrder.VisitedCellID == 0)))
                {
                    return new ResResult(1, "受访单元不能为空");
                }

                // Same rule for the visited company; the same InputVisitedCompany flag controls
                // both checks.
                if (!guestOrder.IsGuestRequest && areaParams.EnableVisitedCompany  && ((areaParams.InputVisitedCompany && string.IsNullOrEmpty(guestOrder.GuestedCompanyName)) || (!areaParams.InputVisitedCompany && guestOrder.GuestedCompanyID == 0)))
                {
                    return new ResResult(1, "受访公司不能为空");
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取分区信息时出现错误"), ex);
                return result;
            }

            try
            {
                // Same-day areas ignore the requested window: a call at 14:05 gives a window from
                // 14:05 to 23:59:59 of that day.
                if (areaParams.VisitOnCurrentDay)
                {
                    DateTime today = DateTime.Now;
                    guestOrder.UsefulDate = today;
                    guestOrder.InvaliDate = new DateTime(today.Year, today.Month, today.Day, 23, 59, 59);
                }
                else if (areaParams.VisitorSingleDayBooking)
                {
                    // Compares calendar dates only, so 08:00 to 22:00 on one day passes and 22:00
                    // to 01:00 the next day returns code 533.
                    if (guestOrder.UsefulDate.Date != guestOrder.InvaliDate.Date)
                    {
                        return new ResResult(533, "启用时间与截止时间必须是同一天");
                    }
                }

                // The cause is built only from typed names. With both parts enabled it reads
                // "受访公司:A;受访单元:B"; when nothing is typed, the caller's ApplyCausation is kept.
                string apply = null;
                if (!guestOrder.IsGuestRequest && areaParams.EnableVisitedCompany && areaParams.InputVisitedCompany)
                {
                    apply = string.Format("受访公司:{0}", guestOrder.GuestedCompanyName);
                }

                if (!guestOrder.IsGuestRequest && areaParams.EnableVisitedCell && areaParams.InputVisitedCompany)
                {
                    if (apply != null)
                    {
                        apply += ";";
                    }
                    apply = string.Format("{0}受访单元:{1}", apply, guestOrder.VisitedCellName);
                }

                if (apply != null)
                {
                    guestOrder.ApplyCausation = apply;
                }

                // Fills CreateDate when it is missing or empty according to DateUtil.IsEmpty;
                // UpdateDate then defaults to that CreateDate.
                if (!guestOrder.CreateDate.HasValue || DateUtil.IsEmpty(guestOrder.CreateDate.Value))
                {
                    guestOrder.CreateDate = DateTime.Now;
                }

                if (!guestOrder.UpdateDate.HasValue || DateUtil.IsEmpty(guestOrder.UpdateDate.Value))
                {
                    guestOrder.UpdateDate = guestOrder.CreateDate;
                }

                // No-approval path: the central registration runs first and throws a CAException
                // on failure, which skips the local insert; on success it has set OrderNo, Qrcode
                // and possibly ParkBookingOrderNo.
                if (guestOrder.IsNeedApprove == 0)
                {
                    this.AddGuestOrder(credentialType, credential, guestOrder, areaParams, true);
                        
                    // Status 1 is set before the insert so the stored row and the notification
                    // below both see it.
                    guestOrder.OrderStatus = 1;
                    this.GuestOrderDao.AddGuestOrder(guestOrder);
                    result.Data2 = guestOrder;

                    //发送登记结果通知
                    SendGuestApprovalResultMessage(areaParams, guestOrder, null);
                }
                else
                {
                    // Approval path: the visitor is checked at the central service before anything
                    // is stored. Code 532 is turned into the fixed message "黑名单访客，禁止预约。", and any
                    // other failure keeps the service's code.
                    string centerUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);
                    ResJsonPacket validateGuest = CaCenterUtil.ValidateGuestInfo(centerUrl, areaParams.AppSecret, guestOrder.GuestList[0].IdentityType, guestOrder.GuestList[0].IdentityNo, guestOrder.GuestList[0].Mobile, areaParams.Protocol, areaParams.AreaID);
                    if (!validateGuest.Status )
                    {
                        if(validateGuest.Code==532)
                        {
                            Logger.GetRoot().Error(string.Format("访客校验失败：{0}", validateGuest.Message));
                            throw new CAException(532, "黑名单访客，禁止预约。");
                        }

                        Logger.GetRoot().Error(string.Format("访客校验失败：{0}", validateGuest.Message));
                        throw new CAException(validateGuest.Code, "访客校验失败");
                    }

                    // The central service has not issued a number or QR code yet, so the pending
                    // order gets a local time-based number and an empty Qrcode.
                    guestOrder.OrderNo = NewOrderNo();
                    guestOrder.Qrcode = "";

                    // Stored before routing, so the pending order exists locally even when the
                    // third-party call below reports an error.
                    this.GuestOrderDao.AddGuestOrder(guestOrder);

                    //判断是否需要发送第三方审核
                    if (areaParams.VisitorApprovalType == 8)
                    {
                        result = SendRequestToOther(credentialType, credential, "G", guestOrder, areaParams);
                        result.Data2 = guestOrder;
                    }
                    else
                    {
                        result.Data2 = guestOrder;
                        result.ErrCode = 0;

                        // The administrator notice runs on its own thread, so the response does
                        // not wait for message storage and SMS; SendGuestApplyMessage catches and
                        // logs its own errors.
                        Thread thread = new Thread(() =>
                        {
                            //发送申请通知到车场物业管理员
                            SendGuestApplyMessage(areaParams, guestOrder);
                        });

                        thread.Start();
                    }
                }
            }
            catch (CAException ex)
            {
                result = ex.ToResResult();
                Logger.GetRoot().Error(string.Format("添加访客订单信息时出现错误: {0}", ex.Message));
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("添加访客订单信息时出现错误"), ex);
            }

            // 记录最近使用车场信息
            if (result.ErrCode == 0 && guestOrder.CreateOperID > 0)
                {
                    try
                    {
                        AreaDao.InsertHistoryArea(guestOrder.CreateOperID, guestOrder.AreaID, false);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Warn(string.Format("无法为用户保存历史场区【用户={0}，场区={1}】", guestOrder.CreateOperID, guestOrder.AreaID), ex);
                    }
                }

            return result;
        }

        /// <summary>
        /// [内部程序调用]发送访客登记申请通知消息
        /// </summary>
        /// <param name="areaParams">场区参数</param>
        /// <param name="guestOrder">访客登记订单</param>
        private void SendGuestApplyMessage(AreaParamsModel areaParams, GuestOrderModel guestOrder)
        {
            // Kept outside the try because the SMS step below needs both the stored message and
            // the administrator.
            MsgModel msg = null;
            UserModel user = null;
            try
            {
                // 生成消息
                msg = MsgModel.GetFrom(areaParams, guestOrder);
                // The message must be stored first; if creating or storing it fails, the method
                // returns and no SMS is sent, because the SMS carries the message's text, type and
                // ID.
                MsgDao.AddMsg(msg);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("生成访客登记申请通知时出现错误[{0}->{1}]：", guestOrder.CreateOperName, guestOrder.GuestList[0].UserName), ex);
                return;
            }

            // 自动发送短信提醒，对车场管理员
            if (areaParams.EnableVisitorSms)
            {
                try
                {
                    // A failed lookup leaves user null, which silently skips the SMS below.
                    user = UserDao.GetUser(areaParams.UserID);
                }
                catch (Exception ex)
                {
                    // 如果物业管理员信息异常，忽略短信提醒
                    Logger.GetRoot().Error(string.Format("获取车场管理员用户信息时出现错误[{0}->{1}]：", guestOrder.CreateOperName, guestOrder.GuestList[0].UserName), ex);
                }

                if (user != null && !string.IsNullOrEmpty(user.Mobile))
                {
                    try
                    {
                        // The message type is sent as its decimal number ("D" format) together
                        // with the message ID.
                        SmsManager.GetSmsManager().SendSms(user.Mobile, SmsType.Visitor_Apply_NeedApprove, msg.ToString(), msg.MsgType.ToString("D"), msg.MsgID);
                    }
                    catch (Exception ex)
                    {
                        // 如果短信发送异常，忽略短信提醒
                        Logger.GetRoot().Error(string.Format("发送访客登记审核短信时出现错误[{0}->{1}->{2}]：", guestOrder.CreateOperName, guestOrder.GuestList[0].UserName, user.UserName), ex);
                    }
                }
            }
        }

        /// <summary>
        /// [内部程序调用]发送访客申请审核结果消息
        /// </summary>
        /// <param name="areaParams">场区参数</param>
        /// <param name="guestOrder">访客登记订单</param>
        /// <param name="msg">消息</param>
        private void SendGuestApprovalResultMessage(AreaParamsModel areaParams, GuestOrderModel guestOrder, MsgModel msg)
        {
            // 自动发送短信提醒
            UserModel user = null;
            // Requires a guest mobile number even on the status-2 branch, which sends to the
            // creator instead. Both branches also need the creator (CreateOperID) to have a mobile
            // number.
            if (areaParams.EnableVisitorSms && !string.IsNullOrEmpty(guestOrder.GuestList[0].Mobile))
            {
                try
                {
                    user = UserDao.GetUser(guestOrder.CreateOperID);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("获取访客用户信息时出现错误[{0}->{1}]：", guestOrder.CreateOperName, guestOrder.GuestList[0].UserName), ex);
                }

                if (user != null && !string.IsNullOrEmpty(user.Mobile))
                {
                    // Status 2 notifies the order's creator; any other status notifies the visitor
                    // and names the creator in the text.
                    if (guestOrder.OrderStatus == 2)
                    {
                        try
                        {
                            // CustomSms is used as a composite format string. On this branch {0}
                            // is the creator's name, {1} the guest's name, {2} AreaNo, {3} the
                            // message type and {4} the message ID; a malformed pattern throws and
                            // is only logged as a warning.
                            if (string.IsNullOrEmpty(guestOrder.CustomSms))
                            {
                                SmsManager.GetSmsManager().SendSms(user.Mobile, SmsType.Visitor_Apply_NotApproveOK, user.UserName, guestOrder.GuestList[0].UserName, areaParams.AreaNo, msg.MsgType.ToString("D"), msg.MsgID);
                            }
                            else
                            {
                                string sms = string.Format(guestOrder.CustomSms, user.UserName, guestOrder.GuestList[0].UserName, areaParams.AreaNo, msg.MsgType.ToString("D"), msg.MsgID);
                                SmsManager.GetSmsManager().SendSms(user.Mobile, sms);
                            }
                        }
                        catch (Exception ex)
                        {
                            // 发送出错，忽略
                            Logger.GetRoot().Warn(string.Format("发送访客登记失败通知短信时出现错误[{0}->{1}->{2}]：", guestOrder.CreateOperName, guestOrder.GuestList[0].UserName, user.UserName), ex);
                        }
                    }
                    else
                    {
                        try
                        {
                            if (string.IsNullOrEmpty(guestOrder.CustomSms))
                            {
                                // On this branch the arguments are: guest name, creator name,
                                // AreaNo, AreaID and AutoID, filling {0} to {4} of CustomSms.
                                SmsManager.GetSmsManager().SendSms(guestOrder.GuestList[0].Mobile, SmsType.Visitor_Apply_Approve, guestOrder.GuestList[0].UserName, user.UserName, areaParams.AreaNo, guestOrder.AreaID, guestOrder.AutoID);
                            }
                            else
                            {
                                string sms = string.Format(guestOrder.CustomSms, guestOrder.GuestList[0].UserName, user.UserName, areaParams.AreaNo, guestOrder.AreaID, guestOrder.AutoID);
                                SmsManager.GetSmsManager().SendSms(guestOrder.GuestList[0].Mobile, sms);
                            }
                        }
                        catch (Exception ex)
                        {
                            // 发送出错，忽略
                            Logger.GetRoot().Warn(string.Format("发送访客登记成功通知短信时出现错误[{0}->{1}->{2}]：", guestOrder.CreateOperName, guestOrder.GuestList[0].UserName, user.UserName), ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a visitor order into a free, valid park booking for the visitor's licence plate
        /// and returns it. Any failure is logged and returns null, so the caller links the booking
        /// only when one comes back.
        /// </summary>
        private Booking.BookingOrderModel AddParkBooking(GuestOrderModel guestOrder, AreaParamsModel areaParams)
        {
            try
            {
                //生成停车订单
                Booking.BookingOrderModel bookingOrder = new Booking.BookingOrderModel();
                bookingOrder.AreaID = guestOrder.AreaID;
                bookingOrder.Credential = guestOrder.LicensePlate;
                // Drops the seconds from both ends: a window ending at 23:59:59 is booked to
                // 23:59:00.
                bookingOrder.StartTime = guestOrder.UsefulDate.AddSeconds(-guestOrder.UsefulDate.Second);
                bookingOrder.EndTime = guestOrder.InvaliDate.AddSeconds(-guestOrder.InvaliDate.Second);
                bookingOrder.Receivable = 0;
                bookingOrder.PayAmount = 0;
                bookingOrder.Status = Booking.BookingOrderStatus.Valid;
                bookingOrder.Type = Booking.BookingOrderType.ParkBooking;
                bookingOrder.CreateOperID = guestOrder.CreateOperID;
                // The text shows the start as HH:mm of the truncated StartTime and the end as
                // HH:mm of InvaliDate.
                bookingOrder.TimeInterval = string.Format("{0}-{1}", bookingOrder.StartTime.ToString("HH:mm"), guestOrder.InvaliDate.ToString("HH:mm"));
                bookingOrder.BookingPerson = guestOrder.GuestList[0].UserName;
                bookingOrder.BookingPersonTel = guestOrder.GuestList[0].Mobile;
                // Default text, replaced by the SysType item name when IdentityType is non-zero
                // and a matching entry exists.
                bookingOrder.CertificateType = "证件类型";
                if (guestOrder.GuestList[0].IdentityType != 0)
                {
                    Pub.SysType.SysTypeModel sysType = SysTypeDao.GetSysTypeByItemID("IdentityType", guestOrder.GuestList[0].IdentityType);
                    if (sysType != null)
                    {
                        bookingOrder.CertificateType = sysType.ItemName;
                    }
                }
                bookingOrder.CertificateNo = guestOrder.GuestList[0].IdentityNo;
                bookingOrder.PersonPhotoType = null;
                bookingOrder.PersonPhoto = null;
                bookingOrder.PersonOpenID = null;

                // 重用原始入场预约逻辑
                Booking.BookingService service = ObjectFactory.GetService<Booking.BookingService>();
                // The caller reads OrderNo from this same object after the call returns.
                service.AddBookingOrderModel(bookingOrder, 0);

                // A Baidu push happens only when the area's Baidu config exists and enables guest
                // parking. It runs on its own thread, catches its own errors, and skips visitors
                // whose mobile does not match a member with a BaiduOpenID.
                if (areaParams.BaiduConfig != null && areaParams.BaiduConfig.EnableBaiduMapPark4Guest)
                {
                    Thread thread = new Thread(() =>
                    {
                        try
                        {
                            // 推送停车预约数据到百度
                            UserModel member = UserDao.GetUserByMobile(guestOrder.GuestList[0].Mobile);
                            if (member != null && !string.IsNullOrEmpty(member.BaiduOpenID))
                            {
                                CATone.Baidu.BaiduMapService baiduService = ObjectFactory.GetService<CATone.Baidu.BaiduMapService>();
                                baiduService.PushParkBookingOrder(areaParams.BaiduConfig.BaiduPartnerID, areaParams.BaiduConfig.BaiduPartnerSecret, new CATone.Baidu.BaiduBookingOrder(bookingOrder, member.BaiduOpenID));
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Warn("推送停车预约数据到百度时出现错误：", ex);
                        }

                    });
                    thread.Start();
                }

                return bookingOrder;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Warn("为访客添加停车预约订单时出现错误：", ex);
            }

            return null;
        }

        /// <summary>
        /// Registers GuestList[0] with the central service. The steps run in order: fetch the face
        /// image, apply the face rule, fall back on the identity number, call the service, then
        /// link an optional park booking. Success fills OrderNo and Qrcode; failure throws a
        /// CAException that callers map to their result. Both callers shown pass ignoreFace as
        /// true.
        /// </summary>
        public void AddGuestOrder(int credentialType, string credential, GuestOrderModel guestOrder, AreaParamsModel areaParams, bool ignoreFace)
        {
            string centerUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);

            //身份证号
            string identityNo = guestOrder.GuestList[0].IdentityNo;

            // A face URL takes priority: when the download succeeds it overwrites any FacePhoto
            // already present, and when it fails the existing FacePhoto stays and only a warning
            // is logged.
            if (!string.IsNullOrEmpty(guestOrder.GuestList[0].FacePhotoUrl))
            {
                try
                {
                    guestOrder.GuestList[0].FacePhoto = HttpHelper.GetImgBase64(guestOrder.GuestList[0].FacePhotoUrl);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn(string.Format("获取访客人脸图片base64数据时出现错误：{0}", guestOrder.GuestList[0].FacePhotoUrl), ex);
                }
            }

            // Only enforced when ignoreFace is false and the area requires a face; code 750 goes
            // back to the caller.
            if (!ignoreFace && string.IsNullOrEmpty(guestOrder.GuestList[0].FacePhoto) && areaParams.NeedGuestFace)
            {
                Logger.GetRoot().Error(string.Format("【{0}】必须录入人脸：{1},{2}", areaParams.AreaID, guestOrder.GuestList[0].UserName, guestOrder.GuestList[0].IdentityNo));
                throw new CAException(750, "必须录入人脸");
            }

            // Only the local copy changes: an empty identity number is replaced by the mobile
            // number, or by the literal "证件号" when both are empty, and the guest's IdentityNo
            // itself stays as it was.
            if (string.IsNullOrEmpty(identityNo))
            {
                //身份证为空时，使用手机号替代
                identityNo = !string.IsNullOrEmpty(guestOrder.GuestList[0].Mobile) ? guestOrder.GuestList[0].Mobile : "证件号";
            }
            ResJsonPacket packet = CaCenterUtil.AddGuestOrder(centerUrl,
                                                              areaParams.AppSecret,
                                                              credentialType,
                                                              credential,
                                                              guestOrder.GuestList[0].UserName,
                                                              guestOrder.GuestList[0].Gender,
                                                              guestOrder.GuestList[0].IdentityType,
                                                              identityNo,
                                                              guestOrder.GuestList[0].Mobile,
                                                              guestOrder.GuestCompany,
                                                              string.Empty,
                                                              guestOrder.ApplyCausation,
                                                              guestOrder.UsefulDate,
                                                              guestOrder.InvaliDate,
                                                              guestOrder.GuestList[0].FacePhoto,
                                                              guestOrder.GuestList[0].IdentityPhoto, 
                                                              guestOrder.GuestedCompanyID, 
                                                              guestOrder.VisitedCellID,
                                                              areaParams.Protocol,
                                                              areaParams.AreaID);

            if (packet.Status)
            {
                // The central service's order number and QR code replace whatever the order
                // carried, including a locally generated number set by ConfirmGuestOrder's earlier
                // insert.
                guestOrder.OrderNo = packet.Data["orderNo"].ToString();
                guestOrder.Qrcode = packet.Data["qrcode"].ToString();

                try
                {
                    // A failed park-booking link is only logged, so the central registration still
                    // counts as successful.
                    if (guestOrder.VisitByCar)
                    {
                        // 访客申请单 -> 停车预约订单 -> 访客申请与预约订单建立关系
                        Booking.BookingOrderModel booking = AddParkBooking(guestOrder, areaParams);

                        if (booking != null)
                        {
                            guestOrder.ParkBookingOrderNo = booking.OrderNo;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 发送出错，忽略
                    Logger.GetRoot().Warn("访客与停车预约联动时出现错误：", ex);
                }
            }
            else
            {
                Logger.GetRoot().Error(string.Format("访客登记到场区【{0}】失败：{1},{2},{3}", areaParams.AreaNo, guestOrder.GuestList[0].UserName, guestOrder.GuestList[0].IdentityNo, packet.Message));
                // Code 532 becomes the fixed message "黑名单访客，禁止预约。"; any other failure keeps the
                // central service's code and message.
                if (packet.Code == 532)
                {
                    throw new CAException(532, "黑名单访客，禁止预约。");
                }

                throw new CAException(packet.Code, packet.Message);
            }
        }

        /// <summary>
        /// 使用第三方审核申请
        /// </summary>
        /// <param name="credentialType"></param>
        /// <param name="credential"></param>
        /// <param name="orderType"></param>
        /// <param name="guestOrder"></param>
        /// <param name="areaParams"></param>
        /// <returns></returns>
        public ResResult SendRequestToOther(int credentialType, string credential, string orderType, GuestOrderModel guestOrder, AreaParamsModel areaParams)
        {
            // Sends the order to the area's third-party approval address under the administrator's
            // AppKey. Unlike the central registration, it sends IdentityNo as it stands, with no
            // mobile fallback.
            ResResult result = new ResResult();
            try
            {
                var model = UserDao.GetUser(areaParams.UserID);
                // Without an administrator or its Config there is no AppKey, so the fresh result
                // is returned untouched after a warning.
                if (model == null || model.Config == null)
                {
                    Logger.GetRoot().Warn(string.Format("未找到车场物业管理员或其未配置App密钥，无法发送访客预约到第三方审核。车场={0}，物业管理员={1}", areaParams.AreaID, areaParams.UserID));

                    return result;
                }

                if (!string.IsNullOrEmpty(guestOrder.GuestList[0].FacePhotoUrl))
                {
                    try
                    {
                        guestOrder.GuestList[0].FacePhoto = HttpHelper.GetImgBase64(guestOrder.GuestList[0].FacePhotoUrl);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Warn(string.Format("获取访客人脸图片base64数据时出现错误：{0}", guestOrder.GuestList[0].FacePhotoUrl), ex);
                    }
                }


                // The third-party order number is built from orderType ("G" when called from
                // AddGuestOrder) and the order's AutoID.
                string orderNo = ThirdAppUtil.GenerateGuestOrderNo(orderType, guestOrder.AutoID);

                result = ThirdAppUtil.AddGuestOrder(areaParams.VisitorOSApprovalAddress, areaParams.UserID, model.Config.AppKey,
                                                        areaParams.AreaID, credentialType, credential,
                                                        guestOrder.GuestList[0].UserName, guestOrder.GuestList[0].Gender,
                                                        guestOrder.GuestList[0].IdentityType, guestOrder.GuestList[0].IdentityNo,
                                                        guestOrder.GuestList[0].Mobile, guestOrder.GuestCompany,
                                                        string.Empty, guestOrder.ApplyCausation, guestOrder.UsefulDate, guestOrder.InvaliDate,
                                                        guestOrder.GuestList[0].FacePhoto, guestOrder.GuestList[0].IdentityPhoto, guestOrder.GuestedCompanyID
                                                        , guestOrder.VisitedCellID, orderNo);

            }
            catch (CAException ex)
            {
                result = ex.ToResResult();
                Logger.GetRoot().Error(string.Format("向第三方审核地址发送访客登记审核申请时出现错误：{0}", ex.Message));
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("向第三方审核地址发送访客登记审核申请时出现错误"), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取访客订单信息
        /// </summary>
        /// <param name="autoID">访客全局编号</param>
        /// <returns>
        /// Data {访客订单}
        /// </returns>
        public ResResult GetGuestOrder(long autoID)
        {
            // A DAO exception is logged with the ID and returned as ErrCode 1.
            ResResult result = new ResResult();

            try
            {
                result.Data2 = GuestOrderDao.GetGuestOrder(autoID);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取访客订单信息【{0}】时出现错误", autoID), ex);
            }

            return result;
        }

        /// <summary>
        /// 车场管理员确认访客订单生效
        /// </summary>
        /// <param name="autoID">访客编号</param>
        /// <param name="orderStatus">1,通过;2,不通过</param>
        /// <returns></returns>
        public ResResult ConfirmGuestOrder(int msgId, long autoID, int orderStatus)
        {
            // Applies an administrator's decision to a pending order. Both DAO transactions begin
            // before any work and are committed together only when ErrCode is 0; otherwise both
            // roll back. A msgId of 0 or less means no message is involved.
            ResResult result = new ResResult();
            MsgModel msg = null;

            ((DaoBase)GuestOrderDao).BeginTransaction();
            ((DaoBase)MsgDao).BeginTransaction();
            try
            {
                if (msgId > 0)
                {
                    msg = MsgDao.GetMsg(msgId);
                }
                // A missing order, area or user throws here and is reported as ErrCode 1 with a
                // rollback.
                var model = GuestOrderDao.GetGuestOrder(autoID);
                var areaParams = WSProxyFactory.GetAreaParams(model.AreaID);
                var user = UserDao.GetUser(model.CreateOperID);

                // Set before the central call and the notification, because the notifier picks its
                // recipient from OrderStatus.
                model.OrderStatus = orderStatus;

                // The fallback number stored for any decision other than approval; approval
                // replaces it with the central service's OrderNo.
                string orderNo = NewOrderNo();

                // A positive msgId whose message is gone stops the decision with ErrCode 1, which
                // rolls back.
                if (msgId > 0 && msg == null)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "消息已不存在";
                }
                else
                {
                    // 如果成功后生成申请码，回复成功消息
                    CatMsgSourceStatus sourceStatus = CatMsgSourceStatus.NeedApproval;
                    // Maps the decision onto the message: 1 becomes Approval, 2 becomes
                    // RejectApproval, and anything else stays NeedApproval.
                    if (orderStatus == 1)
                    {
                        // 成功
                        sourceStatus = CatMsgSourceStatus.Approval;
                    }
                    else if (orderStatus == 2)
                    {
                        // 拒绝
                        sourceStatus = CatMsgSourceStatus.RejectApproval;
                    }

                    if (orderStatus == 1)
                    {
                        // 成功则调用中央服务安装访客登记单
                        AddGuestOrder(1, user.Mobile, model, areaParams, true);

                        orderNo = model.OrderNo;
                    }

                    GuestOrderDao.ConfirmGuestOrder(autoID, orderNo, orderStatus, model.ParkBookingOrderNo);

                    MsgDao.UpdateMsgStatus(msgId, CatMsgStatus.Processed, sourceStatus);

                    // A new result message is created and stored in the same transaction, and its
                    // type and ID feed the status-2 SMS.
                    msg = MsgModel.GetFrom2(areaParams, model);
                    MsgDao.AddMsg(msg);

                    result.Data2 = model;
                    result.ErrCode = 0;

                    SendGuestApprovalResultMessage(areaParams, model, msg);
                }
            }
            catch (CAException ex)
            {
                result = ex.ToResResult();
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("车场管理员审批访客登记信息【{0}】时出现错误", autoID), ex);
            }

            // The decision, the message status update and the new message are kept or discarded
            // together.
            if (result.ErrCode == 0)
            {
                ((DaoBase)GuestOrderDao).CommitTransaction();
                ((DaoBase)MsgDao).CommitTransaction();
            }
            else
            {
                ((DaoBase)GuestOrderDao).RollbackTransaction();
                ((DaoBase)MsgDao).RollbackTransaction();
            }

            return result;
        }

        /// <summary>
        /// 获取用户署的所有访客信息
        /// </summary>
        /// <param name="guestedUserID">被访访客编号</param>
        /// <returns>
        /// List<GuestOrderModel> {访客订单列表}
        /// </returns>
        public ResResult GetGuestOrderList(int guestedUserID, DBQueryFormat queryFormat = null)
        {
            // Returns the visitor orders of one visited user; each GuestOrderModel is copied into
            // a list of ResultData.
            ResResult result = new ResResult();

            try
            {
                List<GuestOrderModel> guestOrderList = GuestOrderDao.GetGuestOrderList(guestedUserID);
                // A null DAO result leaves result.List unset rather than empty.
                if (guestOrderList != null)
                {
                    result.List = new List<ResultData>(guestOrderList);
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取被访用户【{0}】的所有访客订单信息时出现错误", guestedUserID), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取所有访客的登记单列表
        /// </summary>
        /// <param name="model">登记单查询条件</param>
        /// <param name="rowCount">每页显示行数</param>
        /// <param name="pageNo">页码</param>
        /// <returns></returns>
        public ResResult GetGuestOrderByModel(GuestOrderModel model, int rowCount, int pageNo)
        {
            // Passes the filter model and paging values straight to the DAO; as above, a null list
            // leaves result.List unset.
            ResResult result = new ResResult();

            try
            {
                List<GuestOrderModel> guestOrderList = GuestOrderDao.GetGuestOrderByModel(model, rowCount, pageNo);
                if (guestOrderList != null)
                {
                    result.List = new List<ResultData>(guestOrderList);
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取所有访客订单信息时出现错误"), ex);
            }

            return result;
        }

        /// <summary>
        /// 人脸识别预校验
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="facePhotoBase64"></param>
        /// <param name="facePhotoUrl"></param>
        /// <returns></returns>
        public ResResult ValidateFace(int areaId, string facePhotoBase64, string facePhotoUrl)
        {
            // At least one input is required; base64 data is used when present, and the URL is
            // downloaded only when base64 is empty.
            if (string.IsNullOrEmpty(facePhotoBase64) && string.IsNullOrEmpty(facePhotoUrl)) 
            {
                return new ResResult(1, "人脸图片数据和URL必须输入一个");
            }

            // Area lookup errors here are not caught and propagate to the caller.
            AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
            var centerUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);
            if (string.IsNullOrEmpty(facePhotoBase64))
            {
                try
                {
                    facePhotoBase64 = HttpHelper.GetImgBase64(facePhotoUrl);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("获取人脸图片数据时出现错误：{0}", facePhotoUrl), ex);
                    
                    return new ResResult(1, "获取人脸图片数据时出现错误");
                }

            }

            var resp = CaCenterUtil.ValidateFace(centerUrl, areaParams.AppSecret, facePhotoBase64,areaParams.Protocol, areaParams.AreaID);
            ResResult result = new ResResult();
            if (!resp.Status)
            {
                // A failure reported with code 0 becomes 1 so it never reads as success; any other
                // code, for example 5, is kept as it is.
                result.ErrCode = resp.Code == 0 ? 1 : resp.Code;
                result.ErrMsg = resp.Message;
            }

            return result;
        }
    }
}
