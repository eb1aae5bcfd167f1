/*
 * Takes batches of toll-dodging records from callers and saves them on a background worker, so
 * AddData returns without waiting for the database. AddData enqueues under
 * _lockDodgingRecordSaveQueue and starts SaveDodgingRecordLoop when _isFinishedSaveDodgingRecord
 * is still true. The loop dequeues one batch at a time and retries it with a growing delay until
 * SaveDodgingRecord reports ErrCode 0. For each record that inserts and whose plate has a binding,
 * SendDodgingRecordToWxOrMsg stores a message and pushes it by SMS, WeChat or both, according to
 * the area's settings. Batches are saved in arrival order, and a failing batch holds back every
 * later one.
 */
using tordenia.os.CATone.LicensePlate;
using tordenia.os.CATone.Msg;
using tordenia.os.CATone.User;
using tordenia.os.Common;
using tordenia.os.Park.Area;
using tordenia.os.Park.Car;
using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.os.WSProxy;
using tordenia.os.WSProxy.CatClientWebService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ResResult = tordenia.os.Util.ResResult;
using MsgModel = tordenia.os.CATone.Msg.MsgModel;
using CatMsgType = tordenia.os.Common.CatMsgType;


namespace tordenia.os.CATone.DodgingToll
{
    /// <summary>
    /// 逃费记录异步上传类
    /// </summary>
    public class DodgingRecordUploadProcessor
    {
        /// <summary>
        /// Factor applied to the retry delay after each failed save of a batch.
        /// </summary>
        private const int FAILED_INTERVAL_INCREASE = 2;

        /// <summary>
        /// Upper bound in milliseconds for the retry delay. Doubling from 2000 gives 2000, 4000,
        /// 8000, 16000 and 32000, then 64000, which is clipped to 60000.
        /// </summary>
        private const int MAX_FAILED_INTERVAL = 60000;

        /// <summary>
        /// Guards both the save queue and the worker-started flag, so the enqueue, the flag check
        /// and the thread start happen as one step.
        /// </summary>
        private object _lockDodgingRecordSaveQueue = new object();

        // 车场逃费记录队列
        private Queue<List<DodgingTollModel>> _DodgingRecordSaveQueue = new Queue<List<DodgingTollModel>>();

        // 是否已经完成入队
        private bool _isFinishedSaveDodgingRecord = true;

        // =====================================
        private object _lockDodgingRecordNoticeQueue = new object();
        // 车场逃费记录推送队列--推送到微信或短信
        private Queue<InInfo> _DodgingRecordNoticeQueue = new Queue<InInfo>();
        // 是否已经完成通知队列
        private bool _isFinishedNoticeDodgingRecord = true;

        // =====================================
        // 创建无密支付车出车队列
        private object _lockNoPswPayCarSaveQueue = new object();
        private Queue<NopswPayCarModel> _noPswPayCarSaveQueue = new Queue<NopswPayCarModel>();
        private bool _isFinishedSaveNoPswPayCar = true;


        /// <summary>
        /// 逃费记录
        /// </summary>
        public int Count
        {
            // Counts queued batches, not records. It excludes the batch the worker is currently
            // saving, because that batch has already been dequeued.
            get { return _DodgingRecordSaveQueue.Count; }
        }

        private LicensePlateDao _licensePlateDao = null;
        /// <summary>
        /// Resolved from ObjectFactory on first use and cached in the field for later calls; the
        /// other DAO properties below follow the same pattern.
        /// </summary>
        private LicensePlateDao LicensePlateDao
        {
            get
            {
                if (_licensePlateDao == null)
                    _licensePlateDao = ObjectFactory.GetDao<LicensePlateDao>();
                return _licensePlateDao;
            }
        }

        private UserDao _userDao = null;
        private UserDao UserDao
        {
            get
            {
                if (_userDao == null)
                    _userDao = ObjectFactory.GetDao<UserDao>();
                return _userDao;
            }
        }

        private MsgDao _msgDao = null;
        private MsgDao MsgDao
        {
            get
            {
                if (_msgDao == null)
                    _msgDao = ObjectFactory.GetDao<MsgDao>();
                return _msgDao;
            }
        }


        private DodgingTollDao _dodgingTollDao = null;
        private DodgingTollDao DodgingToll
        {
            get
            {
                if (_dodgingTollDao == null)
                    _dodgingTollDao = ObjectFactory.GetDao<DodgingTollDao>();
                return _dodgingTollDao;
            }
        }


        /// <summary>
        /// 添加车场逃费记录（车场上传的逃费记录时使用）
        /// </summary>
        /// <param name="order"></param>
        public void AddData(List<DodgingTollModel> order)
        {
            // 由于涉及到对订单队列的操作&&_isFinished的判断，因此需要保证多线程安全操作
            bool isLocked = false;
            try
            {
                // 等待，直到获得锁
                Monitor.Enter(_lockDodgingRecordSaveQueue, ref isLocked);
                _DodgingRecordSaveQueue.Enqueue(order);
                // The flag is set false here, and the worker loop never returns or resets it, so
                // an instance starts at most one worker thread.
                if (_isFinishedSaveDodgingRecord)
                {
                    _isFinishedSaveDodgingRecord = false;
                    // 利用多线程机制来处理：inputDodgingRecord队列
                    Thread thd = new Thread(new ThreadStart(SaveDodgingRecordLoop));
                    // A background thread does not keep the process alive, so batches still queued
                    // when the process ends are not saved.
                    thd.IsBackground = true;
                    thd.Start();
                }
            }
            finally
            {
                if (isLocked) Monitor.Exit(_lockDodgingRecordSaveQueue);
            }
        }





        /// <summary>
        /// 循环处理保存车场逃费记录队列
        /// </summary>
        private void SaveDodgingRecordLoop()
        {
            // Retry delay in milliseconds. It is kept across failures of one batch and reset to
            // 2000 after each successful save.
            int failedInterval = 2000;
            while (true)
            {
                // The worker dequeues under the lock AddData holds. It polls every 10 ms while the
                // queue is empty.
                if (_DodgingRecordSaveQueue.Count == 0)
                {
                    Thread.Sleep(10);
                    continue;
                }

                List<DodgingTollModel> orders;
                lock (_lockDodgingRecordSaveQueue)
                {
                    orders = _DodgingRecordSaveQueue.Dequeue();
                }
                // AddData accepts a null batch; such a batch is logged with the remaining queue
                // size and dropped without a save attempt.
                if (orders == null)
                {
                    Logger.GetRoot().Warn(string.Format("从队列中取出的车场逃费记录为空[剩余数={0}]", _DodgingRecordSaveQueue.Count));
                    continue;
                }

                // Retries the same batch until it succeeds. A null result, a non-zero ErrCode or
                // an exception all count as failure and lead to a sleep.
                while (true)
                {
                    try
                    {
                        ResResult result = SaveDodgingRecord(orders);
                        if (result != null && result.ErrCode == 0)
                        {
                            failedInterval = 2000;
                            break;
                        }
                        Logger.GetRoot().Error(string.Format("无法保存车场逃费记录【逃费记录数={0}】，下次重试时间为{1}。", orders.Count, DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))));
                    }
                    catch (Exception err)
                    {
                        Logger.GetRoot().Error(string.Format("保存车场逃费记录【逃费记录数={0}】时出现错误，下次重试时间为{1}。", orders.Count, DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))), err);
                    }

                    // Sleeps for the delay announced in the log, then doubles it. For example,
                    // after the third failed attempt the worker sleeps 8000 ms and the next delay
                    // becomes 16000 ms.
                    Thread.Sleep(failedInterval);
                    failedInterval *= FAILED_INTERVAL_INCREASE;
                    // 逃费记录保存失败时，循环保存。直至成功后，再保存下一批逃费记录
                    if (failedInterval > MAX_FAILED_INTERVAL)
                        failedInterval = MAX_FAILED_INTERVAL;
                }

                Thread.Sleep(10);
            }
        }





        /// <summary>
        /// 保存车场逃费记录（车场上传的逃费记录时使用）
        /// </summary>
        /// <param name="orders"></param>
        /// <returns></returns>
        private ResResult SaveDodgingRecord(List<DodgingTollModel> orders)
        {
            ResResult res = new ResResult();
            // Assigned per record inside the loop, so each record's notifications use the
            // parameters of that record's own AreaID.
            AreaParamsModel area = null;
            try
            {
                // An empty list has nothing to save and is reported as done below.
                if (orders.Any())
                {
                    // Any exception while inserting or notifying ends the loop for the rest of the
                    // batch and yields ErrCode 1, which makes SaveDodgingRecordLoop retry the
                    // whole batch.
                    foreach (var order in orders)
                    {
                        int res2 = DodgingToll.InsertOrder(order);
                        LicensePlateModel licensePlateModel = LicensePlateDao.GetLicensePlate(order.LicensePlate);

                        // Notifications are sent only when InsertOrder returns a positive value
                        // and the plate has a LicensePlateModel. Records that fail this check are
                        // skipped, but the batch can still succeed.
                        if (res2 <= 0 || licensePlateModel == null)
                            continue;

                        area = WSProxyFactory.GetAreaParams(order.AreaID);
                        // A null area, or an area with both push switches off, gets no message row
                        // and no push.
                        if (area != null && (area.PushWxRecoveryInfoToCarowners || area.PushMessageRecoveryInfoToCarowners))
                        {
                            SendDodgingRecordToWxOrMsg(area, order, licensePlateModel.OpenID);
                        }
                    }
                    res = new ResResult(0, "上传成功");
                }
                else
                {
                    // An empty batch has nothing to save, so it is logged and reported as done
                    // rather than retried.
                    Logger.GetRoot().Warn("逃费记录为空");
                    res = new ResResult(0, "逃费记录为空");
                }
            }
            catch (Exception err)
            {
                res.ErrCode = 1;
                res.ErrMsg = "保存车场逃费记录时出现错误" + err.Message;
                Logger.GetRoot().Error(res.ErrMsg, err);

            }
            return res;
        }

        /// <summary>
        /// 向车牌绑定的车主推送逃费记录信息（短信和微信）
        /// </summary>
        /// <param name="area"></param>
        /// <param name="dodgingToll"></param>
        /// <param name="openId"></param>
        public void SendDodgingRecordToWxOrMsg(AreaParamsModel area, DodgingTollModel dodgingToll, string openId)
        {
            // OpenID is parsed as an integer user ID. A null string converts to 0, while a
            // non-numeric one throws FormatException; that exception is not caught here and fails
            // the batch in SaveDodgingRecord.
            var userModel = UserDao.GetUser(Convert.ToInt32(openId));
            // Without a user or a mobile number, both channels are skipped, including WeChat, even
            // though the WeChat call does not use the mobile.
            if (userModel == null || string.IsNullOrEmpty(userModel.Mobile))
            {
                Logger.GetRoot().Error(string.Format("车牌【{0}】获取逃费记录对应的车主信息失败！", dodgingToll.LicensePlate));
                return;
            }
            var msgModel = MsgModel.GetFrom(area, dodgingToll, openId);

            // The message row is added only when ExistMsg returns false for this area, pay order
            // and the message's own type.
            if (!MsgDao.ExistMsg(area.AreaID, dodgingToll.PayOrder, msgModel.MsgType))
                MsgDao.AddMsg(msgModel);
            
            // Each channel has its own try block, so an SMS failure is only logged as a warning
            // and neither stops the WeChat push nor marks the batch as failed.
            if (area.PushMessageRecoveryInfoToCarowners)
            {
                try
                {
                    // MsgType.ToString("D") passes the message type as its decimal value. The
                    // message ID, area and pay order are sent along with the text from
                    // msgModel.ToString().
                    ResResult res = SmsManager.GetSmsManager().SendSms(userModel.Mobile, SmsType.CarFugeDodgeTollInfo, msgModel.ToString(), msgModel.MsgType.ToString("D"), msgModel.MsgID, dodgingToll.AreaID, dodgingToll.PayOrder);
                    if (res.ErrCode != 0)
                        throw new Exception("发送短信到指定手机失败");
                }
                catch (Exception err)
                {
                    Logger.GetRoot().Warn(string.Format("向逃费车牌绑定的车主推送短信追缴信息时出现错误[{0}->{1}；车牌：{2}]：", area.AreaID, openId, dodgingToll.LicensePlate), err);
                }
            }
            if (area.PushWxRecoveryInfoToCarowners)
            {
                try
                {
                    CatClientWebServiceSoapClient client = new CatClientWebServiceSoapClient();
                    // Times are sent as yyyy-MM-dd HH:mm:ss strings, the amount as a string, and
                    // OpenID again as an integer user ID. A non-zero ErrCode is turned into an
                    // exception so that it lands in the same warning log.
                    WSProxy.CatClientWebService.ResResult ret = client.PushWxRecoveryInfoToCarowners(
                        area.AppKey, area.AppSecret, area.AreaID, dodgingToll.LicensePlate, dodgingToll.InDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                        dodgingToll.OutDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToString(dodgingToll.DodgingTollAmount), "", Convert.ToInt32(openId), dodgingToll.PayOrder
                        );
                    if (ret.ErrCode != 0)
                        throw new Exception("调用车安通发送微信追缴通知失败");
                }
                catch (Exception err)
                {
                    Logger.GetRoot().Warn(string.Format("向逃费车牌绑定的车主推送微信追缴信息时出现错误[{0}->{1}；车牌：{2}]：", area.AreaID, openId, dodgingToll.LicensePlate), err);
                }
            }
        }
    }
}
