/*
 * Runs five background workers that read parking and guest data from local services and send them
 * to BRIROTIAService, and stops them again on close. StartProcess starts the workers after the
 * base start-up: car arrivals, car departures, area parameters, free spaces and guest pass
 * permissions. The workers share only the inherited Status; each polls it in short sleeps, so a
 * change to Shutdown ends every loop within one sleep step. Each worker catches and logs its own
 * exceptions so that it keeps running. Close sets Shutdown and then aborts and joins the workers.
 */
using tordenia.os.Acss.Card;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.BRIROTIA;
using tordenia.os.Park.Area;
using tordenia.os.Pub.Guest;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace tordenia.WSConsole
{
    public class ClientCommunicatorBRIROTIA : ClientCommunicatorDefault
    {
        /// <summary>
        /// Holds every worker thread started by StartProcess so that Close can reach them later.
        /// </summary>
        private List<Thread> threadList = new List<Thread>();
        public ClientCommunicatorBRIROTIA(string ip, int port) : base(ip, port) { }

        /// <summary>
        /// Calls the base start-up first, then starts one thread per upload task; each thread loops
        /// until Status becomes Shutdown.
        /// </summary>
        protected override void StartProcess()
        {
            base.StartProcess();
            Thread thread = null;
            //1.车场参数上报
            thread = new Thread(new ThreadStart(AreaInfoProc));
            thread.Start();
            threadList.Add(thread);
            //2.剩余停车位
            thread = new Thread(new ThreadStart(ParkingSpaceProc));
            thread.Start();
            threadList.Add(thread);
            //3.车辆到达
            thread = new Thread(new ThreadStart(CarInProc));
            thread.Start();
            threadList.Add(thread);
            //4.车辆离开
            thread = new Thread(new ThreadStart(CarOutProc));
            thread.Start();
            threadList.Add(thread);
            //5.人员通行权限
            thread = new Thread(new ThreadStart(PassPermissionProc));
            thread.Start();
            threadList.Add(thread);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public override void Close()
        {
            // Setting Shutdown first lets any loop that reaches a Status check leave by itself
            // before Abort is called on it.
            Status = CommunicatorStatus.Shutdown;

            if (threadList == null)
                return;

            foreach (Thread t in threadList)
            {
                if (t != null && t.IsAlive)
                {
                    // Join blocks until the aborted thread has ended, so Close returns only after
                    // each live worker has stopped.
                    t.Abort();
                    t.Join();
                }
            }
        }


        /// <summary>
        /// 处理车辆到达信息
        /// </summary>
        private void CarInProc()
        {
            // Interval is in seconds. With Interval 30 the wait is 30000 ms, which is 150 sleeps
            // of 200 ms before each upload pass.
            int waitTime = BRIROTIAConfig.Interval * 1000;
            int waitSpan = 0;
            HstParkEnterService service = ObjectFactory.GetService<HstParkEnterService>();
            BRIROTIAService comService = ObjectFactory.GetService<BRIROTIAService>();
            while (Status != CommunicatorStatus.Shutdown)
            {
                waitSpan = 0;
                // Waits in 200 ms steps rather than one long sleep, so a shutdown is seen within
                // about 200 ms.
                while (Status != CommunicatorStatus.Shutdown && waitSpan < waitTime)
                {
                    Thread.Sleep(200);
                    waitSpan += 200;
                }
                // Checked again after the wait, so no upload starts once Shutdown is set.
                if (Status == CommunicatorStatus.Shutdown)
                    break;

                //上传历史的车辆到达记录
                List<HstParkEnterModel> enterRecordList = null;
                try
                {
                    // Asks for records in a window from one year back to one day ahead of now.
                    enterRecordList = service.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 0);
                }
                catch (Exception ex)
                {
                    WriteError("获取未上传的场库进场记录列表时出现错误。", ex);
                }

                try
                {
                    // A single try covers the whole batch, so an exception on one record ends this
                    // pass and the records after it wait for the next pass.
                    foreach (var m in enterRecordList)
                    {
                        var carInParam = new CarInParam();
                        carInParam.parkCode = BRIROTIAConfig.ParkID;
                        carInParam.plateNo = m.CarNumber;
                        carInParam.cardNo = m.VoucherNo;
                        // ActTime is converted through DateUtil.FromLongText. The other times are
                        // sent as text like "2020-01-31 08:05:00".
                        carInParam.entryTime = DateUtil.FromLongText(m.ActTime).ToString("yyyy-MM-dd HH:mm:ss");
                        carInParam.entryPlace = m.HZentryNum;
                        // Sends the picture as Base64, or a single space when there is no path or
                        // the file is missing.
                        carInParam.imgName = GetBase64Pic(m.HZfile);
                        carInParam.vplType = "1";
                        carInParam.vplColor = GetPlateColorCode(m.PlateColor);
                        carInParam.eventTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                        var resModel = comService.CarIn(carInParam);
                        // Only a "0" response leads to UpdateHstParkEnterSuccess. Any other code
                        // is only logged with the code and message.
                        if (resModel.resCode == "0")
                        {
                            int result = service.UpdateHstParkEnterSuccess(m);
                            WriteInfo($"车辆到达记录上传成功：{carInParam.plateNo}");
                        }
                        else
                        {
                            WriteError($"车辆到达记录上传失败：{carInParam.plateNo}," +
                                $"code {resModel.resCode}{resModel.resMsg}");
                        }

                        // Pauses 10 ms between records so that requests are spread out.
                        Thread.Sleep(10);
                    }
                }
                catch (Exception ex)
                {
                    WriteError("车辆到达记录上传发生异常", ex);
                }
            }
        }


        /// <summary>
        /// 处理车辆离开信息
        /// </summary>
        private void CarOutProc()
        {
            int waitTime = BRIROTIAConfig.Interval * 1000;
            int waitSpan = 0;
            // The leave-record service is resolved with BRIROTIAConfig.YktType, unlike the arrival
            // service.
            var service = ObjectFactory.GetService<HstParkLeaveService>(BRIROTIAConfig.YktType);
            var comService = ObjectFactory.GetService<BRIROTIAService>();
            var carService = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();

            while (Status != CommunicatorStatus.Shutdown)
            {
                waitSpan = 0;
                while (Status != CommunicatorStatus.Shutdown && waitSpan < waitTime)
                {
                    Thread.Sleep(300);
                    waitSpan += 300;
                }
                if (Status == CommunicatorStatus.Shutdown)
                    break;

                //上传历史的数据
                List<HstParkLeaveModel> leaveRecordList = null;
                try
                {
                    leaveRecordList = service.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 0);
                }
                catch (Exception ex)
                {
                    WriteError("获取未上传的车辆离开记录列表时出现错误。", ex);
                }

                try
                {
                    foreach (var m in leaveRecordList)
                    {
                        // The plate lookup only decides carType below; a null result is allowed.
                        var car = carService.GetCarByLicensePlate(m.CarNumber);

                        var carOutParam = new CarOutParam();
                        carOutParam.parkCode = BRIROTIAConfig.ParkID;
                        carOutParam.plateNo = m.CarNumber;
                        carOutParam.cardNo = m.VoucherNo;
                        // If HZarriveTime cannot be parsed, the record is logged and skipped, and
                        // the rest of the batch goes on.
                        DateTime arriveTime;
                        try
                        {
                            arriveTime = Convert.ToDateTime(m.HZarriveTime);
                        }
                        catch (Exception ex)
                        {
                            WriteError($"车辆离开记录进场时间无效：{m.CarNumber}", ex);
                            continue;
                        }
                        carOutParam.entryTime = arriveTime.ToString("yyyy-MM-dd HH:mm:ss");
                        carOutParam.leaveTime = DateUtil.FromLongText(m.ActTime).ToString("yyyy-MM-dd HH:mm:ss");
                        carOutParam.preMoney = 0;
                        // This conversion is outside the per-record try. If it throws, the outer
                        // catch ends the whole pass.
                        carOutParam.payMoney = Convert.ToInt32(m.PayMoney);
                        carOutParam.payType = 0;
                        carOutParam.ticketMoney = 0;
                        carOutParam.ticketTime = 0;
                        carOutParam.freeMoney = 0;
                        // Plates found in the car register are sent as 2 and all others as 0.
                        carOutParam.carType = car == null ? 0 : 2; //1-临时车 2- 月租车 3- 会员车 4- 储值车 5- 免费车 9-其他
                        carOutParam.leavePlace = m.HZoutNum;
                        carOutParam.imgName = GetBase64Pic(m.HZfile);
                        carOutParam.eventTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        var resModel = comService.CarOut(carOutParam);
                        if (resModel.resCode == "0")
                        {
                            // A zero return from the update is logged as a failure to save the
                            // upload state, even though the server accepted the record.
                            int result = service.UpdateHstParkLeaveSuccess(m);
                            if (result == 0)
                            {
                                WriteError("车辆离开记录上传信息保存到数据库失败");
                            }
                            else
                            {
                                WriteInfo($"车辆离开记录上传成功：{carOutParam.plateNo}");
                            }
                        }
                        else
                        {
                            WriteError($"车辆离开记录上传失败：{carOutParam.plateNo}{resModel.resMsg}");
                        }
                        Thread.Sleep(10);
                    }
                }
                catch (Exception ex)
                {
                    WriteError("车辆离开记录上传发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 处理区域信息
        /// </summary>
        private void AreaInfoProc()
        {
            // Unlike the car workers, this one uploads first and waits afterwards, so area data
            // goes out as soon as the thread starts.
            string taskName = "上传车场信息";
            int waitTime = 5000;
            int waitSpan = 0;
            var comService = ObjectFactory.GetService<BRIROTIAService>();
            var service = ObjectFactory.GetService<AreaService>();

            while (Status != CommunicatorStatus.Shutdown)
            {
                if (Status == CommunicatorStatus.Shutdown)
                    break;

                try
                {
                    var areaList = service.GetAreaParamsList();
                    var paramsModel = service.GetRealtimeSpaces();
                    if (areaList == null)
                    {
                        WriteError($"{taskName}失败，未获取到信息。");
                    }

                    // Sends one request per area. The park-wide fields (code, name, area count,
                    // total places) are repeated in each request.
                    foreach (var area in areaList)
                    {
                        var areaInfoParam = new AreaInfoParam();
                        areaInfoParam.parkCode = BRIROTIAConfig.ParkID;
                        areaInfoParam.parkName = BRIROTIAConfig.ParkName;
                        // parkArea carries the number of areas as text. For example, three areas
                        // give "3".
                        areaInfoParam.parkArea = areaList.Count.ToString();
                        // totalPlaceCount comes from the whole park's realtime spaces, while
                        // placeCount below is the area's own total.
                        areaInfoParam.totalPlaceCount = paramsModel.Total;

                        int areaNo = 0;
                        int.TryParse(area.AreaNo, out areaNo);

                        areaInfoParam.areaCode = area.AreaID;
                        areaInfoParam.areaName = area.AreaNo;
                        areaInfoParam.areaType = 0; //1-临时停车区 2- 月租停车区 3- 会员停车区 4- 储值停车区 5- 免费停车区 9-其他
                        areaInfoParam.placeCount = area.Total;
                        var resModel = comService.AreaInfo(areaInfoParam);
                        if (resModel.resCode == "0")
                        {
                            WriteInfo($"{taskName}成功{areaInfoParam.areaName}");
                        }
                        else
                        {
                            WriteError($"{taskName}失败：{areaInfoParam.areaName}{resModel.resMsg}");
                        }
                        Thread.Sleep(10);
                    }
                }
                catch (Exception ex)
                {
                    WriteError($"{taskName}异常", ex);
                }

                waitSpan = 0;
                // 5000 ms in 300 ms steps takes 17 sleeps: waitSpan runs 0, 300, …, 4800, ending
                // at 5100 ms.
                while (Status != CommunicatorStatus.Shutdown && waitSpan < waitTime)
                {
                    Thread.Sleep(300);
                    waitSpan += 300;
                }
            }
        }

        /// <summary>
        /// 处理剩余车位信息
        /// </summary>
        private void ParkingSpaceProc()
        {
            string taskName = "上传车场剩余车位";
            // 60000 ms in 300 ms steps is exactly 200 sleeps, so spaces are sent about once a
            // minute.
            int waitTime = 60000;
            int waitSpan = 0;
            var comService = ObjectFactory.GetService<BRIROTIAService>();
            var service = ObjectFactory.GetService<AreaService>();

            while (Status != CommunicatorStatus.Shutdown)
            {
                waitSpan = 0;
                while (Status != CommunicatorStatus.Shutdown && waitSpan < waitTime)
                {
                    Thread.Sleep(300);
                    waitSpan += 300;
                }
                if (Status == CommunicatorStatus.Shutdown)
                    return;

                try
                {
                    var space = service.GetRealtimeSpaces();
                    if (space == null)
                    {
                        WriteError($"{taskName}失败，未获取到信息。");
                    }

                    var model = new ParkingSpaceParam();
                    model.parkCode = BRIROTIAConfig.ParkID;
                    // Free and total counts are sent as strings taken from the same
                    // GetRealtimeSpaces result.
                    model.freeSpaceNum = space.Available.ToString();
                    model.totalSpaceNum = space.Total.ToString();
                    // This message uses the compact "yyyyMMddHHmmss" form, for example
                    // "20200131080500", not the dashed form used by the car uploads.
                    model.eventTime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    model.areaInfo = null;

                    var resModel = comService.ParkingSpace(model);
                    if (resModel.resCode == "0")
                    {
                        WriteInfo($"{taskName}成功");
                    }
                    else
                    {
                        WriteError($"{taskName}失败：{resModel.resMsg}");
                    }
                }
                catch (Exception ex)
                {
                    WriteError($"{taskName}异常", ex);
                }
            }
        }

        /// <summary>
        /// 处理人员通行权限
        /// </summary>
        public void PassPermissionProc()
        {
            // The thread ends at once unless HWROMAQLConfig.IsOpen is exactly "1", so the
            // permission worker can be switched off by configuration.
            if (HWROMAQLConfig.IsOpen != "1") return;

            string taskName = "上传人员通行权限";
            int waitTime = 5000;
            int waitSpan = 0;
            var comService = ObjectFactory.GetService<BRIROTIAService>();
            var service = ObjectFactory.GetService<GuestService>();
            var cardService = ObjectFactory.GetService<CardService>();
            while (Status != CommunicatorStatus.Shutdown)
            {
                if (Status == CommunicatorStatus.Shutdown)
                    break;

                try
                {
                    // Takes at most 20 guests per pass; each is sent as a VISITOR with a PUT
                    // action.
                    var guestList = service.GetGuestInfoByNum(20);
                    if (guestList == null)
                    {
                        WriteError($"{taskName}失败，未获取到信息。");
                        // Replacing null with an empty list skips the loop but still reaches the
                        // wait below, so the worker keeps polling.
                        guestList = new List<GuestInfoModel>();
                    }

                    foreach (var guest in guestList)
                    {
                        var model = new PassPermissionParam();
                        model.actionType = "PUT";
                        model.personType = "VISITOR";
                        model.personId = guest.OtherID;
                        model.personName = guest.UserName;
                        model.personNameEn = "";
                        // Only Gender 1 maps to "MALE"; every other value, including 0, is sent as
                        // "FEMALE".
                        model.gender = guest.Gender == 1 ? "MALE" : "FEMALE";
                        model.idNumber = guest.IdentityNo;
                        model.phone = guest.Mobile;

                        // Both lists start empty. Recognition gets one entry when the guest has a
                        // card number, and permissionGrant one only when that card is also found,
                        // so a guest without a card is sent with empty lists.
                        model.recognition = new List<PassPermissionParam.Recognition>();

                        model.keepInfo = false;
                        model.vehicles = null;


                        model.permissionGrant = new List<PassPermissionParam.Permissiongrant>();
                        model.extension = null;

                        if (!string.IsNullOrWhiteSpace(guest.CardNo))
                        {
                            var recognition = model.recognition;
                            recognition.Add(new PassPermissionParam.Recognition()
                            {
                                actionType = "PUT",
                                identityType = "E_CARD",
                                proofValue = guest.CardNo
                            });

                            var permissionGrant = model.permissionGrant;
                            // The card lookup only affects permissionGrant. The recognition entry
                            // above has already been added whether or not the card exists.
                            var card = cardService.GetCard(guest.CardNo);
                            if (card != null)
                            permissionGrant.Add(new PassPermissionParam.Permissiongrant()
                            {
                                actionType = "PUT",
                                grantCode = SecurityUtil.Md5Hash(guest.CardNo + card.GrantID),
                                subjectId = card.GrantID.ToString(),
                                subjectType = "Organization",
                                fromTime = card.StartDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                toTime = card.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                periodSchema = null
                            });
                        }

                        var resModel = comService.PassPermission(model);
                        // This endpoint reports success as "200", not the "0" used by the other
                        // uploads.
                        if (resModel.resCode == "200")
                        {
                            // Saves the personId returned by the server against the guest's
                            // AutoID.
                            service.UpdateGuestInfo(guest.AutoID, resModel.result.personId);
                            WriteInfo($"{taskName}成功");
                        }
                        else
                        {
                            WriteError($"{taskName}失败：{resModel.resMsg}");
                        }
                        Thread.Sleep(10);
                    }
                }
                catch (Exception ex)
                {
                    WriteError($"{taskName}异常", ex);
                }


                waitSpan = 0;
                while (Status != CommunicatorStatus.Shutdown && waitSpan < waitTime)
                {
                    Thread.Sleep(300);
                    waitSpan += 300;
                }
            }
        }

        /// <summary>
        /// Maps local pay-type codes to the server's codes. For example, "11" gives "5" (WeChat),
        /// "7" gives "4" and "9" gives "3". A blank value gives "unknown", and any unlisted number
        /// gives "-1".
        /// </summary>
        private string GetPayType(string payType)
        {
            if (string.IsNullOrWhiteSpace(payType))
                return "unknown";

            // A value that is not numeric makes Convert.ToInt32 throw out of this method.
            int pt = Convert.ToInt32(payType);
            switch (pt)
            {
                case 2:
                case 3:
                    return "0"; //现金支付
                case 4:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    return "1";//电子支付
                case 8:
                case 10:
                    return "-1";//POS机支付
                case 9:
                    return "3";//线上APP支付
                case 5:
                case 11:
                    return "5";//微信
                case 7:
                    return "4";//支付宝
                default:
                    return "-1";//未知
            }
        }

        /// <summary>
        /// Checks for the colour characters in a fixed order and returns at the first match. For
        /// example, a value containing both yellow and green returns "1". A blank value or no match
        /// gives "0".
        /// </summary>
        private string GetPlateColorCode(string color)
        {
            if (string.IsNullOrWhiteSpace(color))
                return "0"; //0 表示蓝色，1 表示黄色，2 表示白色，3 表示黑色，4 表示绿色
            if (color.Contains("蓝"))
                return "0";
            if (color.Contains("黄"))
                return "1";
            if (color.Contains("白"))
                return "2";
            if (color.Contains("黑"))
                return "3";
            if (color.Contains("绿"))
                return "4";

            return "0";
        }

        /// <summary>
        /// Reads the whole file into memory and returns it as Base64. A blank path or a missing
        /// file gives a single space, not an empty string.
        /// </summary>
        public string GetBase64Pic(string file)
        {
            if (string.IsNullOrWhiteSpace(file))
                return " ";

            FileInfo fi = new FileInfo(file);
            if (!fi.Exists)
                return " ";

            byte[] fileBytes = File.ReadAllBytes(file);
            return Convert.ToBase64String(fileBytes);
        }

        /// <summary>
        /// Logs to both Logger and LogListView. A blank message with no exception is dropped.
        /// </summary>
        private void WriteError(string str, Exception ex = null)
        {
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null)
                return;

            if (ex == null)
            {
                // Frame 1 is the method that called WriteError, so the log line is prefixed like
                // "(CarInProc:124)".
                StackFrame sf = new StackTrace(true).GetFrame(1);
                var pos = $"({sf.GetMethod().Name}:{sf.GetFileLineNumber()})";
                Logger.Log.Error(pos + str);
                LogListView.Error(LogType.Ex_Custom01, str);
            }
            else
            {
                // With an exception, its InnerException is logged when present, otherwise the
                // exception itself, and the caller prefix is left out.
                Logger.Log.Error(str + " : ", ex.InnerException ?? ex);
                LogListView.Error(LogType.Ex_Custom01, str + " : ", ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// Same caller prefix as WriteError, but writes at Info level, and a blank message is
        /// dropped.
        /// </summary>
        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                return;

            StackFrame sf = new StackTrace(true).GetFrame(1);
            var pos = $"({sf.GetMethod().Name}:{sf.GetFileLineNumber()})";
            Logger.Log.Info(pos + str);
            LogListView.Info(LogType.Info, str);
        }
    }
}
