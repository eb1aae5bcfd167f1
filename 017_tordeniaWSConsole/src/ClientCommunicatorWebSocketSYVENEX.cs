/*
 * Runs three background threads that read parking data from local services, build upload packages
 * for the SYVENEX platform, and send each batch over the WebSocket connection inherited from
 * ClientCommunicatorWebSocketDefault. StartProcess creates the threads for vehicle entry/exit
 * records, monthly cards and invoice pick-ups, and each thread loops until the inherited Status
 * becomes Closed; Close aborts any that are still alive. Every pass follows the same path: query
 * pending rows, map them to package records, send with SendSync and a 5000 ms wait, and on a
 * success code write a per-row upload flag back to the local store so the rows are not picked up
 * again. The threads share only the connection, its Status and the RunningProcesses collection,
 * where each registers its name on start and removes it on exit. GetPackageParser and
 * CreateHealthCheckReqPackage supply the SYVENEX-specific parser and heartbeat package to the base
 * communicator.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Custom.SYVENEX;
using tordenia.os.Park.Car;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace tordenia.WSConsole
{
    /// <summary>
    /// SYVENEX
    /// </summary>
    public class ClientCommunicatorWebSocketSYVENEX : ClientCommunicatorWebSocketDefault
    {
        /// <summary>
        /// 上传通行记录线程
        /// </summary>
        private Thread _uploadInOutDatasThread = null;
        /// <summary>
        /// 上传月卡记录线程
        /// </summary>
        private Thread _uploadMonthCardInfoThread = null;
        /// <summary>
        /// 上传发票兑换记录线程
        /// </summary>
        private Thread _uploadInvoiceInfoThread = null;

        /// <summary>
        /// Only forwards the server URI to the base WebSocket communicator; the upload threads are
        /// not created here but in StartProcess.
        /// </summary>
        public ClientCommunicatorWebSocketSYVENEX(string serverUri)
            : base(serverUri)
        { 

        }

        /// <summary>
        /// 关闭
        /// </summary>
        public override void Close()
        {
            // Each thread is checked for null and IsAlive, so Close is harmless before
            // StartProcess has run or after a thread has already left its loop. Any exception
            // thrown by Abort is swallowed so that one thread failing to stop does not keep the
            // other two from being aborted.
            if (_uploadInOutDatasThread != null && _uploadInOutDatasThread.IsAlive)
            {
                try { _uploadInOutDatasThread.Abort(); }
                catch { }
            }

            if (_uploadMonthCardInfoThread != null && _uploadMonthCardInfoThread.IsAlive)
            {
                try { _uploadMonthCardInfoThread.Abort(); }
                catch { }
            }

            if (_uploadInvoiceInfoThread != null && _uploadInvoiceInfoThread.IsAlive)
            {
                try { _uploadInvoiceInfoThread.Abort(); }
                catch { }
            }
        }

        /// <summary>
        /// Creates and starts the three upload threads. Each call overwrites the thread fields, so
        /// Close can only abort the threads from the most recent call. The threads read
        /// this.Status, so they stop on their own once the connection reports Closed.
        /// </summary>
        protected override void StartProcess()
        {
            _uploadInOutDatasThread = new Thread(UploadInOutDataInfo);
            _uploadInOutDatasThread.Start();

            _uploadMonthCardInfoThread = new Thread(UploadMonthCardInfo);
            _uploadMonthCardInfoThread.Start();

            _uploadInvoiceInfoThread = new Thread(UploadInvoiceInfo);
            _uploadInvoiceInfoThread.Start();
        }

        /// <summary>
        /// 获取当前客户端通信连接的消息包解析器
        /// </summary>
        /// <returns></returns>
        public override PackageParser GetPackageParser()
        {
            // A new parser instance is returned on every call rather than a shared one.
            return new PackageParserSYVENEX();
        }

        /// <summary>
        /// 创建心跳测试请求包
        /// </summary>
        /// <returns></returns>
        public override Package CreateHealthCheckReqPackage()
        {
            // Pack is called before the package is returned, so callers receive a package that is
            // already serialized and ready to send.
            SYVENEXHealthCheckReqPackage request = new SYVENEXHealthCheckReqPackage();
            request.Pack();
            return request;
        }

        /// <summary>
        /// 上传通行记录数据
        /// </summary>
        private void UploadInOutDataInfo()
        {
            // Registers the thread name in the shared RunningProcesses collection; the matching
            // Remove at the end of the method runs only when the loop exits normally.
            RunningProcesses.Add("UploadInOutData");
            bool firstRun = true;
            // UploadInfoInterval is read in seconds and converted to milliseconds, e.g. 60 becomes
            // 60000. It is read once, so a change to the setting takes effect only when the thread
            // is restarted.
            int uploadSpan = SYVENEXConfig.UploadInfoInterval * 1000;
            int curSpan = 0;
            CarService carService = ObjectFactory.GetService<CarService>();
            tordenia.os.Park.Card.CardService carCardService = ObjectFactory.GetService<tordenia.os.Park.Card.CardService>();
            Logger.GetRoot().Info(string.Format("上传通行记录线程开始执行..."));
            // The outer loop re-checks Status on every pass, so closing the connection ends the
            // thread after the current pass finishes.
            while (this.Status != CommunicatorStatus.Closed)
            {
                #region 等待

                // The first pass skips the wait entirely, so data is uploaded as soon as the
                // thread starts. Because of the break, this loop sleeps 200 ms at most once per
                // pass, and most of the spacing between passes comes from the 5000 ms sleeps after
                // each upload half.
                while (!firstRun && this.Status != CommunicatorStatus.Closed && curSpan < uploadSpan)
                {
                    Thread.Sleep(200);

                    curSpan += 200;

                    break;
                }

                #endregion
                // Checked again after the wait because Status may have changed to Closed while the
                // thread was sleeping.
                if (this.Status == CommunicatorStatus.Closed)
                {
                    Logger.GetRoot().Info(string.Format("连接被断开,上传通行记录线程停止..."));
                    break;
                }
                curSpan = 0;
                firstRun = false;

                Logger.GetRoot().Info(string.Format("上传通行记录线程正在获取数据..."));
                List<CarInModel> carIn = null;
                List<CarOutModel> carOut = null;
                try
                {
                    // Entry and exit rows are fetched together, and each half below sends only
                    // when its own list has rows.
                    carIn = carService.GetPrevCarBeforDayIn(10);
                    carOut = carService.GetPrevCarOutByDataCount(10);
                    // The batch is processed if either list has rows, so a pass with only exit
                    // records still reaches the exit upload below.
                    if ((carIn != null && carIn.Count > 0) || (carOut != null && carOut.Count > 0))
                    {
                        //START上传入场通行记录 先上传入场记录再上传出场记录
                        if (carIn.Count > 0)
                        {
                            SYVENEXInOutDataUploadPackage inUploadPackage = new SYVENEXInOutDataUploadPackage();
                            inUploadPackage.ReqData = new SYVENEXInOutDataUploadPackage.CarInOutRecordUploadData();
                            inUploadPackage.ReqData.head = new SYVENEXInOutDataUploadPackage.CarInOutUploadHead();

                            // Entry and exit records go out in the same package type with the same
                            // function id; the server tells them apart by accType on each record
                            // (0 for entry, 1 for exit).
                            inUploadPackage.ReqData.head.functionId = "8005";
                            inUploadPackage.ReqData.head.msgId = SYVENEXConfig.MsgSendId;
                            inUploadPackage.ObjectID = inUploadPackage.ReqData.head.msgId;
                            inUploadPackage.ReqData.parameter = new SYVENEXInOutDataUploadPackage.CarInOutUploadHeadParameter();
                            inUploadPackage.ReqData.parameter.list = new List<SYVENEXInOutDataUploadPackage.CarInOutRecordList>();

                            Logger.GetRoot().Info(string.Format("正在上传通行入场记录...总计{0}条数据.", carIn.Count));
                            LogListView.Info(LogType.WS, string.Format("正在上传通行入场记录...总计{0}条数据.", carIn.Count));
                            try
                            {
                                foreach (var item in carIn)
                                {
                                    SYVENEXInOutDataUploadPackage.CarInOutRecordList carData = new SYVENEXInOutDataUploadPackage.CarInOutRecordList();
                                    // SeqNo is converted to an int through its string form, so a
                                    // sequence number that does not fit in Int32 throws and ends
                                    // this half of the pass in the catch below.
                                    carData.id = Convert.ToInt32(item.SeqNo.ToString());
                                    carData.parkNo = SYVENEXConfig.ParkId;
                                    // The plate is RSA-encrypted to a UTF-8 string before it is
                                    // placed in the package; only the card number and date travel
                                    // in plain form.
                                    carData.plate = SecurityUtil.RsaEncryptToStringUTF8(item.LicensePlate);
                                    carData.cardNo = item.CardNo;
                                    carData.accDate = item.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                                    carData.accName = string.Empty;
                                    // The card is looked up twice per record. If no card exists
                                    // for CardNo, type 0 is passed in, and GetCarKindsType then
                                    // returns 0 unless 0 matches the Monthly case.
                                    carData.carType = GetCarKindsType(carCardService.GetCard(item.CardNo) != null ?
                                                                      carCardService.GetCard(item.CardNo).ParkCardTypeID : 0);
                                    carData.accType = 0;
                                    inUploadPackage.ReqData.parameter.list.Add(carData);
                                }

                                // Status is checked again after the package is built, so a
                                // connection that closed during mapping is not used for sending.
                                if (this.Status != CommunicatorStatus.Closed)
                                {
                                    // SendSync waits up to 5000 ms. The as-cast yields null both
                                    // when nothing comes back and when the reply is a different
                                    // package type, and both cases reach the null branch below.
                                    var carOutResult = this.SendSync(inUploadPackage, 5000) as SYVENEXUploadResultPackage;
                                    // Only on a success code are the rows flagged as uploaded,
                                    // keyed by plate and the same entry-time string that was sent,
                                    // so the next query no longer returns them.
                                    if (carOutResult != null && carOutResult.RevUploadData != null
                                    && (carOutResult.RevUploadData.head.code.Equals(SYVENEXServerResCode.Success)))
                                    {
                                        foreach (var item in carIn)
                                        {
                                            carService.UpdateUploadPrevCarInData(item.LicensePlate, item.InDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        }
                                        Logger.GetRoot().Info(string.Format("上传通行入场记录成功....总计{0}条数据.", carIn.Count));
                                        LogListView.Info(LogType.WS, string.Format("上传通行入场记录成功....总计{0}条数据.", carIn.Count));
                                    }
                                    //如果通讯成功但上传通行记录数据服务商端返回错误
                                    else if (carOutResult != null && carOutResult.RevUploadData != null && !carOutResult.RevUploadData.head.code.Equals(SYVENEXServerResCode.Success))
                                    {
                                        for (int i = 0; i < 3; i++)
                                        {
                                            var result = this.SendSync(inUploadPackage, 5000) as SYVENEXUploadResultPackage;
                                            Logger.GetRoot().Error(string.Format("上传通行入场记录失败，重试中...第{0}次,执行结果:{1},消息:{2}......",
                                                i + 1,
                                                result != null && result.RevUploadData.head.code.Equals(SYVENEXServerResCode.Success) ? "成功" : "失败",
                                                result == null ? "" : result.RevUploadData.head.describle));
                                            LogListView.Error(LogType.WS, string.Format("上传通行入场记录失败，重试中...第{0}次,执行结果:{1},消息:{2}......",
                                                i + 1,
                                                result != null && result.RevUploadData.head.code.Equals(SYVENEXServerResCode.Success) ? "成功" : "失败",
                                                result == null ? "" : result.RevUploadData.head.describle));
                                            if (result != null && result.RevUploadData.head.code.Equals(SYVENEXServerResCode.Success))
                                            {
                                                Logger.GetRoot().Info(string.Format("重试上传通行入场记录[{0}]条...执行结果:{1},消息:{2}......",
                                                carIn.Count,
                                                result.RevUploadData.head.code.Equals(SYVENEXServerResCode.Success) ? "成功" : "失败",
                                                result == null ? "" : result.RevUploadData.head.describle));
                                                break;
                                            }
                                            Thread.Sleep(3000);
                                        }
                                    }
                                    else if (carOutResult == null)
                                    {
                                        LogListView.Error(LogType.WS, string.Format("上传通行入场记录无应答..总计{0}条数据.", carIn.Count));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Error(string.Format("上传通行入场记录时出错....错误信息:{0}", ex.Message));
                            }
                        }
                        // A fixed 5000 ms pause separates the entry upload from the exit upload,
                        // and it runs even when there were no entry rows.
                        Thread.Sleep(5000);
                        //END

                        //START上传出场通行记录 先上传入场记录再上传出场记录
                        if (carOut.Count > 0)
                        {
                            SYVENEXInOutDataUploadPackage outUploadPackage = new SYVENEXInOutDataUploadPackage();
                            outUploadPackage.ReqData = new SYVENEXInOutDataUploadPackage.CarInOutRecordUploadData();
                            outUploadPackage.ReqData.head = new SYVENEXInOutDataUploadPackage.CarInOutUploadHead();

                            outUploadPackage.ReqData.head.functionId = "8005";
                            outUploadPackage.ReqData.head.msgId = SYVENEXConfig.MsgSendId;
                            outUploadPackage.ObjectID = outUploadPackage.ReqData.head.msgId;
                            outUploadPackage.ReqData.parameter = new SYVENEXInOutDataUploadPackage.CarInOutUploadHeadParameter();
                            outUploadPackage.ReqData.parameter.list = new List<SYVENEXInOutDataUploadPackage.CarInOutRecordList>();

                            Logger.GetRoot().Info(string.Format("正在上传通(出场)记录...总计{0}条数据.", carOut.Count));
                            LogListView.Info(LogType.WS, string.Format("正在上传通行(出场)记录...总计{0}条数据.", carOut.Count));
                            try
                            {
                                foreach (var item in carOut)
                                {
                                    SYVENEXInOutDataUploadPackage.CarInOutRecordList carData = new SYVENEXInOutDataUploadPackage.CarInOutRecordList();
                                    // Exit records are identified by OutSeqNo instead of SeqNo and
                                    // dated by OutDate, but otherwise follow the same mapping as
                                    // entry records.
                                    carData.id = Convert.ToInt32(item.OutSeqNo.ToString());
                                    carData.parkNo = SYVENEXConfig.ParkId;
                                    carData.plate = SecurityUtil.RsaEncryptToStringUTF8(item.LicensePlate);
                                    carData.cardNo = item.CardNo;
                                    carData.accDate = item.OutDate.ToString("yyyy-MM-dd HH:mm:ss");
                                    carData.accName = string.Empty;
                                    carData.carType = GetCarKindsType(carCardService.GetCard(item.CardNo) != null ?
                                                                       carCardService.GetCard(item.CardNo).ParkCardTypeID : 0);
                                    carData.accType = 1;
                                    outUploadPackage.ReqData.parameter.list.Add(carData);
                                }

                                if (this.Status != CommunicatorStatus.Closed)
                                {
                                    // On success the exit rows are flagged by plate and exit-time
                                    // string through UpdateUploadPrevCarOutData, which mirrors the
                                    // entry half.
                                    var carOutResult = this.SendSync(outUploadPackage, 5000) as SYVENEXUploadResultPackage;
                                    if (carOutResult != null && carOutResult.RevUploadData != null &&
                                         carOutResult.RevUploadData.head.code.Equals(SYVENEXServerResCode.Success))
                                    {
                                        foreach (var item in carOut)
                                        {
                                            carService.UpdateUploadPrevCarOutData(item.LicensePlate, item.OutDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        }

                                        Logger.GetRoot().Info(string.Format("上传通行出场记录成功..总计{0}条数据.", carOut.Count));
                                        LogListView.Info(LogType.WS, string.Format("上传通行出场记录成功..总计{0}条数据.", carOut.Count));
                                    }
                                    else if (carOutResult != null && carOutResult.RevUploadData != null &&
                                       carOutResult.RevUploadData.head.code.Equals(SYVENEXServerResCode.Failed))
                                    {
                                        for (int i = 0; i < 3; i++)
                                        {
                                            var result = this.SendSync(outUploadPackage, 5000) as SYVENEXUploadResultPackage;
                                            Logger.GetRoot().Error(string.Format("上传通行出场记录失败，重试中...第{0}次,执行结果:{1},消息:{2}......",
                                                i + 1,
                                                result == null ? "无返回" : result.RevUploadData.head.code,
                                                result == null ? "" : result.RevUploadData.head.describle));
                                            LogListView.Error(LogType.WS, string.Format("上传通行出场记录失败，重试中...第{0}次,执行结果:{1},消息:{2}......",
                                                i + 1,
                                                result == null ? "无返回" : result.RevUploadData.head.code,
                                                result == null ? "" : result.RevUploadData.head.describle));
                                            if (result != null && result.RevUploadData.head.code.Equals(SYVENEXServerResCode.Success))
                                            {
                                                Logger.GetRoot().Info(string.Format("重试上传通行出场记录[{0}]条...执行结果:{1},消息:{2}......",
                                                carOut.Count,
                                                result == null ? "无返回" : result.RevUploadData.head.code,
                                                carOutResult == null ? "" : carOutResult.RevUploadData.head.describle));
                                                break;
                                            }
                                            Thread.Sleep(3000);
                                        }
                                    }
                                    else if (carOutResult == null)
                                    {
                                        LogListView.Error(LogType.WS, string.Format("上传通行出场记录无应答..总计{0}条数据.", carOut.Count));
                                    }
                                }



                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Error("上传通行出场记录时出错....错误信息:" + ex.Message);
                            }
                        }
                        // A second 5000 ms pause ends the pass; with the single 200 ms wait, a
                        // pass that has data takes at least about 10 seconds plus the send times.
                        Thread.Sleep(5000);
                        //END
                    }
                }
                catch (Exception ex)
                {
                    // This outer catch covers the fetch from the car service and anything thrown
                    // outside the two inner try blocks, so the thread keeps looping instead of
                    // dying.
                    Logger.GetRoot().Error("上传通行出场记录时出错....错误信息:" + ex.Message);
                }
            }

            // Reached only when the loop ends because Status became Closed.
            Logger.GetRoot().Debug("退出线程UploadInOutData");
            RunningProcesses.Remove("UploadInOutData");
        }

        /// <summary>
        /// 转变卡类型 和XATF+业务系统保持一致
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private int GetCarKindsType(int type)
        {
            // Maps the local card type to the platform's car type: TimeRent gives 0, Monthly gives
            // 1, and any other value also gives 0 because result starts at 0 and there is no
            // default case.
            int result = 0;
            switch (type)
            {
                case (int)tordenia.os.Common.ParkCardType.TimeRent:
                    result = 0;
                    break;
                case (int)tordenia.os.Common.ParkCardType.Monthly:
                    result = 1;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 上传月卡信息
        /// </summary>
        public void UploadMonthCardInfo()
        {
            // Follows the same start-up, wait and Status pattern as UploadInOutDataInfo, but paces
            // each pass with a fixed 35000 ms sleep at the end of the loop.
            RunningProcesses.Add("UploadMonthCardInfo");
            bool firstRun = true;
            int uploadSpan = SYVENEXConfig.UploadInfoInterval * 1000;
            int curSpan = 0;
            tordenia.os.Park.Card.CardService cardService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Card.CardService>();

            while (this.Status != CommunicatorStatus.Closed)
            {
                #region 等待

                while (!firstRun && this.Status != CommunicatorStatus.Closed && curSpan < uploadSpan)
                {
                    Thread.Sleep(200);

                    curSpan += 200;

                    break;
                }

                #endregion
                if (this.Status == CommunicatorStatus.Closed)
                {
                    break;
                }
                curSpan = 0;
                firstRun = false;

                try
                {
                    // Requests monthly-card rows that are waiting for upload, passing 5 as the
                    // count argument, so each package carries a small batch.
                    List<tordenia.os.Park.Card.CardModel> cardList = cardService.GetUploadCarUserListDataCount(tordenia.os.Common.ParkCardType.Monthly, 5);
                    if (cardList != null && cardList.Count > 0)
                    {
                        SYVENEXMonthCardInfoUploadPackage upCard = new SYVENEXMonthCardInfoUploadPackage();

                        upCard.ReqData = new SYVENEXMonthCardInfoUploadPackage.MonthCardInfoUploadData();
                        upCard.ReqData.head = new SYVENEXMonthCardInfoUploadPackage.MonthCardInfoUploadHead();
                        upCard.ReqData.parameter = new SYVENEXMonthCardInfoUploadPackage.MonthCardInfoHeadParameter();

                        // Month cards use their own function id and package type, and msgId is
                        // again taken from SYVENEXConfig.MsgSendId.
                        upCard.ReqData.head.functionId = "8007";
                        upCard.ReqData.head.msgId = SYVENEXConfig.MsgSendId;

                        upCard.ObjectID = upCard.ReqData.head.msgId;
                        if (cardList.Count > 0)
                        {
                            upCard.ReqData.parameter.list = new List<SYVENEXMonthCardInfoUploadPackage.MonthCardRecordList>();

                            Logger.GetRoot().Info(string.Format("正在上传月卡信息记录...总计{0}条数据.", cardList.Count));
                            LogListView.Info(LogType.WS, string.Format("正在上传月卡信息记录...总计{0}条数据.", cardList.Count));
                            try
                            {
                                foreach (var item in cardList)
                                {
                                    SYVENEXMonthCardInfoUploadPackage.MonthCardRecordList card_ = new SYVENEXMonthCardInfoUploadPackage.MonthCardRecordList();

                                    card_.cardNo = item.CardNo;
                                    // The card status is sent in the platform's numbering,
                                    // converted by ConvertSYVENEXCardType.
                                    card_.cardState = ConvertSYVENEXCardType(item.Status);
                                    // UserInfo is dereferenced without a null check, so a card
                                    // without user info throws and the whole batch for this pass
                                    // is skipped in the catch below.
                                    card_.empName = item.UserInfo.FstName;
                                    card_.endDate = item.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss");
                                    // startDate is taken from SuspendDate and endDate from
                                    // ExpiryDate, and plate is filled from CardID instead of a
                                    // licence plate field.
                                    card_.startDate = item.SuspendDate.ToString("yyyy-MM-dd HH:mm:ss");
                                    card_.parkName = string.Empty;
                                    card_.parkNo = SYVENEXConfig.ParkId; 
                                    card_.plate = item.CardID;

                                    upCard.ReqData.parameter.list.Add(card_);
                                }
                                if (this.Status != CommunicatorStatus.Closed)
                                {
                                    // Here a direct cast is used instead of as, so a reply of
                                    // another package type throws InvalidCastException, which the
                                    // inner catch logs before sleeping 5000 ms.
                                    SYVENEXUploadResultPackage result = (SYVENEXUploadResultPackage)this.SendSync(upCard, 5000);

                                    if (result != null && result.RevUploadData != null
                                        && result.RevUploadData.head.code.Equals(SYVENEXServerResCode.Success))
                                    {
                                        // Each card is flagged by its ExpiryDate and CardNo, so a
                                        // card whose expiry changes later can be selected for
                                        // upload again.
                                        foreach (var item in cardList)
                                        {
                                            cardService.UpdateParkCardInfoSendFlag(item.ExpiryDate, item.CardNo);
                                        }

                                        Logger.GetRoot().Info(string.Format("上传月卡信息记录成功....总计{0}条数据.", cardList.Count));
                                        LogListView.Info(LogType.WS, string.Format("上传月卡信息记录成功....总计{0}条数据!", cardList.Count));
                                    }
                                    else if (result != null && result.RevUploadData != null
                                        && result.RevUploadData.head.code.Equals(SYVENEXServerResCode.Failed))
                                    {
                                        // Up to three resends with 4000 ms between failed
                                        // attempts, entered only on the Failed code and stopping
                                        // at the first success.
                                        for (int i = 0; i < 3; i++)
                                        {
                                            var retryResult = (SYVENEXUploadResultPackage)this.SendSync(upCard, 5000);
                                            Logger.GetRoot().Error(string.Format("上传月卡信息记录失败，重试中...第{0}次,执行结果:{1},消息:{2}......",
                                                i + 1,
                                                retryResult == null ? "无返回" : retryResult.RevUploadData.head.code,
                                                retryResult == null ? "" : retryResult.RevUploadData.head.describle));
                                            LogListView.Error(LogType.WS, string.Format("上传月卡信息记录失败，重试中...第{0}次,执行结果:{1},消息:{2}......",
                                                i + 1,
                                                retryResult == null ? "无返回" : retryResult.RevUploadData.head.code,
                                                retryResult == null ? "" : retryResult.RevUploadData.head.describle));
                                            if (retryResult != null && retryResult.RevUploadData.head.code.Equals(SYVENEXServerResCode.Success))
                                            {
                                                Logger.GetRoot().Info(string.Format("重试上传月卡信息记录[{0}]条...执行结果:{1},消息:{2}......",
                                                cardList.Count,
                                                retryResult == null ? "无返回" : retryResult.RevUploadData.head.code,
                                                retryResult == null ? "" : retryResult.RevUploadData.head.describle));
                                                break;
                                            }
                                            Thread.Sleep(4000);
                                        }
                                    }
                                    else if (result == null)
                                    {
                                        LogListView.Error(LogType.WS, string.Format("上传月卡信息记录无应答..总计{0}条数据.", cardList.Count));
                                        // A missing reply adds a 5000 ms pause on top of the 35000
                                        // ms sleep at the end of the pass.
                                        Thread.Sleep(5000);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Error("上传月卡信息时出错....错误信息:" + ex.Message);
                                Thread.Sleep(5000);
                            }
                        }

                    }

                }
                catch (Exception ex)
                {

                    // Covers failures in the card query and in building the package; after
                    // logging, the loop still sleeps 35000 ms before the next pass.
                    Logger.GetRoot().Error("上传月卡信息时出错....错误信息:" + ex.Message);
                }
                //休息35秒
                Thread.Sleep(35000);
            }

            Logger.GetRoot().Debug("退出线程UploadMonthCardInfo");
            RunningProcesses.Remove("UploadMonthCardInfo");
        }

        /// <summary>
        /// 卡状态转化成和业务系统保持一致
        /// </summary>
        /// <param name="cardType"></param>
        /// <returns></returns>
        private int ConvertSYVENEXCardType(int cardType)
        {
            // Converts the card status to the platform's numbering: 3 becomes 0, 6 becomes 2, and
            // every other value passes through unchanged, e.g. 1 stays 1. The initial 2 is always
            // overwritten by the switch.
            int result = 2;
            switch (cardType)
            {
                case 3:
                    result = 0;
                    break;
                case 6:
                    result = 2;
                    break;
                default:
                    result = cardType;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 上传发票兑换记录
        /// </summary>
        public void UploadInvoiceInfo()
        {
            // Follows the same pattern as the other two threads, with a fixed 30000 ms sleep at
            // the end of each pass.
            RunningProcesses.Add("UploadInvoiceInfo");
            bool firstRun = true;
            int uploadSpan = SYVENEXConfig.UploadInfoInterval * 1000;
            int curSpan = 0;
            tordenia.os.Park.Invoice.InvoiceService invoiceService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Invoice.InvoiceService>();

            while (this.Status != CommunicatorStatus.Closed)
            {
                #region 等待

                while (!firstRun && this.Status != CommunicatorStatus.Closed && curSpan < uploadSpan)
                {
                    Thread.Sleep(200);

                    curSpan += 200;

                    break;
                }

                #endregion
                if (this.Status == CommunicatorStatus.Closed)
                {
                    break;
                }
                curSpan = 0;
                firstRun = false;
                try
                {
                    // The window is the last 24 hours by take-away date, e.g. a pass at 10:00
                    // queries from 10:00 the previous day to 10:00 now, both formatted as
                    // yyyy-MM-dd HH:mm:ss. Rows outside that window are not uploaded even if they
                    // were never flagged.
                    List<tordenia.os.Park.Invoice.InvoiceModel> invoiceList = invoiceService.GetInvoiceInfoListByTakeAwayDate(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    if (invoiceList != null && invoiceList.Count > 0)
                    {
                        SYVENEXInvoiceUploadPackage upInvoice = new SYVENEXInvoiceUploadPackage();

                        upInvoice.ReqData = new SYVENEXInvoiceUploadPackage.SYVENEXInvoiceInfoUploadData();
                        upInvoice.ReqData.head = new SYVENEXInvoiceUploadPackage.SYVENEXInvoiceInfoUploadHead();
                        upInvoice.ReqData.parameter = new SYVENEXInvoiceUploadPackage.SYVENEXInvoiceInfoUploadParameter();

                        // Invoice pick-ups use a separate function id and package type; each
                        // invoice record carries the order id, an encrypted plate and a type of 1.
                        upInvoice.ReqData.head.functionId = "6002";
                        upInvoice.ReqData.head.msgId = SYVENEXConfig.MsgSendId;

                        upInvoice.ObjectID = upInvoice.ReqData.head.msgId;
                        if (invoiceList.Count > 0)
                        {
                            upInvoice.ReqData.parameter.list = new List<SYVENEXInvoiceUploadPackage.SYVENEXInvoiceInfo>();
                            // The order service is used to look up each invoice's order so its
                            // licence plate can be sent.
                            var orderService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Order.OrderService>();
                            Logger.GetRoot().Info(string.Format("正在上传发票领取记录...总计{0}条数据.", invoiceList.Count));
                            LogListView.Info(LogType.WS, string.Format("正在上传发票领取记录...总计{0}条数据.", invoiceList.Count));
                            try
                            {
                                foreach (var item in invoiceList)
                                {
                                    SYVENEXInvoiceUploadPackage.SYVENEXInvoiceInfo invoice = new SYVENEXInvoiceUploadPackage.SYVENEXInvoiceInfo();
                                    invoice.orderID = item.OrderId;
                                    // The order is fetched twice per invoice. A missing order
                                    // leaves the plate as an empty string instead of an encrypted
                                    // value, so the record is still sent.
                                    invoice.plate = orderService.GetOrder(item.OrderId) != null ? 
                                                 SecurityUtil.RsaEncryptToStringUTF8( orderService.GetOrder(item.OrderId).LicensePlate) : "";
                                    invoice.type = 1;
                                    upInvoice.ReqData.parameter.list.Add(invoice);
                                }

                                // This send is not guarded by a Status check, and the direct cast
                                // throws on a reply of another type, which is handled by the inner
                                // catch.
                                SYVENEXUploadResultPackage result = (SYVENEXUploadResultPackage)this.SendSync(upInvoice, 5000);

                                if (result != null && result.RevUploadData != null
                                    && result.RevUploadData.head.code.Equals(SYVENEXServerResCode.Success))
                                {
                                    foreach (var item in invoiceList)
                                    {
                                        // Successful invoices are flagged by AutoID converted to a
                                        // string, one update call per row.
                                        invoiceService.UpdateInvoiceInfoStatusByAutoId(item.AutoID.ToString());
                                    }
                                    Logger.GetRoot().Info(string.Format("修改发票领取记录上传状态成功....总计{0}条数据.", invoiceList.Count));
                                    LogListView.Info(LogType.WS, string.Format("上传发票领取记录成功....总计{0}条数据.", invoiceList.Count));
                                }
                                else if (result != null && result.RevUploadData != null
                                   && result.RevUploadData.head.code.Equals(SYVENEXServerResCode.Failed))
                                {
                                    // Up to three resends on the Failed code, with no pause
                                    // between attempts, stopping at the first success.
                                    for (int i = 0; i < 3; i++)
                                    {
                                        var retryResult = (SYVENEXUploadResultPackage)this.SendSync(upInvoice, 5000);
                                        Logger.GetRoot().Error(string.Format("上传发票领取记录成功失败，重试中...第{0}次,执行结果:{1},消息:{2}......",
                                            i + 1,
                                            retryResult == null ? "无返回" : retryResult.RevUploadData.head.code,
                                            retryResult == null ? "" : retryResult.RevUploadData.head.describle));
                                        LogListView.Error(LogType.WS, string.Format("上传发票领取记录成功失败，重试中...第{0}次,执行结果:{1},消息:{2}......",
                                            i + 1,
                                            retryResult == null ? "无返回" : retryResult.RevUploadData.head.code,
                                            retryResult == null ? "" : retryResult.RevUploadData.head.describle));
                                        if (retryResult != null && retryResult.RevUploadData.head.code.Equals(SYVENEXServerResCode.Success))
                                        {
                                            Logger.GetRoot().Info(string.Format("重试上传发票领取记录[{0}]条...执行结果:{1},消息:{2}......",
                                            invoiceList.Count,
                                            retryResult == null ? "无返回" : retryResult.RevUploadData.head.code,
                                            retryResult == null ? "" : retryResult.RevUploadData.head.describle));
                                            break;
                                        }
                                    }
                                }
                                else if (result == null)
                                {
                                    LogListView.Error(LogType.WS, string.Format("上传发票领取记录无应答..总计{0}条数据.", invoiceList.Count));
                                }

                                // A 5000 ms pause follows every completed send regardless of the
                                // result, before the 30000 ms sleep at the end of the pass.
                                Thread.Sleep(5000);
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Error("上传发票领取记录时出错....错误信息:" + ex.Message);
                                Thread.Sleep(5000);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Covers failures in the invoice query and in building the package, so the
                    // thread keeps running and tries again after the 30000 ms sleep.
                    Logger.GetRoot().Error("上传发票领取记录时出错....错误信息:" + ex.Message);
                }
                //休息30秒
                Thread.Sleep(30000);
            }

            // Reached only after Status becomes Closed; the thread name is then removed from
            // RunningProcesses.
            Logger.GetRoot().Debug("退出线程UploadInvoiceInfo");
            RunningProcesses.Remove("UploadInvoiceInfo");
        }
    }
}
