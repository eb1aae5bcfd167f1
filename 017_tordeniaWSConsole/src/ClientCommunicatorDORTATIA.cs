/*
 * Uploads parking entry and exit records to a remote vehicle-pass service in the background. When
 * the communicator starts, three threads are launched. One obtains a session id from InitSystem
 * and retries about every ten seconds until it succeeds or the communicator is exiting. The other
 * two poll the car service, one for entry records and one for exit records. These two idle until
 * the shared SessionId is set, then map each record into a VehicleInfo using the code helpers and
 * the base64 photo from CV, send it, and call the matching Update…Data method only when the reply
 * code is "0". All loops end once Status becomes Exiting, and Close aborts any thread still alive.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Park.Car;
using tordenia.os.Park.Controller;
using tordenia.os.Custom.DORTATIA;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using tordenia.WSConsole;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 过车信息上传通讯类
    /// </summary>
    public class ClientCommunicatorDORTATIA : ClientCommunicatorDefault
    {
        //线程
        private Thread initSystemThread;
        //线程
        private Thread insertVehicleInfoCarInThread;
        /// <summary>
        /// The three thread fields are assigned in StartProcess and read only by Close, which
        /// aborts whichever of them is still running.
        /// </summary>
        private Thread insertVehicleInfoCarOutThread;
        /// <summary>
        /// Written once by InitSystemProc and read by both upload threads. While it is null or
        /// blank, those threads sleep in 500 ms steps instead of uploading, so no record is sent
        /// before a session exists.
        /// </summary>
        private string SessionId { get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        public ClientCommunicatorDORTATIA(string ip, int port) : base(ip, port)
        {
        }
        /// <summary>
        /// 重写关闭事件 关闭线程
        /// </summary>
        public override void Close()
        {
            //先关闭线程
            if (initSystemThread != null && initSystemThread.IsAlive)
            {
                // Each Abort is wrapped on its own, so a failure to abort one thread does not stop
                // the others from being aborted. Threads that already left their loops are skipped
                // by the IsAlive check.
                try { initSystemThread.Abort(); }
                catch { }
            }
            if (insertVehicleInfoCarInThread != null && insertVehicleInfoCarInThread.IsAlive)
            {
                try { insertVehicleInfoCarInThread.Abort(); }
                catch { }
            }
            if (insertVehicleInfoCarOutThread != null && insertVehicleInfoCarOutThread.IsAlive)
            {
                try { insertVehicleInfoCarOutThread.Abort(); }
                catch { }
            }
        }

        /// <summary>
        /// Starts the three workers without waiting for any of them. The upload threads depend on
        /// the SessionId check rather than on start order, so InitSystemProc need not finish first.
        /// </summary>
        protected override void StartProcess()
        {
            base.StartProcess();
            initSystemThread = new Thread(InitSystemProc);
            initSystemThread.Start();
            insertVehicleInfoCarInThread = new Thread(InsertVehicleInfoCarInProc);
            insertVehicleInfoCarInThread.Start();
            insertVehicleInfoCarOutThread = new Thread(InsertVehicleInfoCarOutProc);
            insertVehicleInfoCarOutThread.Start();
            base.StartProcess();
        }

        /// <summary>
        /// Loops until InitSystem returns a non-null result that has a sessionId, then stores it
        /// and ends the thread. A null result, a missing sessionId and an exception are all logged
        /// and followed by a pause.
        /// </summary>
        private void InitSystemProc()
        {
            DORTATIAService service = ObjectFactory.GetService<DORTATIAService>();
            WriteInfo("开始进行初始化链接");
            int sleepTime = 0;
            while (this.Status != CommunicatorStatus.Exiting)
            {
                try
                {
                    InitSystemRoot resJ = service.InitSystem();
                    if (resJ != null && resJ.sessionId != null)
                    {
                        SessionId = resJ.sessionId;
                        WriteInfo("初始化连接成功：" + SessionId);
                        return;
                    }
                    else
                    {
                        WriteError("初始化连接失败,重试中");
                    }
                }
                catch (Exception ex)
                {
                    WriteError("初始化连接失败,重试中", ex);
                }
                // The pause is taken in 300 ms steps so an Exiting status is noticed within about
                // 300 ms. With the 10000 limit the step that reaches 9900 is still below it, so
                // one more step reaches 10200: 34 sleeps, about 10.2 s per retry.
                sleepTime = 0;
                while (Status != CommunicatorStatus.Exiting && sleepTime < 10000)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
            }
        }

        /// <summary>
        /// Entry uploader. Each pass asks the car service for pending entry records (passing 10),
        /// sends one VehicleInfo per record, then pauses before the next pass.
        /// </summary>
        private void InsertVehicleInfoCarInProc()
        {
            DORTATIAService service = ObjectFactory.GetService<DORTATIAService>();
            CarService carService = ObjectFactory.GetService<CarService>();
            ControllerService contServ = ObjectFactory.GetService<ControllerService>();
            VehicleInfo vehicleInfo;
            int sleepTime = 0;
            while (this.Status != CommunicatorStatus.Exiting)
            {
                if (string.IsNullOrWhiteSpace(SessionId))
                {
                    Thread.Sleep(500);
                    continue;
                }
                // One try covers the whole batch. An exception on any record, for example from a
                // lookup that returns null, skips the remaining records of that pass, is logged,
                // and falls through to the pause.
                try
                {
                    List<CarInModel> listCarIn = carService.GetPrevCarBeforDayIn_DORTATIA(10);
                    foreach (CarInModel inModel in listCarIn)
                    {
                        // A card with no car record gets an empty CarModel. Its CarType and
                        // ColorName may then be null; they are replaced below by a value no
                        // mapping matches, giving code "0".
                        CarModel car = carService.GetCarByCardNo(inModel.CardNo) ?? new CarModel();
                        // The photo and the entry controller come from the current entry detail
                        // found by plate; the remaining fields come from the record itself.
                        CarInDetailModel carInDetailModel = carService.GetCurrCarInDetailByLicensePlate(inModel.LicensePlate);
                        ControllerModel inContoller = contServ.GetControllerByNo(carInDetailModel.InControllerNo);
                        vehicleInfo = new VehicleInfo();
                        vehicleInfo.version = "2.0";
                        vehicleInfo.sessionId = SessionId;
                        // The crossing and lane codes are the entry controller's WorkStationID and
                        // DeviceID, turned into strings.
                        vehicleInfo.crossIndexcode = inContoller.WorkStationID.ToString();
                        vehicleInfo.laneId = inContoller.DeviceID.ToString();
                        vehicleInfo.plateInfo = inModel.LicensePlate;
                        vehicleInfo.plateColor = GetplateTypeByColor(inModel.PlateColor);
                        vehicleInfo.plateType = "0";
                        vehicleInfo.passTime = inModel.InDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                        vehicleInfo.vehicleSpeed = "0";
                        vehicleInfo.vehicleType = GetVehicleTypeCode(car.CarType ?? "");
                        vehicleInfo.vehColorDepth = "1";
                        vehicleInfo.vehicleColor = GetVehicleColorCode(car.ColorName ?? "");
                        // Fields this upload does not fill are sent as a single space rather than
                        // null or empty. This is the same placeholder GetBasePic returns when
                        // there is no photo.
                        vehicleInfo.trafficLightColor = " ";
                        vehicleInfo.picPlate = " ";
                        vehicleInfo.isPicUrl = "0";
                        // The photo is sent inline as base64, matching isPicUrl "0". A blank path
                        // or a missing file yields the single-space placeholder.
                        vehicleInfo.picVehicle = CV.GetBasePic(carInDetailModel.InPhoto);
                        vehicleInfo.picVehicle1 = " ";
                        vehicleInfo.picVehicle2 = " ";
                        vehicleInfo.picVehicle3 = " ";
                        vehicleInfo.picVehicle4 = " ";
                        // PlateNil of 1 passes "无牌车", which GetVehicleState maps to "2". Any other
                        // value passes "正常", which no branch matches, so the state is "0".
                        vehicleInfo.vehicleState = GetVehicleState(inModel.PlateNil == 1 ? "无牌车" : "正常");
                        vehicleInfo.vehicleLogo = " ";
                        vehicleInfo.vehicleModel = " ";
                        vehicleInfo.vehicleSunvisor = " ";
                        vehicleInfo.pilotSafeBelt = " ";
                        vehicleInfo.pendant = " ";
                        vehicleInfo.uphone = " ";
                        vehicleInfo.gpsEW = " ";
                        vehicleInfo.longitude = " ";
                        vehicleInfo.gpsNS = " ";
                        vehicleInfo.latitude = " ";
                        vehicleInfo.envprosign = " ";
                        vehicleInfo.dangmark = " ";
                        vehicleInfo.reserved1 = " ";
                        vehicleInfo.reserved2 = " ";
                        // A null reply would throw on the next line and end the pass through the
                        // catch below.
                        BaseRoot res = service.InsertVehicleInfo(vehicleInfo);
                        // Only code "0" counts as success. Any other code is logged with its
                        // message, and the record gets no update call.
                        if (res.code == "0")
                        {
                            // The record is identified by plate and entry time formatted to whole
                            // seconds, while passTime above also carries milliseconds.
                            carService.UpdateUploadPrevCarInData(inModel.LicensePlate, inModel.InDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            WriteInfo("插入过车信息(进场)成功");
                        }
                        else
                        {
                            WriteError("插入过车信息(进场)失败" + res.code + res.message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("插入过车信息(进场)失败", ex);
                }
                // Same stepped pause as InitSystemProc, but with a 1000 limit: steps at 300, 600,
                // 900 and 1200, about 1.2 s in total.
                sleepTime = 0;
                while (Status != CommunicatorStatus.Exiting && sleepTime < 1000)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
            }
        }
        /// <summary>
        /// Exit uploader, with the same loop, pause and field mapping as the entry uploader. Three
        /// values come from elsewhere: the pass time is OutDate, and the photo is the InPhoto of
        /// the exit detail found by plate. The crossing and lane come from the controller named by
        /// InControllerNo in the first detail of the last exit record for the card.
        /// </summary>
        private void InsertVehicleInfoCarOutProc()
        {
            DORTATIAService service = ObjectFactory.GetService<DORTATIAService>();
            CarService carService = ObjectFactory.GetService<CarService>();
            ControllerService contServ = ObjectFactory.GetService<ControllerService>();
            VehicleInfo vehicleInfo;
            int sleepTime = 0;
            while (this.Status != CommunicatorStatus.Exiting)
            {
                if (string.IsNullOrWhiteSpace(SessionId))
                {
                    Thread.Sleep(500);
                    continue;
                }
                try
                {
                    List<CarOutModel> listCarIn = carService.GetPrevCarOutByDataCount(10);
                    foreach (CarOutModel inModel in listCarIn)
                    {
                        CarModel car = carService.GetCarByCardNo(inModel.CardNo) ?? new CarModel();
                        CarOutDetailModel carInDetailModel = carService.GetCarOutDetailByLicensePlate(inModel.LicensePlate);
                        // Details[0] is cast to CarInDetailModel. An empty list, a null result or
                        // a detail of another type throws here and ends the current pass through
                        // the catch.
                        CarInDetailModel carInwDetailModel = (CarInDetailModel)carService.GetLastCarOutByCardNo(inModel.CardNo).Details[0];
                        ControllerModel inContoller = contServ.GetControllerByNo(carInwDetailModel.InControllerNo);
                        vehicleInfo = new VehicleInfo();
                        vehicleInfo.version = "2.0";
                        vehicleInfo.sessionId = SessionId;
                        vehicleInfo.crossIndexcode = inContoller.WorkStationID.ToString();
                        vehicleInfo.laneId = inContoller.DeviceID.ToString();
                        vehicleInfo.plateInfo = inModel.LicensePlate;
                        vehicleInfo.plateColor = GetplateTypeByColor(inModel.PlateColor);
                        vehicleInfo.plateType = "0";
                        vehicleInfo.passTime = inModel.OutDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                        vehicleInfo.vehicleSpeed = "0";
                        vehicleInfo.vehicleType = GetVehicleTypeCode(car.CarType ?? "");
                        vehicleInfo.vehColorDepth = "1";
                        vehicleInfo.vehicleColor = GetVehicleColorCode(car.ColorName ?? "");
                        vehicleInfo.trafficLightColor = " ";
                        vehicleInfo.picPlate = " ";
                        vehicleInfo.isPicUrl = "0";
                        vehicleInfo.picVehicle = CV.GetBasePic(carInDetailModel.InPhoto);
                        vehicleInfo.picVehicle1 = " ";
                        vehicleInfo.picVehicle2 = " ";
                        vehicleInfo.picVehicle3 = " ";
                        vehicleInfo.picVehicle4 = " ";
                        vehicleInfo.vehicleState = GetVehicleState(inModel.PlateNil == 1 ? "无牌车" : "正常");
                        vehicleInfo.vehicleLogo = " ";
                        vehicleInfo.vehicleModel = " ";
                        vehicleInfo.vehicleSunvisor = " ";
                        vehicleInfo.pilotSafeBelt = " ";
                        vehicleInfo.pendant = " ";
                        vehicleInfo.uphone = " ";
                        vehicleInfo.gpsEW = " ";
                        vehicleInfo.longitude = " ";
                        vehicleInfo.gpsNS = " ";
                        vehicleInfo.latitude = " ";
                        vehicleInfo.envprosign = " ";
                        vehicleInfo.dangmark = " ";
                        vehicleInfo.reserved1 = " ";
                        vehicleInfo.reserved2 = " ";
                        BaseRoot res = service.InsertVehicleInfo(vehicleInfo);
                        if (res.code == "0")
                        {
                            // After a successful send, the exit record is passed to
                            // UpdateUploadPrevCarOutData by plate and exit time to the whole
                            // second.
                            carService.UpdateUploadPrevCarOutData(inModel.LicensePlate, inModel.OutDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            WriteInfo("插入过车信息(出场)成功");
                        }
                        else
                        {
                            WriteError("插入过车信息(出场)失败" + res.code + res.message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("插入过车信息(出场)失败", ex);
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.Exiting && sleepTime < 1000)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
            }
        }
        /// <summary>
        /// 根据车牌颜色获取
        /// </summary>
        /// <param name="color"></param>
        /// <returns>车牌颜色：0白色，1黄色，2蓝色，3黑色，其余4</returns>
        private string GetplateTypeByColor(string color)
        {
            // Matches by substring in the order white, yellow, blue, black, and the first match
            // wins. "蓝色" gives "2"; a value containing none of these characters gives "4". A null
            // color throws.
            if (color.Contains("白"))
            {
                return "0";
            }
            else if (color.Contains("黄"))
            {
                return "1";
            }
            else if (color.Contains("蓝"))
            {
                return "2";
            }
            else if (color.Contains("黑"))
            {
                return "3";
            }
            return "4";
        }
        /// <summary>
        /// 车辆类型（对应本地数据库字段 CarType）
        /// </summary>
        /// <param name="type"></param>
        /// <returns>1客车、2货车、3轿车、4面包车、5小货车、6行人、7二轮车、8三轮车、9SUV/MPV、10中型客车、其余0</returns>
        private string GetVehicleTypeCode(string type)
        {
            // Exact, case-sensitive match against the local CarType names; any other name yields
            // "0".
            int code = 0;
            if (type.Equals("客车"))
            {
                code = 1;
            }
            else if (type.Equals("货车"))
            {
                code = 2;
            }
            else if (type.Equals("轿车"))
            {
                code = 3;
            }
            else if (type.Equals("面包车"))
            {
                code = 4;
            }
            else if (type.Equals("小货车"))
            {
                code = 5;
            }
            else if (type.Equals("行人"))
            {
                code = 6;
            }
            else if (type.Equals("二轮车"))
            {
                code = 7;
            }
            else if (type.Equals("三轮车"))
            {
                code = 8;
            }
            else if (type.Equals("SUV", StringComparison.CurrentCultureIgnoreCase) || type.EndsWith("MPV", StringComparison.CurrentCultureIgnoreCase))
            {
                // Code 9 is reached by an exact "SUV" or by any name ending in "MPV", both
                // compared ignoring case.
                code = 9;
            }
            else if (type.Equals("中型客车"))
            {
                code = 10;
            }
            else
            {
            }
            return code.ToString();
        }
        /// <summary>
        /// 车辆颜色
        /// </summary>
        /// <param name="color"></param>
        /// <returns>1白色2银色3灰色4黑色5红色6深蓝色7蓝色8黄色9绿色10棕色11粉色12紫色</returns>
        private string GetVehicleColorCode(string color)
        {
            // Exact match on the car's ColorName. Because Equals is used, "深蓝色" and "蓝色" map
            // separately to 6 and 7 whatever their order; unmatched names give "0".
            int code = 0;
            if (color.Equals("白色"))
            {
                code = 1;
            }
            else if (color.Equals("银色"))
            {
                code = 2;
            }
            else if (color.Equals("灰色"))
            {
                code = 3;
            }
            else if (color.Equals("黑色"))
            {
                code = 4;
            }
            else if (color.Equals("红色"))
            {
                code = 5;
            }
            else if (color.Equals("深蓝色"))
            {
                code = 6;
            }
            else if (color.Equals("蓝色"))
            {
                code = 7;
            }
            else if (color.Equals("黄色"))
            {
                code = 8;
            }
            else if (color.Equals("绿色"))
            {
                code = 9;
            }
            else if (color.Equals("棕色"))
            {
                code = 10;
            }
            else if (color.Equals("粉色"))
            {
                code = 11;
            }
            else if (color.Equals("紫色"))
            {
                code = 12;
            }
            else
            {
            }
            return code.ToString();
        }
        /// <summary>
        /// 车辆状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns>1未识别2无牌车3非机动车4残缺</returns>
        private string GetVehicleState(string state)
        {
            // Any state outside the four names gives "0", below the 1 to 4 range listed in the
            // summary.
            int code = 0;
            if (state.Equals("未识别"))
            {
                code = 1;
            }
            else if (state.Equals("无牌车"))
            {
                code = 2;
            }
            else if (state.Equals("非机动车"))
            {
                code = 3;
            }
            else if (state.Equals("残缺"))
            {
                code = 4;
            }
            else
            {
            }
            return code.ToString();
        }
        /// <summary>写错误日志</summary>
        /// <param name="str">错误信息</param>
        /// <param name="ex">异常对像</param>
        private void WriteError(string str, Exception ex = null)
        {
            // A null message counts as empty, and the call is ignored only when there is neither a
            // message nor an exception. With an exception, the inner exception is logged if
            // present, otherwise the exception itself. Output goes to both the root logger and the
            // LogListView.
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null) return;
            if (ex == null)
            {
                Logger.GetRoot().Error(str);
                this.LogListView.Error(LogType.Other, str);
                return;
            }
            Logger.GetRoot().Error(str + " : ", (ex.InnerException ?? ex));
            this.LogListView.Error(LogType.Other, str + " : ", (ex.InnerException ?? ex));
        }
        /// <summary>写日志</summary>
        /// <param name="str"></param>
        private void WriteInfo(string str)
        {
            // Blank messages are dropped; all others go to both the root logger and the
            // LogListView.
            if (string.IsNullOrWhiteSpace(str)) return;
            Logger.GetRoot().Info(str);
            this.LogListView.Info(LogType.Other, str);
        }
        /// <summary>
        /// Builds a fixed sample VehicleInfo with the current session and the current time, without
        /// sending it. GetBasePic receives an empty path, so picVehicle is the single-space
        /// placeholder.
        /// </summary>
        public VehicleInfo TEST()
        {
            return new VehicleInfo
            {
                isPicUrl = "0",
                version = "2.0",
                sessionId = SessionId,
                crossIndexcode = "00002",
                laneId = "001",
                plateInfo = "浙A12345",
                plateColor = GetplateTypeByColor("蓝色"),
                plateType = "0",
                passTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                vehicleSpeed = "0",
                vehicleType = GetVehicleTypeCode("货车"),
                vehColorDepth = "1",
                vehicleColor = GetVehicleColorCode("白色"),
                trafficLightColor = " ",
                picPlate = " ",
                picVehicle = CV.GetBasePic(""),
                picVehicle1 = " ",
                picVehicle2 = " ",
                picVehicle3 = " ",
                picVehicle4 = " ",
                vehicleState = GetVehicleState("正常"),
                vehicleLogo = " ",
                vehicleModel = " ",
                vehicleSunvisor = " ",
                pilotSafeBelt = " ",
                pendant = " ",
                uphone = " ",
                gpsEW = " ",
                longitude = " ",
                gpsNS = " ",
                latitude = " ",
                envprosign = " ",
                dangmark = " ",
                reserved1 = " ",
                reserved2 = " "
            };
        }
    }
    /// <summary>
    /// Helpers for this file: an int-to-string extension and the photo encoder used for picVehicle.
    /// </summary>
    public static class CV
    {
        /// <summary>
        /// For an int receiver, C# resolves num.ToString() to the instance Int32 method rather than
        /// this extension, so this body runs only when called explicitly as CV.ToString(n).
        /// </summary>
        public static string ToString(this int num)
        {
            return Convert.ToString(num);
        }
        /// <summary>
        /// 获取图片base64码
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string GetBasePic(string file)
        {
            // Returns the single-space placeholder for a blank path or a file that does not exist.
            // Otherwise the whole file is read into memory and returned as base64, and read errors
            // propagate to the caller.
            if (string.IsNullOrWhiteSpace(file))
                return " ";
            FileInfo file1 = new FileInfo(file);
            if (!file1.Exists)
                return " ";
            byte[] picArray = System.IO.File.ReadAllBytes(file);//2进制
            return Convert.ToBase64String(picArray);//base64
        }
    }
}
