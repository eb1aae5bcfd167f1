/*
 * Implements parking-booking operations on top of a central service reached through CaCenterUtil,
 * a local booking-order store, and message and SMS notification. Each public method looks up the
 * area's parameters with WSProxyFactory.GetAreaParams and derives the center URL from them. It
 * then calls the center or the DAO and wraps the outcome in a ResResult, turning exceptions into
 * ResultCode.Exception with the exception text instead of throwing. Creating an order contacts the
 * center first, writes the local row only after the center accepts it, and then records a message
 * and may send an SMS. Status changes run inside a transaction on the cached BookingOrderDao and
 * are committed or rolled back according to the center's reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using tordenia.os.Util;
using tordenia.os.Park;
using tordenia.os.Park.Area;
using tordenia.os.Park.Booking;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Operator;
using tordenia.os.Acss;
using tordenia.os.Util.CaCenter;
using tordenia.os.CATone.Msg;
using tordenia.os.CATone.User;
using tordenia.os.CATone.Controller;
using tordenia.os.CATone.Server;
using tordenia.os.Common;
using ImageConvertUtil = ALROREN.AM.Unity.Common.ImageConvertUtil;

namespace tordenia.os.CATone.Booking
{
    /// <summary>
    /// Its only state is the two DAOs, each created on first use and then reused by every method of
    /// the same instance.
    /// </summary>
    public class BookingBusiness : BookingService
    {
        /// <summary>
        /// Backing field for the BookingOrderDao property; it stays null until the property is
        /// first read.
        /// </summary>
        private BookingOrderDao _bookingMapDao = null;
        private MsgDao _msgDao = null;

        /// <summary>
        /// 预约订单数据访问对象
        /// </summary>
        private BookingOrderDao BookingOrderDao
        {
            get
            {
                // The DAO is created once and cached, so BeginTransaction, the reads and updates,
                // and CommitTransaction or RollbackTransaction in UpdateBookingOrderStatus all run
                // on the same DAO object.
                if (_bookingMapDao == null)
                {
                    _bookingMapDao = ObjectFactory.GetDao<BookingOrderDao>();
                }
                return _bookingMapDao;
            }
        }

        private MsgDao MsgDao
        {
            get
            {
                // Created and cached the same way as BookingOrderDao; it is used only to store the
                // notification messages built after booking changes.
                if (_msgDao == null)
                {
                    _msgDao = ObjectFactory.GetDao<MsgDao>();
                }
                return _msgDao;
            }
        }

        /// <summary>
        /// 获取预约人照片在程序目录下的完整路径
        /// </summary>
        private static string GetPersonPhotoPath(string personPhoto)
        {
            // Resolves a stored relative photo path against the application directory and throws
            // ArgumentException when the result lands outside that directory, so photo reads stay
            // under the program folder.
            string baseDir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            // The trailing separator matters for the prefix check: with a base of C:\app and no
            // separator, C:\app2\x.jpg would also start with C:\app and be accepted.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            // GetFullPath collapses ".." segments before the check, and Combine returns a rooted
            // argument unchanged. For example, photos/a.jpg resolves under the base, while
            // ../x.jpg or an absolute path from another folder is rejected.
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, personPhoto));
            // The prefix comparison ignores case, so a differently cased spelling of the base
            // directory still counts as inside it.
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("预约人照片路径无效");
            }
            return fullPath;
        }

        #region 停车预约配置

        /// <summary>
        /// 获取指定分区的停车预约配置
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public ResResult GetBookingConfig(int areaId)
        {
            ResResult rr = new ResResult();
            try
            {
                // The area parameters supply the app secret, protocol and area ID that every
                // center request in this class is called with.
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);

                string centerUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);
                ResJsonPacket res = CaCenterUtil.GetBookingConfig(centerUrl, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);
                if (res.Status)
                {
                    // An empty bookingType means the center holds no booking setup for the area.
                    // It is reported as an exception-coded result and logged. A non-numeric value
                    // would instead fail in int.Parse and be reported through the catch below.
                    if (res.Data["bookingType"].ToString() == "") {
                        rr.ErrCode = (int)ResultCode.Exception;
                        rr.ErrMsg ="车场的预约配置参数缺失";
                        Logger.GetRoot().Error(rr.ErrMsg);
                        return rr;
                    }
                    BookingConfigModel bookingConfig = new BookingConfigModel();
                    // The center's numeric code is cast straight to BookingType.
                    bookingConfig.BookingType = (BookingType)int.Parse(res.Data["bookingType"].ToString());
                    // An empty chargeMoney leaves Receivable at the model's default value;
                    // otherwise the text must parse as a decimal or the catch reports the error.
                    if (res.Data["chargeMoney"].ToString()!=""){
                        bookingConfig.Receivable =decimal.Parse(res.Data["chargeMoney"].ToString());
                    }
                    // The receivable bounds and the start-time rule are fixed here rather than
                    // read from the center: both bounds are zero, and booking starts from the
                    // current time.
                    bookingConfig.MaxReceivable = 0m;
                    bookingConfig.MinReceivable = 0m;
                    if (res.Data["validBookingTime"].ToString()!=""){
                        bookingConfig.ValidBookingTime = int.Parse(res.Data["validBookingTime"].ToString());
                    }
                    bookingConfig.BookingStartTime = BookingStartTimeType.CurrentTime;

                    // On success the config is returned in Data2. On a center failure Data2 is
                    // left unset, and the center's code and message are passed through.
                    rr.Data2 = bookingConfig;
                }
                else
                {
                    rr.ErrCode = res.Code;
                    rr.ErrMsg = res.Message;
                }
            }
            catch (Exception ex)
            {
                rr.ErrCode = (int)ResultCode.Exception;
                rr.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取分区【{0}】的预约配置时出现错误", areaId), ex);
            }
            return rr;
        }

        #endregion

        #region 指定时段剩余可预约车位

        /// <summary>
        /// 获取指定日期范围内各个时段剩余可预约车位
        /// </summary>
        /// <param name="areaId">分区ID</param>
        /// <param name="startDate">起始日期</param>
        /// <param name="days">预约天数</param>
        /// <returns></returns>
        public ResResult GetBerthOfDays(int areaId, DateTime startDate, int days)
        {
            ResResult rr = new ResResult();
            // List is set before any call so that every return path, success or failure, hands
            // back a list rather than null.
            rr.List = new List<ResultData>();

            try
            {
                // The time of day is dropped so that the generated dates compare equal to the
                // date-only OrderDate values when matching days below.
                DateTime sDate = new DateTime(startDate.Year, startDate.Month, startDate.Day);
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);

                string centerUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);
                ResJsonPacket res = CaCenterUtil.GetBerthOfDays(centerUrl, areaParams.AppSecret, sDate, days, areaParams.Protocol, areaParams.AreaID);
                if (res.Status)
                {
                    List<BookingBerthOfDaysModel> bookingBerthOfDaysList = new List<BookingBerthOfDaysModel>(); ;
                    
                    JsonSerializer serializer = new JsonSerializer();

                    string json = res.Data.ToString(Formatting.None);

                    // The center's data is serialized back to compact JSON and deserialized into
                    // berth models, one entry per time interval per date.
                    List<BookingBerthModel> bookingBerths = ObjectFactory.JsonDeserializeWithFormat<List<BookingBerthModel>>(json);


                    List<DateTime> dateLists = new List<DateTime>();
                    // A negative day count means a range that ends just before the start date. For
                    // example, start 10th with days = -3 gives 7th, 8th and 9th; days = 3 gives
                    // 10th, 11th and 12th; days = 0 gives no dates, so every interval gets an
                    // empty Days list.
                    int dayAbs = (days < 0) ? -1 * days : days;
                    DateTime sd = (days < 0) ? sDate.AddDays(days) : sDate;
                    for (int d = 0; d < dayAbs; d++)
                    {
                        dateLists.Add(sd.AddDays(d));
                    }

                    //按时段分解嵌套数据
                    var bbm = bookingBerths.Where(m => !string.IsNullOrEmpty(m.TimeInterval)).GroupBy(member => member.TimeInterval);
                    
                    foreach (var b in bbm)
                    {
                        BookingBerthOfDaysModel tmpBerthOfDays= new BookingBerthOfDaysModel();
                        tmpBerthOfDays.TimeInterval = b.Key;
                        tmpBerthOfDays.Days = new List<BookingBerthModel>();

                        // Collects every entry of the current interval, the same set as the group,
                        // for the per-date lookup.
                        List<BookingBerthModel> tmpBookingBerthOfDays = bookingBerths.Where(bi => (bi.TimeInterval == tmpBerthOfDays.TimeInterval)).ToList();

                        foreach (DateTime dateItem in dateLists)
                        {
                            // Dates match by exact DateTime equality, so a center OrderDate
                            // carrying a time of day would not match and would fall into the
                            // fill-in branch.
                            BookingBerthModel tmpBerth=tmpBookingBerthOfDays.FirstOrDefault(a=>(a.OrderDate.HasValue && a.OrderDate.Value==dateItem &&  a.TimeInterval==tmpBerthOfDays.TimeInterval));
                            if (tmpBerth!=null){
                                tmpBerthOfDays.Days.Add(new BookingBerthModel(){TimeInterval = tmpBerthOfDays.TimeInterval,
                                                                                AvailibleCount=tmpBerth.AvailibleCount,
                                                                                BookCount =tmpBerth.BookCount,
                                                                                LeftCount =tmpBerth.LeftCount,
                                                                                OrderDate = dateItem,
                                                                                ShortDay = dateItem.ToString("MM-dd"),
                                                                                WeekName= GetWeekName(dateItem.DayOfWeek)});
                            }else{
                                // A date the center did not report is filled in with the
                                // interval's first entry's AvailibleCount, zero bookings and left
                                // equal to available. Index 0 always exists because every group
                                // has at least one entry.
                                tmpBerthOfDays.Days.Add(new BookingBerthModel() { TimeInterval = tmpBerthOfDays.TimeInterval,
                                    AvailibleCount = tmpBookingBerthOfDays[0].AvailibleCount,
                                    BookCount = 0,
                                    LeftCount = tmpBookingBerthOfDays[0].AvailibleCount,
                                    OrderDate = dateItem,
                                    ShortDay = dateItem.ToString("MM-dd"),
                                    WeekName = GetWeekName(dateItem.DayOfWeek)
                                });
                            }
                        }
                        bookingBerthOfDaysList.Add(tmpBerthOfDays);
                    }

                    //数据集
                    rr.List = new List<ResultData>(bookingBerthOfDaysList);
                }
                else
                {
                    // On center failure the result keeps an empty list while passing through the
                    // center's error code and message.
                    rr.List = new List<ResultData>(new List<BookingBerthOfDaysModel>());
                    rr.ErrCode = res.Code;
                    rr.ErrMsg = res.Message;
                }
            }
            catch (Exception ex)
            {
                rr.List = new List<ResultData>(new List<BookingBerthOfDaysModel>());
                rr.ErrCode = (int)ResultCode.Exception;
                rr.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取分区【{0}】的指定日期范围内各个时段剩余可预约车位信息时出现错误", areaId), ex);
            }
            return rr;
        }

        public string GetWeekName(DayOfWeek d)
        { 
            // Every DayOfWeek value has a case, so the returned Chinese weekday label is never
            // left empty for a real date.
            string w=string.Empty;
            switch(d){
                case DayOfWeek.Friday:
                    w="周五";
                    break;
                case DayOfWeek.Monday:
                    w = "周一";
                    break;
                case DayOfWeek.Saturday:
                    w = "周六";
                    break;
                case DayOfWeek.Sunday:
                    w = "周日";
                    break;
                case DayOfWeek.Thursday:
                    w = "周四";
                    break;
                case DayOfWeek.Tuesday:
                    w = "周二";
                    break;
                case DayOfWeek.Wednesday:
                    w = "周三";
                    break;
            }
            return w;
        }

        #endregion

        #region 获取预约订单

        public ResResult GetBookingOrder(int areaId, BookingOrderType type, string orderNo)
        {
            ResResult rr = new ResResult();
            try
            {
                // Reads only the local store and makes no center call; whatever the DAO returns is
                // placed in Data2.
                rr.Data2 = BookingOrderDao.GetBookingOrder(areaId, type, orderNo);
            }
            catch (Exception ex)
            {
                rr.ErrCode = (int)ResultCode.Exception;
                rr.ErrMsg = "预约订单获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定分区【{0}】类型为【{1}】的预约订单【{2}】时出现错误", areaId, type, orderNo), ex);
            }
            return rr;
        }

        public ResResult GetBookingOrderList(BookingOrderModel condition, DBQueryFormat queryFormat = null)
        {
            ResResult rr = new ResResult();
            try
            {
                // The condition and optional query format are passed straight through to the DAO
                // for filtering and paging.
                DBQueryResult<BookingOrderModel> result = BookingOrderDao.GetBookingOrderList(condition, queryFormat);
                if (result != null)
                {
                    // List is assigned only when rows come back. RowIndex and Total are copied
                    // whenever the DAO returns a result, so paging information is available even
                    // for an empty page.
                    if (result.List != null && result.List.Count > 0)
                    {
                        rr.List = new List<ResultData>(result.List);
                    }
                    rr.RowIndex = result.RowIndex;
                    rr.Total = result.Total;
                }
            }
            catch (Exception ex)
            {
                rr.ErrCode = (int)ResultCode.Exception;
                rr.ErrMsg = "预约订单列表获取失败: " + ex.Message;
                // A null condition is logged as area 0 so that the log call itself cannot fail.
                Logger.GetRoot().Error(string.Format("获取指定分区【{0}】的预约订单列表时出现错误", condition == null ? 0 : condition.AreaID), ex);
            }
            return rr;
        }

        #endregion

        #region 添加预约订单

        public ResResult AddBookingOrder(int areaId, int userId, string licensePlate, DateTime startTime, DateTime endTime, string timeInterval, decimal receivable, decimal payAmount)
        {
            // Builds a model from the plain arguments with status Valid. Person, certificate and
            // photo fields stay unset.
            BookingOrderModel model = new BookingOrderModel();
            
            model.AreaID = areaId;
            model.Credential = licensePlate;
            model.StartTime = startTime;
            model.EndTime = endTime;
            model.Receivable = receivable;
            model.PayAmount = payAmount;
            model.Status = BookingOrderStatus.Valid;
            model.CreateOperID = userId;
            model.TimeInterval = timeInterval;
            // Source type 0 is passed, so if the area requires external approval this order is
            // forwarded to the other server instead of the center.
            return AddBookingOrderModel(model,0);
        }

        /// <summary>
        /// 将预约订单数据发送给其他应用服务器
        /// </summary>
        /// <param name="bookingOrder">预约订单信息</param>
        /// <param name="areaParams">预约订单所属分区相关参数</param>
        /// <returns></returns>
        private ResResult SendBookingOrderToOther(BookingOrderModel bookingOrder, AreaParamsModel areaParams)
        {
            ResResult rr = null;
            try
            {
                // Optional fields are added only when non-empty, so the receiving server sees them
                // as absent rather than as empty strings.
                JObject jsonObject = new JObject();
                jsonObject["licensePlate"] = bookingOrder.Credential;
                jsonObject["startTime"] = DateUtil.Format(bookingOrder.StartTime);
                jsonObject["endTime"] = DateUtil.Format(bookingOrder.EndTime);
                jsonObject["timeInterval"] = bookingOrder.TimeInterval;
                if (!string.IsNullOrEmpty(bookingOrder.BookingPerson))
                {
                    jsonObject["personName"] = bookingOrder.BookingPerson;
                }
                if (!string.IsNullOrEmpty(bookingOrder.BookingPersonTel))
                {
                    jsonObject["personTel"] = bookingOrder.BookingPersonTel;
                }
                if (!string.IsNullOrEmpty(bookingOrder.CertificateType))
                {
                    jsonObject["identityType"] = bookingOrder.CertificateType;
                }
                if (!string.IsNullOrEmpty(bookingOrder.CertificateNo))
                {
                    jsonObject["identityNo"] = bookingOrder.CertificateNo;
                }
                if (!string.IsNullOrEmpty(bookingOrder.PersonPhoto))
                {
                    // The photo file is read and Base64-encoded at send time. An invalid path or
                    // unreadable image ends in the catch below, and the order is not sent.
                    jsonObject["photo"] = ImageConvertUtil.ImageToBase64String(GetPersonPhotoPath(bookingOrder.PersonPhoto));
                }
                if (!string.IsNullOrEmpty(bookingOrder.PersonPhotoType))
                {
                    jsonObject["photoType"] = bookingOrder.PersonPhotoType;
                }
                if (!string.IsNullOrEmpty(bookingOrder.PersonOpenID))
                {
                    jsonObject["openId"] = bookingOrder.PersonOpenID;
                }
                UserDao userDao = ObjectFactory.GetDao<UserDao>();
                // The area's user record supplies the app key that SendHttpRequest is called with,
                // alongside the area's configured approval address.
                UserModel user = userDao.GetUser(areaParams.UserID);

                ServerService ss = ObjectFactory.GetService<ServerService>();
                ResJsonPacket jsonPacket = ss.SendHttpRequest(areaParams.UserID, user.Config.AppKey, areaParams.AreaID, areaParams.BookingConfig.OtherApprovedAddress, jsonObject, 10000);
                if (!jsonPacket.Status)
                {
                    // A failure that reports code 0 is mapped to ResultCode.Exception so that the
                    // failed result never carries a zero error code.
                    rr = new ResResult(jsonPacket.Code == 0 ? (int)ResultCode.Exception : jsonPacket.Code, jsonPacket.Message);
                    Logger.GetRoot().Error(string.Format("【{0}】停车预约订单发送失败: {1}", bookingOrder.Credential, rr.ErrMsg));
                }
                else
                {
                    // Success is also returned with a non-zero code, 720, and a "waiting for
                    // review" message. Nothing is stored locally or sent to the center here, so
                    // callers must treat 720 as an accepted submission rather than an error.
                    rr = new ResResult(720, "停车预约提交成功，请等待系统审核");
                    Logger.GetRoot().Error(string.Format("【{0}】停车预约提交成功，请等待系统审核。", bookingOrder.Credential));
                }
            }
            catch (Exception ex)
            {
                rr = new ResResult((int)ResultCode.Exception, "停车预约订单发送时出现错误: " + ex.Message);
                Logger.GetRoot().Error("停车预约订单发送时出现错误: ", ex);
            }
            return rr;
        }

        /// <summary>
        /// 添加预约信息
        /// </summary>
        /// <param name="bookingOrder">预约订单信息</param>
        /// <param name="sourceType">订单来源。0 - 微信小程序；1 - 第三方微信公众号；2 - 自据机系统管理员端平板</param>
        public ResResult AddBookingOrderModel(BookingOrderModel bookingOrder, int sourceType)
        {
            // A null order returns immediately with an exception-coded result before any lookup.
            if (bookingOrder == null)
            {
                return new ResResult((int)ResultCode.Exception, "参数为空");
            }

            ResResult rr = new ResResult();
            //获取场区，微信提交需要验证场区的停车预约模块功能权限
            AreaParamsModel areaParams = null;
            bool statusBooking = false;
            try
            {
                // An unknown area or a failed lookup returns early, before any center call, local
                // write or notification.
                areaParams = WSProxyFactory.GetAreaParams(bookingOrder.AreaID);
                if (areaParams == null)
                {
                    Logger.GetRoot().Error(string.Format("停车预约订单所属场区[{0}]不存在。", bookingOrder.AreaID));
                    return new ResResult((int)ResultCode.Exception, "停车预约订单所属场区不存在");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("添加停车预约订单信息时出现错误"), ex);
                return new ResResult((int)ResultCode.Exception, "停车预约订单添加失败: " + ex.Message);
            }

            //订单数据交由其他应用服务器处理
            if (sourceType == 0 && (areaParams.BookingConfig != null && areaParams.BookingConfig.NeedOtherApprove))
            {
                return SendBookingOrderToOther(bookingOrder, areaParams);
            }

            try
            {
                string centerUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);

                string photo = null;
                if (!string.IsNullOrEmpty(bookingOrder.PersonPhoto))
                {
                    // Backslashes are turned into forward slashes before resolving the path. The
                    // normalized value is also what later gets saved in the local row.
                    bookingOrder.PersonPhoto = bookingOrder.PersonPhoto.Replace("\\", "/");
                    photo = ImageConvertUtil.ImageToBase64String(GetPersonPhotoPath(bookingOrder.PersonPhoto));
                }

                ResJsonPacket jsonPacket = new ResJsonPacket();
                // A caller-supplied Valid status maps to 1 and any other status to 2; the
                // admin-approval branch below replaces this value.
                int approveStatus = bookingOrder.Status == BookingOrderStatus.Valid ? 1 : 2;

                // When admin approval is configured, the order is forced into Approve status and
                // tagged with the configured admin number. It is sent through
                // AddBookingOrderValid, which takes the numeric Approve value and no VisitReason.
                if (areaParams.BookingConfig != null && areaParams.BookingConfig.NeedAdminApprove)
                {
                    bookingOrder.Status = BookingOrderStatus.Approve;
                    bookingOrder.ApproveCatoneNo = areaParams.BookingConfig.AdminCatoneNo;
                    approveStatus = (int)bookingOrder.Status;
                    jsonPacket = CaCenterUtil.AddBookingOrderValid(centerUrl, areaParams.AppSecret, bookingOrder.Credential, bookingOrder.StartTime, bookingOrder.EndTime, bookingOrder.TimeInterval, bookingOrder.Validity, bookingOrder.ControllerNo,
                        bookingOrder.BookingPerson, bookingOrder.BookingPersonTel, bookingOrder.CertificateType, bookingOrder.CertificateNo, photo,
                        bookingOrder.PersonPhotoType, bookingOrder.PersonOpenID, bookingOrder.NeedLock, approveStatus, bookingOrder.ShowBookingController, areaParams.Protocol, areaParams.AreaID);
                }
                else
                {
                    // Without admin approval, the order goes through AddBookingOrder with the
                    // status code computed above and the visit reason.
                    jsonPacket = CaCenterUtil.AddBookingOrder(centerUrl, areaParams.AppSecret, bookingOrder.Credential, bookingOrder.StartTime, bookingOrder.EndTime, bookingOrder.TimeInterval, bookingOrder.Validity, bookingOrder.ControllerNo,
                        bookingOrder.BookingPerson, bookingOrder.BookingPersonTel, bookingOrder.CertificateType, bookingOrder.CertificateNo, photo,
                        bookingOrder.PersonPhotoType, bookingOrder.PersonOpenID, bookingOrder.NeedLock, approveStatus, bookingOrder.VisitReason, bookingOrder.ShowBookingController, areaParams.Protocol, areaParams.AreaID);
                }

                // 停车预约审批通过时，APP需要获取的返回参数有：inControllerNames、outControllerNames
                if (jsonPacket.Status)
                {
                    //本地数据库插入成功状态：
                    statusBooking = true;

                    int tmpOperID = 0;
                    // Each returned field is copied only when present in the reply, leaving the
                    // model's existing value otherwise.
                    if (jsonPacket.Data["orderno"] != null)
                    {
                        bookingOrder.OrderNo = jsonPacket.Data["orderno"].ToString();
                    }
                    if (jsonPacket.Data["inControllerNames"] != null)
                    {
                        bookingOrder.InControllerNames = jsonPacket.Data["inControllerNames"].ToString();
                    }
                    if (jsonPacket.Data["outControllerNames"] != null)
                    {
                        bookingOrder.OutControllerNames = jsonPacket.Data["outControllerNames"].ToString();
                    }
                    // When the center supplies no order number, a GUID without hyphens (32 hex
                    // characters) is used so that the local row still has a key.
                    if (string.IsNullOrEmpty(bookingOrder.OrderNo))
                    {
                        bookingOrder.OrderNo = Guid.NewGuid().ToString().Replace("-", "");
                    }
                    // A PersonOpenID that parses as a positive integer becomes the creating
                    // operator. Non-numeric or non-positive values leave CreateOperID as the
                    // caller set it.
                    if (!string.IsNullOrEmpty(bookingOrder.PersonOpenID))
                    {
                        int.TryParse(bookingOrder.PersonOpenID, out tmpOperID);
                        if (tmpOperID > 0)
                        {
                            bookingOrder.CreateOperID = tmpOperID;
                        }
                    }

                    //如果审验通过计费
                    if (jsonPacket.Data["charge"] != null && jsonPacket.Data["charge"].ToString() != "")
                    {
                        bookingOrder.Receivable = Convert.ToDecimal(jsonPacket.Data["charge"].ToString());
                        bookingOrder.PayAmount = bookingOrder.Receivable;
                    }

                    // These fixed values mark the row as a park booking not tied to a store or
                    // card entry. UpdateDate is set equal to CreateDate, and the updater is the
                    // creator.
                    bookingOrder.Type = BookingOrderType.ParkBooking;
                    bookingOrder.StoreNo = "";
                    bookingOrder.CredentialType = BookingCredentialType.ParkBooking;
                    bookingOrder.CardInId = 0;
                    bookingOrder.CreateDate = DateTime.Now;
                    bookingOrder.UpdateOperID = bookingOrder.CreateOperID;
                    bookingOrder.UpdateDate = bookingOrder.CreateDate;

                    // The order is returned as soon as the center accepts it; a later local-save
                    // failure does not change this result.
                    rr.Data2 = bookingOrder;
                }
                else
                {
                    // On center rejection statusBooking stays false, so no local row is written.
                    rr.ErrCode = jsonPacket.Code;
                    rr.ErrMsg = jsonPacket.Message;
                    Logger.GetRoot().Error(string.Format("添加停车预约订单信息时出现错误：Code={0},Message={1}", rr.ErrCode, rr.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                rr.ErrCode = (int)ResultCode.Exception;
                rr.ErrMsg = "停车预约订单添加失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("添加停车预约订单信息时出现错误"), ex);
            }

            //如果中心添加成功，则保存到本地数据库
            if (statusBooking)
            {
                try
                {
                    // Runs only after the center accepted the order. A local insert failure is
                    // logged as a warning and does not turn the result into an error.
                    this.BookingOrderDao.AddBookingOrder(bookingOrder);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn(string.Format("停车预约订单保存到车安通时出现错误"), ex);
                }
            }

            //如果订单记录保存到平台成功或者预约订单状态为失败，则给用户提供提示信息
            if (statusBooking || bookingOrder.Status == BookingOrderStatus.Refuse)
            {
                //不管成功还是失败都提示
                //将结果保存到Msg中，并发送短信提醒
                try
                {
                    // A pending admin approval produces a GetFrom2 message with an SMS to the
                    // configured admin phone. Every other case produces a GetFrom message for the
                    // booking person.
                    if (areaParams.BookingConfig.NeedAdminApprove && bookingOrder.Status == BookingOrderStatus.Approve)
                    {
                        //预约待审批，通知管理员
                        MsgModel m = MsgModel.GetFrom2(areaParams, bookingOrder);
                        MsgDao.AddMsg(m);
                        if (areaParams.BookingConfig.EnableSMS)
                        {
                            try
                            {
                                // SMS failures are caught here so that the stored message still
                                // stands.
                                SmsManager.GetSmsManager().SendSms(areaParams.BookingConfig.AdminTel, SmsType.BookingResult, m.ToString(), m.MsgType.ToString("D"), m.MsgID, bookingOrder.AreaID, bookingOrder.OrderNo);
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Warn(string.Format("在发送停车预约申请短信时出现错误[{0}->{1}]：", bookingOrder.BookingPerson, bookingOrder.BookingPersonTel), ex);
                            }
                        }
                    }
                    else
                    {
                        //预约一般信息，通知用户
                        MsgModel m = MsgModel.GetFrom(areaParams, bookingOrder);
                        MsgDao.AddMsg(m);
                        // The user SMS goes out only for a Valid order that has a phone number; a
                        // Refuse or Approve status records the message without an SMS.
                        if (areaParams.BookingConfig.EnableSMS && bookingOrder.Status == BookingOrderStatus.Valid && !string.IsNullOrEmpty(bookingOrder.BookingPersonTel))
                        {
                            try
                            {
                                SmsManager.GetSmsManager().SendSms(bookingOrder.BookingPersonTel, SmsType.BookingSuccess, m.ToString(), m.MsgType.ToString("D"), m.MsgID, bookingOrder.AreaID, bookingOrder.OrderNo);
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Warn(string.Format("在发送停车预约成功短信时出现错误[{0}->{1}]：", bookingOrder.BookingPerson, bookingOrder.BookingPersonTel), ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any error while building or storing the message is only logged; the result
                    // already prepared for the caller is returned unchanged.
                    Logger.GetRoot().Warn(string.Format("生成停车预约成功/失败通知时出现错误"), ex);
                }
            }
          
            return rr;
        }

        #endregion

        #region 更新订单状态

        /// <summary>
        /// Applies a Cancel, Valid or Refuse decision to a stored order. Any other status changes
        /// nothing locally or at the center, and its outcome depends on the default reply object.
        /// </summary>
        public ResResult UpdateBookingOrderStatus(int areaId, BookingOrderType type, string orderNo, BookingOrderStatus status, bool showBookingController)
        {
            ResResult rr = new ResResult();
            // Becomes true once the main path reaches commit or rollback, so the catch block does
            // not attempt a second rollback.
            bool transactionDone = false;

            //挪到数据库事务中
            BookingOrderDao.BeginTransaction();

            try
            {
                // The stored order is read inside the transaction before any change. The Valid
                // branch resubmits it, and the notifications are built from it.
                BookingOrderModel oldbookingOrder = BookingOrderDao.GetBookingOrder(areaId, type, orderNo);
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
                string centerUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);

                ResJsonPacket jsonPacket = new ResJsonPacket();

                if (status == BookingOrderStatus.Cancel)
                {
                    // Cancel updates the local row first and then tells the center. If the center
                    // call fails, the rollback below undoes the local change.
                    int ret = BookingOrderDao.UpdateBookingOrderStatus(areaId, type, orderNo, status);
                    if (ret == 0)
                    {
                        rr.ErrCode = (int)ResultCode.Exception;
                        rr.ErrMsg = "停车预约订单不存在";
                    }
                    else
                    {
                        jsonPacket = CaCenterUtil.CancelBookingOrder(centerUrl, areaParams.AppSecret, orderNo, areaParams.Protocol, areaParams.AreaID);
                    }
                }
                else if (status == BookingOrderStatus.Valid)
                {
                    // This branch runs only for Valid, so the approval code sent is always 1.
                    int approveStatus = status == BookingOrderStatus.Valid ? 1 : 2;
                    string photo = null;
                    if (!string.IsNullOrEmpty(oldbookingOrder.PersonPhoto))
                    {
                        oldbookingOrder.PersonPhoto = oldbookingOrder.PersonPhoto.Replace("\\", "/");
                        photo = ImageConvertUtil.ImageToBase64String(GetPersonPhotoPath(oldbookingOrder.PersonPhoto));
                    }
                    // The stored order is resubmitted to the center as a new approved booking. The
                    // caller's showBookingController is used instead of the stored flag.
                    jsonPacket = CaCenterUtil.AddBookingOrder(centerUrl, areaParams.AppSecret, oldbookingOrder.Credential, oldbookingOrder.StartTime, oldbookingOrder.EndTime, oldbookingOrder.TimeInterval, oldbookingOrder.Validity, oldbookingOrder.ControllerNo,
                        oldbookingOrder.BookingPerson, oldbookingOrder.BookingPersonTel, oldbookingOrder.CertificateType, oldbookingOrder.CertificateNo, photo,
                        oldbookingOrder.PersonPhotoType, oldbookingOrder.PersonOpenID, oldbookingOrder.NeedLock, approveStatus, oldbookingOrder.VisitReason, showBookingController, areaParams.Protocol, areaParams.AreaID);
                    if (jsonPacket.Status)
                    {
                        string newOrderNo = string.Empty;
                        if (jsonPacket.Data["orderno"] != null)
                        {
                            newOrderNo = jsonPacket.Data["orderno"].ToString();
                        }
                        if (jsonPacket.Data["inControllerNames"] != null)
                        {
                            oldbookingOrder.InControllerNames = jsonPacket.Data["inControllerNames"].ToString();
                        }
                        if (jsonPacket.Data["outControllerNames"] != null)
                        {
                            oldbookingOrder.OutControllerNames = jsonPacket.Data["outControllerNames"].ToString();
                        }
                        // Local changes happen only when the center returns a new order number. A
                        // successful reply without one commits without touching the row and
                        // returns no error.
                        if (!string.IsNullOrEmpty(newOrderNo))
                        {
                            // The status is updated under the old number before the row is
                            // renumbered, because both DAO calls locate the row by order number.
                            int ret = BookingOrderDao.UpdateBookingOrderStatus(areaId, type, orderNo, status);
                            if (ret == 0)
                            {
                                rr.ErrCode = (int)ResultCode.Exception;
                                rr.ErrMsg = "停车预约订单不存在";
                            }
                            else
                            {
                                BookingOrderDao.UpdateBookingOrderNo(newOrderNo, orderNo);
                                oldbookingOrder.OrderNo = newOrderNo;
                                oldbookingOrder.Status = status;
                                // ErrMsg is used to carry the new order number back to the caller
                                // on success.
                                rr.ErrMsg = newOrderNo;
                            }                                
                        }
                    }
                    else
                    {
                        // A center rejection is reported with an "approval not passed" prefix on
                        // the center's message.
                        jsonPacket.Message = "审批不通过：" + jsonPacket.Message;
                    }
                }
                else if (status == BookingOrderStatus.Refuse)
                {
                    // Refuse is recorded locally only; the center is not contacted.
                    int ret = BookingOrderDao.UpdateBookingOrderStatus(areaId, type, orderNo, status);
                    if (ret == 0)
                    {
                        rr.ErrCode = (int)ResultCode.Exception;
                        rr.ErrMsg = "停车预约订单不存在";
                    }
                    else
                    {
                        oldbookingOrder.Status = status;
                        // The reply is marked successful by hand so that the commit path runs and
                        // the refusal notification is sent.
                        jsonPacket.Status = true;
                    }
                }

                // Set before commit or rollback. An exception thrown by them or by the
                // notification code then reaches the catch without triggering another rollback.
                transactionDone = true;
                if (!jsonPacket.Status)
                {
                    //更新状态操作未成功，则恢复停车预约订单状态
                    BookingOrderDao.RollbackTransaction();

                    // The center's code and message replace any error already written into rr.
                    rr.ErrCode = jsonPacket.Code;
                    rr.ErrMsg = jsonPacket.Message;
                }
                else
                {
                    //更新状态操作成功，则更新停车预约订单状态
                    BookingOrderDao.CommitTransaction();

                    // Notifications are sent only after the commit, so their failures cannot undo
                    // the status change. Cancel sends none.
                    if (status == BookingOrderStatus.Valid || status == BookingOrderStatus.Refuse)
                    {
                        //发送通知给用户，申请增加停车权限成功或失败
                        MsgModel m = MsgModel.GetFrom(areaParams, oldbookingOrder);
                        try
                        {
                            MsgDao.AddMsg(m);
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Warn(string.Format("在添加停车预约审批消息时出现错误[{0}->{1}]：", oldbookingOrder.BookingPerson, oldbookingOrder.BookingPersonTel), ex);
                        }
                        if (areaParams.BookingConfig.EnableSMS)
                        {
                            try
                            {
                                // The SMS type follows the decision: BookingSuccess for Valid,
                                // BookingFail for Refuse.
                                if (status == BookingOrderStatus.Valid)
                                {
                                    SmsManager.GetSmsManager().SendSms(oldbookingOrder.BookingPersonTel, SmsType.BookingSuccess, m.ToString(), m.MsgType.ToString("D"), m.MsgID, oldbookingOrder.AreaID, oldbookingOrder.OrderNo);
                                }
                                if (status == BookingOrderStatus.Refuse)
                                {
                                    SmsManager.GetSmsManager().SendSms(oldbookingOrder.BookingPersonTel, SmsType.BookingFail, m.ToString(), m.MsgType.ToString("D"), m.MsgID, oldbookingOrder.AreaID, oldbookingOrder.OrderNo);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Warn(string.Format("在发送停车预约审批提醒短信时出现错误[{0}->{1}]：", oldbookingOrder.BookingPerson, oldbookingOrder.BookingPersonTel), ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                rr.ErrCode = (int)ResultCode.Exception;
                rr.ErrMsg = "停车预约订单状态更新失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("更新指定分区【{0}】类型为【{1}】的停车预约订单【{2}】状态时出现错误", areaId, type, orderNo), ex);
                // Rollback is attempted only when the failure happened before commit or rollback
                // was reached. A failing rollback is logged and does not replace the original
                // error.
                if (!transactionDone)
                {
                    try
                    {
                        BookingOrderDao.RollbackTransaction();
                    }
                    catch (Exception rex)
                    {
                        Logger.GetRoot().Warn("恢复停车预约订单状态时出现错误", rex);
                    }
                }
            }

            return rr;
        }

        #endregion
    }
}
