/*
 * Uploads parking data to a BRIROTIAService from five background loops that StartProcess adds on
 * top of the base communicator. Each loop polls a local data source, builds a request per record
 * and sends it, then waits. Every loop runs until the shared Status becomes Close. The car entry
 * and car leave loops mark a record as uploaded only after the remote side answers resCode "0".
 * The area info and free space loops only report and mark nothing. The guest permission loop
 * treats "200" as success and stores the returned personId. Close sets Status, then aborts and
 * joins every thread still alive in threadList.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

using tordenia.os.Acss.Card;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.BRIROTIA;
using tordenia.os.Park.Area;
using tordenia.os.Park.Car;
using tordenia.os.Util;
using tordenia.os.Pub.Guest;

namespace tordenia.WSConsole
{
    /// <summary>
    /// All five loops read the shared Status and BRIROTIAConfig, and all of them log through
    /// WriteInfo and WriteError.
    /// </summary>
    public class ClientCommunicatorBRIROTIA : ClientCommunicatorDefault
    {
        public ClientCommunicatorBRIROTIA(string ip, int port)
            : base(ip, port) { }

        protected override void StartProcess()
        {
            // The base processing is started before the five upload threads. Each thread is added
            // to threadList so that Close can stop it later.
            base.StartProcess();

            // One variable is reused for every thread. Each instance is kept alive by its entry in
            // threadList.
            Thread thread = null;

            thread = new Thread(new ThreadStart(AreaInfoProc));
            thread.Start();
            threadList.Add(thread);

            thread = new Thread(new ThreadStart(ParkingSpaceProc));
            thread.Start();
            threadList.Add(thread);

            thread = new Thread(new ThreadStart(CarInProc));
            thread.Start();
            threadList.Add(thread);

            thread = new Thread(new ThreadStart(CarOutProc));
            thread.Start();
            threadList.Add(thread);

            // PassPermissionProc returns at once unless HWROMAQLConfig.IsOpen is "1", so this
            // thread can end right after it starts.
            thread = new Thread(new ThreadStart(PassPermissionProc));
            thread.Start();
            threadList.Add(thread);
        }

        /// <summary>
        /// Filled by StartProcess and walked by Close.
        /// </summary>
        private List<Thread> threadList = new List<Thread>();

        public override void Close()
        {
            // Status is set first so that each polling loop leaves at its next check. Any thread
            // still alive is then aborted, and Join waits for it, so Close returns only after each
            // listed live thread has ended.
            Status = CommunicatorStatus.Close;
            if (threadList == null) return;
            foreach (var item in threadList)
            {
                // Entries that are null or already finished are skipped.
                if (item == null) continue;
                if (item.IsAlive)
                {
                    item.Abort();
                    item.Join();
                    continue;
                }
            }
        }

        /// <summary>
        /// 上传车辆到达记录
        /// </summary>
        private void CarInProc()
        {
            // BRIROTIAConfig.Interval is in seconds. A value of 30 gives 30000 ms, which is waited
            // out in 200 ms steps so that Close is noticed within about 200 ms.
            int interval = BRIROTIAConfig.Interval * 1000;
            // Counts the milliseconds slept in the current wait and is reset before each wait.
            int timeCounter = 0;
            // Services are fetched once per thread and reused on every pass.
            HstParkEnterService service = ObjectFactory.GetService<HstParkEnterService>();
            BRIROTIAService ts = ObjectFactory.GetService<BRIROTIAService>();
            
            // Each pass waits first and uploads afterwards, so the first upload comes one full
            // interval after start.
            while (Status != CommunicatorStatus.Close)
            {
                #region 等待
                timeCounter = 0;
                while (Status != CommunicatorStatus.Close && timeCounter < interval)
                {
                    Thread.Sleep(200);
                    timeCounter += 200;
                }
                // The loop leaves here so that no upload starts once Close has been requested
                // during the wait.
                if (Status == CommunicatorStatus.Close) break;
                #endregion

                #region 发送车辆入场记录
                List<HstParkEnterModel> sendList = null;
                try
                {
                    // The query covers records from one year before now to one day after now. The
                    // last argument, 0, is passed as is.
                    sendList = service.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 0);
                }
                catch (Exception err)
                {
                    WriteError("获取未上传的场库进场记录列表时出现错误。", err);
                }

                try
                {
                    // Records are sent one at a time. An exception on any record ends the rest of
                    // this batch: it is caught below, and the loop goes on to the next wait.
                    foreach (var le in sendList)
                    {
                        CarInParam carIn = new CarInParam();
                        carIn.parkCode = BRIROTIAConfig.ParkID;
                        carIn.plateNo = le.CarNumber;
                        carIn.cardNo = le.VoucherNo;
                        // ActTime is converted with DateUtil.FromLongText and sent as "yyyy-MM-dd
                        // HH:mm:ss".
                        carIn.entryTime = DateUtil.FromLongText(le.ActTime).ToString("yyyy-MM-dd HH:mm:ss");
                        carIn.entryPlace = le.HZentryNum;
                        // GetBase64Pic returns a single space when the path is blank or the file
                        // does not exist.
                        carIn.imgName = GetBase64Pic(le.HZfile);
                        // vplType is always sent as "1".
                        carIn.vplType = "1";
                        // The colour text is mapped to a code. For example, "黄" gives "1", and
                        // blank or unknown text gives "0".
                        carIn.vplColor = GetPlateColorCode(le.PlateColor);

                        // eventTime is the time of sending, not the time of the record.
                        carIn.eventTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                        var res = ts.CarIn(carIn);

                        // Only resCode "0" counts as success and leads to
                        // UpdateHstParkEnterSuccess. Any other code is logged with its code and
                        // message, and the record is not marked.
                        if (res.resCode == "0")
                        {
                            // 成功上传时在数据库表中标记模块数据已上传
                            int m = service.UpdateHstParkEnterSuccess(le);
                            WriteInfo("车辆到达记录上传成功：" + carIn.plateNo);
                        }
                        else
                        {
                            WriteError("车辆到达记录上传失败：" + carIn.plateNo + ",code " + res.resCode + res.resMsg);
                        }
                        // There is a 10 ms pause between consecutive sends.
                        Thread.Sleep(10);
                    }
                }
                catch (Exception e)
                {
                    WriteError("车辆到达记录上传发生异常", e);
                }
                #endregion
            }
        }

        /// <summary>
        /// 上传车辆离开记录
        /// </summary>
        private void CarOutProc()
        {
            // The same seconds-to-milliseconds interval as the entry loop, waited out in 300 ms
            // steps.
            int interval = BRIROTIAConfig.Interval * 1000;
            int timeCounter = 0;
            // This leave service is obtained with BRIROTIAConfig.YktType as its selection key.
            HstParkLeaveService service = ObjectFactory.GetService<HstParkLeaveService>(BRIROTIAConfig.YktType);
            BRIROTIAService ts = ObjectFactory.GetService<BRIROTIAService>();
            CarService carService = ObjectFactory.GetService<CarService>();

            while (Status != CommunicatorStatus.Close)
            {
                #region 等待
                timeCounter = 0;
                while (Status != CommunicatorStatus.Close && timeCounter < interval)
                {
                    Thread.Sleep(300);
                    timeCounter += 300;
                }
                if (Status == CommunicatorStatus.Close) break;
                #endregion

                #region 发送车辆离开记录
                List<HstParkLeaveModel> sendList = null;
                try
                {
                    sendList = service.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 0);
                }
                catch (Exception err)
                {
                    WriteError("获取未上传的车辆离开记录列表时出现错误。", err);
                }

                try
                {
                    foreach (var le in sendList)
                    {
                        // The plate lookup serves only to pick carType below.
                        var car = carService.GetCarByLicensePlate(le.CarNumber);
                        
                        CarOutParam carOut = new CarOutParam();
                        carOut.parkCode = BRIROTIAConfig.ParkID;
                        carOut.plateNo = le.CarNumber;
                        carOut.cardNo = le.VoucherNo;
                        // HZarriveTime goes through Convert.ToDateTime. A record whose text it
                        // cannot parse is logged and skipped, and the rest of the batch goes on.
                        DateTime arriveTime;
                        try
                        {
                            arriveTime = Convert.ToDateTime(le.HZarriveTime);
                        }
                        catch (Exception err)
                        {
                            WriteError("车辆离开记录进场时间无效：" + le.CarNumber, err);
                            continue;
                        }
                        carOut.entryTime = arriveTime.ToString("yyyy-MM-dd HH:mm:ss");
                        // leaveTime comes from ActTime through DateUtil.FromLongText, while
                        // entryTime comes from the HZarriveTime text parsed above.
                        carOut.leaveTime = DateUtil.FromLongText(le.ActTime).ToString("yyyy-MM-dd HH:mm:ss");
                        carOut.preMoney = 0;
                        // PayMoney goes through Convert.ToInt32. preMoney, payType, ticketMoney,
                        // ticketTime and freeMoney are all sent as 0.
                        carOut.payMoney = Convert.ToInt32(le.PayMoney);
                        carOut.payType = 0;
                        carOut.ticketMoney = 0;
                        carOut.ticketTime = 0;
                        carOut.freeMoney = 0;

                        // carType is 2 when CarService knows the plate and 0 otherwise.
                        carOut.carType = (car == null ? 0 : 2);
                        carOut.leavePlace = le.HZoutNum;
                        carOut.imgName = GetBase64Pic(le.HZfile);
                        carOut.eventTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                        var res = ts.CarOut(carOut);

                        if (res.resCode == "0")
                        {
                            // 成功上传时在数据库表中标记模块数据已上传
                            int m = service.UpdateHstParkLeaveSuccess(le);
                            // m is the value returned by UpdateHstParkLeaveSuccess. A 0 is logged
                            // as a failure to save the upload state, even though the remote call
                            // succeeded.
                            if (m == 0)
                            {
                                WriteError("车辆离开记录上传信息保存到数据库失败");
                            }
                            else
                            {
                                WriteInfo("车辆离开记录上传成功：" + carOut.plateNo);
                            }
                        }
                        else
                        {
                            WriteError("车辆离开记录上传失败：" + carOut.plateNo + res.resMsg);
                        }
                        Thread.Sleep(10);
                    }
                }
                catch (Exception e)
                {
                    WriteError("车辆离开记录上传发生异常", e);
                }
                #endregion
            }
        }

        /// <summary>
        /// 上传车场信息
        /// </summary>
        private void AreaInfoProc()
        {
            const string action = "上传车场信息";
            // The area list is re-sent every 5000 ms, waited out in 300 ms steps.
            int interval = 5000;
            int timeCounter = 0;
            BRIROTIAService ts = ObjectFactory.GetService<BRIROTIAService>();
            AreaService areaService = ObjectFactory.GetService<AreaService>();

            // Unlike the record loops, this loop sends first and waits afterwards, so area info
            // goes out right after start.
            while (Status != CommunicatorStatus.Close)
            {

                if (Status == CommunicatorStatus.Close) break;

                try
                {
                    // 发送区域车位信息
                    var spaces = areaService.GetAreaParamsList();
                    // The park-wide real-time totals are read once per pass and shared by every
                    // area message in it.
                    AreaParamsModel realTimeSpaces = areaService.GetRealtimeSpaces();

                    if (spaces == null)
                    {
                        WriteError(action + "失败，未获取到信息。");
                    }

                    foreach (var param in spaces)
                    {
                        AreaInfoParam areaInfoParam = new AreaInfoParam();
                        areaInfoParam.parkCode = BRIROTIAConfig.ParkID;
                        areaInfoParam.parkName = BRIROTIAConfig.ParkName;
                        // parkArea carries the number of areas as text. With three areas, every
                        // message in the pass has "3".
                        areaInfoParam.parkArea = spaces.Count.ToString();
                        // totalPlaceCount is the park total, the same in every message, while
                        // placeCount below is the total of this area only.
                        areaInfoParam.totalPlaceCount = realTimeSpaces.Total;

                        int areaNo = 0;
                        int.TryParse(param.AreaNo, out areaNo);
                        // areaCode comes from AreaID, and areaName carries the AreaNo text.
                        areaInfoParam.areaCode = param.AreaID;
                        areaInfoParam.areaName = param.AreaNo;
                        areaInfoParam.areaType = 0;
                        areaInfoParam.placeCount = param.Total;

                        // Results are logged only. Nothing is marked, so every pass sends all
                        // areas again.
                        var res = ts.AreaInfo(areaInfoParam);
                        if (res.resCode == "0")
                        {
                            WriteInfo(action + "成功" + areaInfoParam.areaName);
                        }
                        else
                        {
                            WriteError(action + "失败：" + areaInfoParam.areaName + res.resMsg);
                        }

                        Thread.Sleep(10);
                    }
                }
                catch (Exception err)
                {
                    WriteError(action + "异常", err);
                }

                #region 等待
                timeCounter = 0;
                while (Status != CommunicatorStatus.Close && timeCounter < interval)
                {
                    Thread.Sleep(300);
                    timeCounter += 300;
                }
                #endregion
            }
        }


        /// <summary>
        /// 上传停车场剩余车位
        /// </summary>
        private void ParkingSpaceProc()
        {
            const string action = "上传车场剩余车位";
            // 1 * 60 * 1000 = 60000 ms, which is 200 sleeps of 300 ms.
            int interval = 1 * 60 * 1000;
            int timeCounter = 0;
            BRIROTIAService ts = ObjectFactory.GetService<BRIROTIAService>();
            AreaService areaService = ObjectFactory.GetService<AreaService>();

            while (Status != CommunicatorStatus.Close)
            {

                #region 等待
                timeCounter = 0;
                while (Status != CommunicatorStatus.Close && timeCounter < interval)
                {
                    Thread.Sleep(300);
                    timeCounter += 300;
                }
                if (Status == CommunicatorStatus.Close) break;
                #endregion

                try
                {
                    // 发送区域车位信息
                    AreaParamsModel realTimeSpaces = areaService.GetRealtimeSpaces();

                    if (realTimeSpaces == null)
                    {
                        WriteError(action + "失败，未获取到信息。");
                    }

                    ParkingSpaceParam param = new ParkingSpaceParam();
                    param.parkCode = BRIROTIAConfig.ParkID;
                    // Free and total counts are sent as strings taken from the real-time totals.
                    param.freeSpaceNum = realTimeSpaces.Available.ToString();
                    param.totalSpaceNum = realTimeSpaces.Total.ToString();
                    // This message uses the compact "yyyyMMddHHmmss" time format, not the
                    // "yyyy-MM-dd HH:mm:ss" used by the other messages.
                    param.eventTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // Only park-wide counts are sent, with no per-area breakdown.
                    param.areaInfo = null;

                    var res = ts.ParkingSpace(param);
                    if (res.resCode == "0")
                    {
                        WriteInfo(action + "成功");
                    }
                    else
                    {
                        WriteError(action + "失败：" + res.resMsg);
                    }
                }
                catch (Exception err)
                {
                    WriteError(action + "异常", err);
                }
            }
        }

        /// <summary>
        /// 上传人员通行权限
        /// </summary>
        public void PassPermissionProc()
        {
            // With the feature off, the thread exits without ever polling.
            if (HWROMAQLConfig.IsOpen != "1") return;

            const string action = "上传人员通行权限";
            // The guest list is polled every 5000 ms, sending first and then waiting.
            int interval = 5000;
            int timeCounter = 0;
            BRIROTIAService ts = ObjectFactory.GetService<BRIROTIAService>();
            GuestService guestService = ObjectFactory.GetService<GuestService>();
            CardService cardService = ObjectFactory.GetService<CardService>();

            while (Status != CommunicatorStatus.Close)
            {
                if (Status == CommunicatorStatus.Close) break;

                try
                {
                    // 发送通行权限人员
                    var personList = guestService.GetGuestInfoByNum(20);
                    if (personList == null)
                    {
                        WriteError(action + "失败，未获取到信息。");
                        // A null result is replaced by an empty list so that the loop below does
                        // nothing this pass.
                        personList = new List<GuestInfoModel>();
                    }

                    foreach (var person in personList)
                    {
                        PassPermissionParam param = new PassPermissionParam();
                        param.actionType = "PUT";
                        param.personType = "VISITOR"; // STAFF,VISITOR
                        param.personId = person.OtherID;
                        param.personName = person.UserName;
                        param.personNameEn = "";
                        // Gender 1 maps to "MALE", and any other value maps to "FEMALE".
                        param.gender = person.Gender == 1 ? "MALE" : "FEMALE";
                        param.idNumber = person.IdentityNo;
                        param.phone = person.Mobile;
                        param.recognition = new List<PassPermissionParam.Recognition>();
                        param.keepInfo = false;
                        param.vehicles = null;
                        param.permissionGrant = new List<PassPermissionParam.Permissiongrant>();
                        param.extension = null;

                        // An E_CARD recognition entry is added only when CardNo is not blank.
                        // Without it, recognition and permissionGrant are sent as empty lists.
                        if (!string.IsNullOrWhiteSpace(person.CardNo)) {
                            param.recognition.Add(new PassPermissionParam.Recognition
                            {
                                actionType = "PUT",
                                identityType = "E_CARD",
                                proofValue = person.CardNo
                            });

                            // A card number with no matching card is sent without a permission
                            // grant.
                            var card = cardService.GetCard(person.CardNo);
                            if (card != null)
                            param.permissionGrant.Add(new PassPermissionParam.Permissiongrant
                            {
                                actionType = "PUT",
                                grantCode = SecurityUtil.Md5Hash(person.CardNo + card.GrantID),
                                subjectId = card.GrantID.ToString(),
                                subjectType = "Organization",
                                fromTime = card.StartDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                toTime = card.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                periodSchema = null
                            });
                        }

                        var res = ts.PassPermission(param);
                        // This endpoint signals success with "200", not the "0" used by the other
                        // calls. The returned personId is stored against the guest's AutoID.
                        if (res.resCode == "200")
                        {
                            guestService.UpdateGuestInfo(person.AutoID, res.result.personId);
                            WriteInfo(action + "成功");
                        }
                        else
                        {
                            WriteError(action + "失败：" + res.resMsg);
                        }

                        Thread.Sleep(10);
                    }

                }
                catch (Exception err)
                {
                    WriteError(action+"异常", err);
                }

                #region 等待
                timeCounter = 0;
                while (Status != CommunicatorStatus.Close && timeCounter < interval)
                {
                    Thread.Sleep(300);
                    timeCounter += 300;
                }
                #endregion
            }
        }

        #region 公共方法

        /// <summary>
        /// Maps a numeric pay-type text to a remote code. Blank gives "unknown", and text that is
        /// not a number makes Convert.ToInt32 throw. For example, "9" gives "3", "4" and 13 to 20
        /// give "1", and "8", "10" or any unlisted number give "-1".
        /// </summary>
        private string GetPayType(string payType)
        {
            if (string.IsNullOrWhiteSpace(payType)) return "unknown"; // 未知方式
            switch (Convert.ToInt32(payType))
            {
                case 3:
                case 2:
                    return "0";
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 4:
                    return "1"; // 微信支付
                case 8:
                    return "-1"; // 会员
                case 10:
                    return "-1"; // 在线支付
                case 9:
                    return "3"; // 支付宝
                case 5:
                case 11:
                    return "5"; // 现金
                case 7:
                    return "4"; // 银联
                default:
                    return "-1"; // 会员
            }
        }

        /// <summary>
        /// The checks run in order and the first match wins, so "黄绿" gives "1". Blank or unmatched
        /// text gives "0", the same code as blue.
        /// </summary>
        private string GetPlateColorCode(string color)
        {
            if (string.IsNullOrWhiteSpace(color)) return "0";

            if (color.Contains("蓝")) return "0";
            if (color.Contains("黄")) return "1";
            if (color.Contains("白")) return "2";
            if (color.Contains("黑")) return "3";
            if (color.Contains("绿")) return "4";
            return "0";
        }

        /// <summary>
        /// base64编码的进场场景图/离场场景图
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public string GetBase64Pic(string file)
        {
            if (string.IsNullOrWhiteSpace(file)) return " ";
            
            var fileInfo = new FileInfo(file);
            if (!fileInfo.Exists) return " ";

            //将文件信息读入数组
            Byte[] bytes = File.ReadAllBytes(file);

            //文件编码为base64字符串
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="str"></param>
        /// <param name="ex"></param>
        private void WriteError(string str, Exception ex = null)
        {
            // A null message is treated as empty. A blank message with no exception is dropped.
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null) return;
            if (ex == null)
            {
                StackTrace ss = new StackTrace(true);
                // Frame 1 is the caller of WriteError, so the prefix names the calling method, for
                // example "(CarOutProc:223)". The line number is 0 when no debug symbols are
                // available.
                StackFrame sf = ss.GetFrame(1);  //跳过本层栈信息
                var t = string.Format("({0}:{1})",sf.GetMethod().Name,sf.GetFileLineNumber());
                Logger.Log.Error(t+str);
                LogListView.Error(LogType.ClientCommunicator, str);
                return;
            }
            // When an exception is given, its InnerException is logged if present and the
            // exception itself otherwise, with no caller prefix.
            Logger.Log.Error(str + " : ", ex.InnerException ?? ex);
            LogListView.Error(LogType.ClientCommunicator, str + " : ", ex.InnerException ?? ex);
        }

        /// <summary>
        /// 记录信息
        /// </summary>
        /// <param name="str"></param>
        private void WriteInfo(string str)
        {
            // Same caller prefix as WriteError. Blank messages are not logged.
            if (string.IsNullOrWhiteSpace(str)) return;
            StackTrace ss = new StackTrace(true);
            StackFrame sf = ss.GetFrame(1);  //跳过本层栈信息
            var t = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());
            Logger.Log.Info(t + str);
            LogListView.Info(LogType.ClientCommunicator,str);
        }

        #endregion
    }
}
