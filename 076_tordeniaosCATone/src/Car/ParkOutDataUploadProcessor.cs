/*
 * Queues vehicle exit records and writes them to the database on one background worker thread.
 * AddData adds a record under a lock and starts SaveParkOutDataLoop when the start flag is still
 * true, clearing that flag under the same lock. The loop takes records one at a time and retries a
 * failing record, with a delay that doubles up to 60 seconds, before it moves to the next record.
 * SaveParkOutData finds the car's current in-lot entry, resets its berth status by plate and marks
 * the car as out. For a car with a plate it then looks up the bound user and pushes a charging
 * exit notice, and for every successful save it asks a web service to send an exit template
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Park.Car;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using tordenia.os.CATone.LicensePlate;
using tordenia.os.CATone.Booking;
using tordenia.os.CATone.User;
using tordenia.os.WSProxy;
using System.Threading;
using tordenia.os.CATone.Berth;
using tordenia.os.Common;
using tordenia.os.CATone.Msg;
using tordenia.UmsService;
using tordenia.os.CATone.Charging;
using tordenia.os.CATone.Charging.Telaidian;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 场内出场数据上传处理器。
    /// </summary>
    public class ParkOutDataUploadProcessor
    {
        /// <summary>
        /// Multiplier for the retry delay after each failed save of the same record: 2000 ms grows
        /// to 4000, 8000, 16000 and 32000, then 64000, which the cap cuts to 60000.
        /// </summary>
        private const int FAILED_INTERVAL_INCREASE = 2;
        /// <summary>
        /// Upper bound in milliseconds for the retry delay, so a record that keeps failing is
        /// retried about once a minute.
        /// </summary>
        private const int MAX_FAILED_INTERVAL = 60000;

        /// <summary>
        /// Guards both the save queue and _isFinishedSaveParkOutData, so the check-and-start in
        /// AddData and the dequeue in the loop never interleave.
        /// </summary>
        private object _lockParkOutDataSaveQueue = new object();
        private Queue<OutInfo> _parkOutDataSaveQueue = new Queue<OutInfo>();
        /// <summary>
        /// True until AddData starts the save thread, which then blocks any further thread from
        /// being started.
        /// </summary>
        private bool _isFinishedSaveParkOutData = true;

        private object _lockParkOutDataNoticeQueue = new object();
        private Queue<InInfo> _parkOutDataNoticeQueue = new Queue<InInfo>();
        private bool _isFinishedNoticeParkOutData = true;

        private object _lockNoPswPayCarSaveQueue = new object();
        private Queue<NopswPayCarModel> _noPswPayCarSaveQueue = new Queue<NopswPayCarModel>();
        private bool _isFinishedSaveNoPswPayCar = true;

        /*
         * 缓存的出场数据数量。
         */
        public int Count
        {
            get
            {
                // Read without taking the queue lock, so the value can change at any moment;
                // SaveParkOutData logs it as the remaining count.
                return _parkOutDataSaveQueue.Count;
            }
        }

        /*
         * 场内出场数据访问模块。
         */
        private CarInOutDao CarInOutDao
        {
            // Each DAO property is created through ObjectFactory on first read and cached in its
            // backing field, declared below; later reads return the same instance.
            get
            {
                if (_carInOutDao == null)
                {
                    _carInOutDao = ObjectFactory.GetDao<CarInOutDao>();
                }
                return _carInOutDao;
            }
        }

        /*
            * 入场预约信息数访问模块。
            */
        private Booking.BookingOrderDao BookingOrderDao
        {
            get
            {
                if (_bookingMapDao == null)
                {
                    _bookingMapDao = ObjectFactory.GetDao<Booking.BookingOrderDao>();
                }
                return _bookingMapDao;
            }
        }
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

        private UserConfigDao UserConfigDao
        {
            get
            {
                if (_userConfigDao == null)
                {
                    _userConfigDao = ObjectFactory.GetDao<UserConfigDao>();
                }
                return _userConfigDao;
            }
        }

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

        private BerthStatusDao BerthStatusDao
        {
            get
            {
                if (_berthStatusDao == null)
                {
                    _berthStatusDao = ObjectFactory.GetDao<BerthStatusDao>();
                }
                return _berthStatusDao;
            }
        }
        /// <summary>
        /// Backing fields for the lazy DAO properties above; each stays null until its property is
        /// first read.
        /// </summary>
        private CarInOutDao _carInOutDao;
        private Booking.BookingOrderDao _bookingMapDao;
        private LockCarDao _lockCarDao;
        private UserConfigDao _userConfigDao;
        private LicensePlateDao _licensePlateDao;
        private MsgDao _msgDao;
        private BerthStatusDao _berthStatusDao;

       

        /*
         * 添加一条出场数据。
         */
        public void AddData(OutInfo inInfo)
        {
            // Monitor.Enter sets lockTaken through ref, so the finally block exits the monitor
            // only if the lock was actually acquired.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_lockParkOutDataSaveQueue, ref lockTaken);
                _parkOutDataSaveQueue.Enqueue(inInfo);
                // Enqueuing and testing the flag happen under one lock, so two concurrent callers
                // cannot both see true and start two threads.
                if (_isFinishedSaveParkOutData)
                {
                    _isFinishedSaveParkOutData = false;
                    Thread thread = new Thread(SaveParkOutDataLoop);
                    // A background thread does not keep the process alive when the foreground
                    // threads end.
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_lockParkOutDataSaveQueue);
                }
            }
        }

        /*
         * 保存出场信息线程。
         */
        private void SaveParkOutDataLoop()
        {
            // Starting retry delay, restored to 2000 ms after every successful save so one bad
            // record does not slow later ones.
            int failedInterval = 2000;
            while (true)
            {
                // Polls every 10 ms instead of waiting for a signal. Count and Dequeue here run
                // under the lock that AddData holds while enqueuing.
                bool isEmpty;
                OutInfo outInfo = null;
                lock (_lockParkOutDataSaveQueue)
                {
                    isEmpty = _parkOutDataSaveQueue.Count == 0;
                    if (!isEmpty)
                    {
                        outInfo = _parkOutDataSaveQueue.Dequeue();
                    }
                }
                if (isEmpty)
                {
                    Thread.Sleep(10);
                    continue;
                }

                // Happens only when a caller enqueued null; the entry is logged and dropped
                // without a retry.
                if (outInfo == null)
                {
                    Logger.GetRoot().Warn(string.Format("从队列中取出的车场出场记录为空[剩余数={0}]", _parkOutDataSaveQueue.Count));
                    continue;
                }

                // The same record is retried until it is saved, so records behind it wait and are
                // saved in arrival order.
                while (true)
                {
                    try
                    {
                        ResResult result = SaveParkOutData(outInfo);
                        // SaveParkOutData also returns code 0 when the car is not found in the
                        // lot, so such records count as done and are not retried.
                        if (result != null && result.ErrCode == 0)
                        {
                            failedInterval = 2000;
                            break;
                        }
                        Logger.GetRoot().Error(string.Format("无法保存车场出场记录【AreaID={0},CardInId={1},CardNo={2},Date={3}】，下次重试时间为{4}。", outInfo.AreaId, outInfo.CardInId, outInfo.CardNo, DateUtil.Format(outInfo.OutDate), DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))));
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("保存车场出场记录【AreaID={0},CardInId={1},CardNo={2},Date={3}】时出现错误，下次重试时间为{4}。", outInfo.AreaId, outInfo.CardInId, outInfo.CardNo, DateUtil.Format(outInfo.OutDate), DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))), ex);
                    }
                    // Sleeps first, then doubles the delay for the next attempt; for example 2000
                    // ms, then 4000, then 8000.
                    Thread.Sleep(failedInterval);
                    failedInterval *= FAILED_INTERVAL_INCREASE;
                    if (failedInterval > MAX_FAILED_INTERVAL)
                    {
                        failedInterval = MAX_FAILED_INTERVAL;
                    }
                }
                Thread.Sleep(10);
            }
        }

        /*
         * 保存出场信息。
         */
        private ResResult SaveParkOutData(OutInfo outInfo)
        {
            ResResult result = new ResResult();
            string licensePlate = null;
            UserConfigModel userConfigModel = null;
            int userId = 0;
            // Stays DateTime.MinValue if the lookup throws; the message step then never runs
            // because ErrCode is 1.
            DateTime inDate = DateTime.MinValue;
            try
            {
                Logger.GetRoot().Info(string.Format("正在保存车场出场记录【AreaID={0},CardInId={1},CardNo={2},Date={3},总数={4},剩余数={5}】", outInfo.AreaId, outInfo.CardInId, outInfo.CardNo, DateUtil.Format(outInfo.OutDate), ParkOutDataUploadManager.RecordTotal, Count));

                CarInOutModel inInfo = new CarInOutModel();
                inInfo.AreaID = outInfo.AreaId;
                inInfo.SeqNo = outInfo.CardInId;
                // Finds the current entry by area and SeqNo equal to CardInId; only the first row
                // of the list is used.
                List<CarInOutModel> inOutList = CarInOutDao.GetCurrCarInOutList(inInfo);
                if (inOutList == null || inOutList.Count == 0)
                {
                    // A missing entry is treated as finished rather than failed, so the loop does
                    // not keep retrying a car that has already left.
                    return new ResResult(0, "车不在场中");
                }
                inDate = inOutList[0].InDate;
                if (!string.IsNullOrEmpty(inOutList[0].LicensePlate))
                {
                    licensePlate = inOutList[0].LicensePlate;
                    // The berth reset runs before OutPark, so it takes effect even when OutPark
                    // then changes no rows, and it runs again on every retry.
                    BerthStatusDao.ResetBerthStatusByLP(inOutList[0].LicensePlate);
                }
                // n is the number of rows OutPark changed; zero means no in-lot row matched, which
                // is handled like the lookup miss above.
                int n = CarInOutDao.OutPark(outInfo.AreaId, outInfo.CardInId, outInfo.OutDate);
                if (n == 0)
                {
                    return new ResResult(0, "车不在场中");
                }
            }
            catch (Exception ex)
            {
                // Setting ErrCode to 1 is what makes SaveParkOutDataLoop sleep and retry this
                // record.
                result.ErrCode = 1;
                result.ErrMsg = "保存车场出场记录时出现错误";
                Logger.GetRoot().Error(result.ErrMsg, ex);
            }

            // Plate lookup and the charging notice run only after a successful exit write for a
            // car that has a plate.
            if (result.ErrCode == 0 && !string.IsNullOrEmpty(licensePlate))
            {
                try
                {
                    LicensePlateModel plateModel = LicensePlateDao.GetLicensePlate(licensePlate);
                    if (plateModel != null)
                    {
                        // OpenID is parsed as the user id; a parse or lookup failure is only
                        // logged, leaving userConfigModel null and userId 0.
                        userConfigModel = UserConfigDao.GetUserConfig(int.Parse(plateModel.OpenID));
                    }
                }
                catch (Exception e)
                {
                    Logger.GetRoot().Warn(string.Format("获取绑定的车牌时出现错误"), e);
                }

                // Sent even when the plate or user lookup above failed, since that failure is only
                // a warning.
                SendChargingCarOutNotice(outInfo, licensePlate);
            }
            if (userConfigModel != null && userConfigModel.UserID > 0)
            {
                userId = userConfigModel.UserID;
            }

            // Failures in sending the message are only logged and do not change result, so they
            // never cause the exit record to be saved again.
            if (result.ErrCode == 0)
            {
                try
                {
                    // Only the AppKey and AppSecret of the returned parameters are used, as web
                    // service credentials.
                    AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(0);
                    WSProxy.CatClientWebService.CatClientWebServiceSoapClient proxy = new WSProxy.CatClientWebService.CatClientWebServiceSoapClient();
                    // userId is 0 when no bound user with a positive UserID was found, and
                    // licensePlate may be null.
                    WSProxy.CatClientWebService.ResResult wsResult = proxy.SendParkOutTemplateMsg(areaParams.AppKey, areaParams.AppSecret, outInfo.AreaId, userId, outInfo.CardInId, inDate, outInfo.OutDate, licensePlate);
                    if (wsResult.ErrCode != 0)
                    {
                        Logger.GetRoot().Error(string.Format("车场【{0}】用户【{1}】发送公众号或生活号消息时出现错误：{2}。", outInfo.AreaId, userId, wsResult.ErrMsg));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("车场【{0}】用户【{1}】发送公众号或生活号消息时出现错误。", outInfo.AreaId, userId), ex);
                }
            }

            return result;
        }

        private void SendChargingCarOutNotice(OutInfo outInfo, string licensePlate)
        {

            //特来电离场通知
            SendChargingCarOutNoticeToTelaidian(outInfo, licensePlate);


        }

        private void SendChargingCarOutNoticeToTelaidian(OutInfo outInfo, string licensePlate)
        {
            try
            {
                // Only the exact text "1" enables the feature; any other value, including missing,
                // skips the notice.
                if (!"1".Equals(ChargingConfig.GetItemValue("EnableTelaidianCharging")))
                {
                    return;
                }
                ChargingService chargingService = ObjectFactory.GetService<ChargingService>();
                ResResult resultCharging= chargingService.GetChargingByLicensePlate(licensePlate); 
                // No charging order in Data2 means nothing to push, so neither the push nor the
                // move to history happens.
                if (null == resultCharging.Data2)
                {
                    //未找到充电订单
                    Logger.GetRoot().Debug(string.Format("【{0}】未找到充电订单，不需要推送充电车辆离场通知到特来电平台", licensePlate));
                    return;
                }
                ChargingModel chargingModel = resultCharging.Data2 as ChargingModel;

                TelaidianService telaidianService = ObjectFactory.GetService<TelaidianService>();
                // The order is moved to history only after PushParkOut returns without throwing;
                // if the push throws, the order stays current.
                telaidianService.PushParkOut(ChargingConfig.CAOperatorID, TelaidianCarRecord.From(outInfo, chargingModel), ChargingConfig.TelaidianAesKey, ChargingConfig.TelaidianAesIV, ChargingConfig.TelaidianSignKey);

                //改变充电状态，转移到历史表
                chargingService.MoveToHistory(chargingModel.AutoID);
            }
            catch (Exception ex)
            {
                // Errors are only warned about and never reach SaveParkOutData, so a failed
                // charging notice cannot make the exit save fail or retry.
                Logger.GetRoot().Warn(string.Format("推送充电车辆离场通知到特来电平台时出现错误：{0},{1}", outInfo.AreaId, licensePlate), ex);
            }
        }



    }
}
