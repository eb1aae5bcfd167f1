/*
 * Uploads vehicle passes to an ELRORIAService from two background threads started after the base
 * processing, one for entries and one for exits. Each pass reads pending records from CarService.
 * It builds a VehicleInfo from the license key, the entry controller's CtrlRemark and
 * DisplaySeqNo, the pass time, the plate, a colour code and a Base64 photo, and sends it with
 * SendVehiclePassEx. A result of "0" marks the record uploaded through CarService, and any other
 * result is logged with the text from GetRetMsg. Both loops check the shared Status and wait about
 * 3 s between passes. Close aborts the threads. ELRORIA_CV supplies the photo encoding.
 */
using System;
using System.Linq;
using System.Threading;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.ELRORIA;
using System.IO;
using tordenia.os.Util;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Car;


namespace tordenia.WSConsole
{
    public class ClientCommunicatorELRORIA : ClientCommunicatorDefault
    {
        #region 构造函数
        public ClientCommunicatorELRORIA(string ip, int port)
            : base(ip, port)
        {
        }
        #endregion
        /// <summary>
        /// Read from ELRORIAConfig on every access rather than cached.
        /// </summary>
        private string LicenseKey
        {
            get 
            {
                return ELRORIAConfig.LicenseKey;
            }
        }

        private string KKBH
        {
            get { return ELRORIAConfig.KKBH;}
        }
        /// <summary>
        /// Both thread fields are set by StartProcess and used by Close.
        /// </summary>
        private Thread insertVehicleInfoCarInThread = null;
        private Thread insertVehicleInfoCarOutThread = null;
        #region 插入过车信息线程
        /// <summary>
        /// Each live thread is aborted, and any exception from Abort is swallowed. Status is not
        /// changed here and the threads are not joined, so Close returns without waiting for them.
        /// </summary>
        public override void Close()
        {
            if (insertVehicleInfoCarInThread != null && insertVehicleInfoCarInThread.IsAlive)
            {
                try
                {
                    insertVehicleInfoCarInThread.Abort();
                }
                catch
                {
                } 
            }

            if (insertVehicleInfoCarOutThread != null && insertVehicleInfoCarOutThread.IsAlive)
            {
                try
                {
                    insertVehicleInfoCarOutThread.Abort();
                }
                catch
                {
                } 
            }
        }

        protected override void StartProcess()
        {
            base.StartProcess();
            // The entry thread is started before the exit thread. The two loops share no state
            // apart from Status.
            insertVehicleInfoCarInThread = new Thread(new ThreadStart(InsertVehicleInfoCarInProc));
            insertVehicleInfoCarInThread.Start();
            insertVehicleInfoCarOutThread = new Thread(new ThreadStart(InsertVehicleInfoCarOutProc));
            insertVehicleInfoCarOutThread.Start();
        }


        private void InsertVehicleInfoCarInProc()
        {
            var service = ObjectFactory.GetService<ELRORIAService>();
            var carService = ObjectFactory.GetService<CarService>();
            var controllerService = ObjectFactory.GetService<ControllerService>();
            int counter = 0;
            VehicleInfo prevCarInData;
            CarInDetailModel carInDetail;
            ControllerModel controller;
            string result;
            while (Status != CommunicatorStatus.Close)
            {
                try
                {
                    // The value 10 is passed to GetPrevCarBeforDayIn as is. Each returned record
                    // is then completed from its current entry detail.
                    var prevCarInDataList = carService.GetPrevCarBeforDayIn(10);
                    foreach (var carIn in prevCarInDataList)
                    {
                        // The entry detail supplies the entry controller number, the entry time
                        // and the photo path.
                        carInDetail = carService.GetCurrCarInDetailByLicensePlate(carIn.LicensePlate);
                        controller = controllerService.GetControllerByNo(carInDetail.InControllerNo);

                        prevCarInData = new VehicleInfo();
                        prevCarInData.LICENSEKEY = LicenseKey;
                        // The controller's CtrlRemark is sent as KKBH, and its DisplaySeqNo as
                        // CDBH.
                        prevCarInData.KKBH = controller.CtrlRemark;
                        // The pass time is sent in the compact "yyyyMMddHHmmss" format.
                        prevCarInData.JGSK = carInDetail.InDate.ToString("yyyyMMddHHmmss");
                        prevCarInData.CDBH = controller.DisplaySeqNo;
                        prevCarInData.HPHM = carIn.LicensePlate;
                        prevCarInData.HPYS = GetColorCode( carIn.PlateColor );
                        prevCarInData.CPTP = ELRORIA_CV.GetBasePic(carInDetail.InPhoto);
                        result = service.SendVehiclePassEx(prevCarInData);
                        // Only "0" is success. The record is then marked by plate plus the InDate
                        // text in "yyyy-MM-dd HH:mm:ss".
                        if (result.ToLower().Equals("0"))
                        {
                            carService.UpdateUploadPrevCarInData(carIn.LicensePlate, carIn.InDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            WriteInfo("插入过车信息(进场)成功");
                        }
                        else
                        {
                            WriteError("插入过车信息(进场)失败." + GetRetMsg(result));
                        }
                    }
                }
                catch(Exception ex)
                {
                    // An exception ends the current batch. The remaining records are tried again
                    // after the next wait.
                    WriteError("插入过车信息(进场)失败", ex);
                }
                counter = 0;
                // The wait is 3000 ms, taken as ten sleeps of 300 ms, and is cut short when Status
                // becomes Close.
                while (Status != CommunicatorStatus.Close && counter < 3000)
                {
                    counter += 300;
                    Thread.Sleep(300);
                }
            }
        }

        private void InsertVehicleInfoCarOutProc()
        {
            var service = ObjectFactory.GetService<ELRORIAService>();
            var carService = ObjectFactory.GetService<CarService>();
            var controllerService = ObjectFactory.GetService<ControllerService>();

            int counter = 0;
            while (Status != CommunicatorStatus.Close)
            {
                try
                {
                    // The first list is handled before the second one, and the value 10 is passed
                    // as is.
                    var prevCarOutDataList = carService.GetPrevCarOutByDataCountExt(10); //场内找不到,无车辆或车辆已离场
                    if (prevCarOutDataList.Count > 0)
                    {
                        foreach (var carOut in prevCarOutDataList)
                        {
                            var y = carOut as CarOutModel;

                            CarOutDetailModel carOutDetail;
                            ControllerModel controller;
                            // A missing exit detail is replaced by an empty model. Its default
                            // OutDate then formats as "00010101000000", and its null OutPhoto
                            // gives a photo of " ".
                            carOutDetail = carService.GetCarOutDetailByLicensePlate(y.LicensePlate) ?? new CarOutDetailModel();

                            #region 获取入场信息
                            var carInMsg = carService.GetLastCarOutByCardNo(carOut.CardNo);

                            // The first detail of the record returned by card number is cast to
                            // CarInDetailModel to find the entry controller.
                            CarInDetailModel carData = ((CarInDetailModel)(carInMsg.Details[0]));

                            // A missing controller is replaced by an empty model, so KKBH and CDBH
                            // carry that model's default values.
                            controller = controllerService.GetControllerByNo(carData.InControllerNo) ?? new ControllerModel();

                            #endregion

                            VehicleInfo prevCarOutData = new VehicleInfo();
                            prevCarOutData.LICENSEKEY = LicenseKey;
                            prevCarOutData.KKBH = controller.CtrlRemark;
                            prevCarOutData.JGSK = carOutDetail.OutDate.ToString("yyyyMMddHHmmss");
                            prevCarOutData.CDBH = controller.DisplaySeqNo;
                            prevCarOutData.HPHM = y.LicensePlate;
                            prevCarOutData.HPYS = GetColorCode(y.PlateColor);
                            prevCarOutData.CPTP = ELRORIA_CV.GetBasePic(carOutDetail.OutPhoto);


                            string result = service.SendVehiclePassEx(prevCarOutData);
                            if (result.ToLower().Equals("0"))
                            {
                                // Records from the first list are marked with the Ext variant, and
                                // those from the second list with UpdateUploadPrevCarOutData.
                                carService.UpdateUploadPrevCarOutDataExt(y.LicensePlate, y.OutDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                WriteInfo("插入过车信息(场外入场)成功");
                            }
                            else
                            {
                                WriteError("插入过车信息(场外入场)失败" + GetRetMsg(result));
                            }
                        }
                        // This continue skips both the second list and the wait, so the next pass
                        // starts at once for as long as the first list returns records.
                        continue; //优先处理场外尚未入场的记录
                    }

                    // Reached only when the first list came back empty.
                    var prevCarOutDataList2 = carService.GetPrevCarOutByDataCount(10); //场外已离场
                    foreach (var carOut in prevCarOutDataList2)
                    {
                        var y = carOut as CarOutModel;
                        
                        CarOutDetailModel carOutDetail;
                        ControllerModel controller;
                        carOutDetail = carService.GetCarOutDetailByLicensePlate(y.LicensePlate);

                        #region 获取入场信息
                        var carInMsg = carService.GetLastCarOutByCardNo(carOut.CardNo);

                        CarInDetailModel carData = ((CarInDetailModel)(carInMsg.Details[0]));

                        controller = controllerService.GetControllerByNo(carData.InControllerNo);

                        #endregion

                        VehicleInfo prevCarOutData = new VehicleInfo();
                        prevCarOutData.LICENSEKEY = LicenseKey;
                        prevCarOutData.KKBH = controller.CtrlRemark;
                        prevCarOutData.JGSK = carOutDetail.OutDate.ToString("yyyyMMddHHmmss");
                        prevCarOutData.CDBH = controller.DisplaySeqNo;
                        prevCarOutData.HPHM = y.LicensePlate;
                        prevCarOutData.HPYS = GetColorCode(y.PlateColor);
                        prevCarOutData.CPTP = ELRORIA_CV.GetBasePic(carOutDetail.OutPhoto);

                        string result = service.SendVehiclePassEx(prevCarOutData);
                        if (result.ToLower().Equals("0"))
                        {
                            carService.UpdateUploadPrevCarOutData(y.LicensePlate, y.OutDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            WriteInfo("插入过车信息(出场)成功");
                        }
                        else
                        {
                            WriteError("插入过车信息(出场)失败" + GetRetMsg(result));
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("插入过车信息失败", ex);
                }
                #region 等待
                counter = 0;
                while (Status != CommunicatorStatus.Close && counter < 3000)
                {
                    counter += 300;
                    Thread.Sleep(300);
                }
                #endregion
            }
        }

        /// <summary>
        /// A null colour is treated as "其他" and gives "4". The checks run in order: white is "0",
        /// yellow "1", blue "2", black "3", green "5", and anything else "4".
        /// </summary>
        private string GetColorCode(string color)
        {
            if (color == null) color = "其他";
            if (color.Contains("白")) return "0";
            if (color.Contains("黄")) return "1";
            if (color.Contains("蓝")) return "2";
            if (color.Contains("黑")) return "3";
            if (color.Contains("绿")) return "5";
            return "4";
        }

        /// <summary>
        /// Turns a SendVehiclePassEx return code into log text. Null and unlisted codes get their
        /// own messages.
        /// </summary>
        private string GetRetMsg(string code)
        {
            if (code == null)
                return "返回码为null";
            switch (code)
            {
                case "0":
                    return "成功";
                case "1":
                    return "失败";
                case "2":
                    return "失败，平台接入参数不能为空";
                case "3":
                    return "失败，卡口编号不能为空";
                case "4":
                    return "失败，过车时间不能为空";
                case "5":
                    return "失败，车道编号不能为空";
                case "6":
                    return "失败，车牌号码不能为空";
                case "7":
                    return "失败，平台数据解析错误";
                case "8":
                    return "失败，图片过大";
                default:
                    return "未知的返回码";
            }
        }
        #endregion

        #region 日志

        /// <summary>
        /// Unlike the BRIROTIA communicator, this WriteError adds no caller prefix. With an
        /// exception, the inner exception is logged when present.
        /// </summary>
        private void WriteError(string str, Exception ex = null)
        {
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null) return;
            if (ex == null)
            {
                Logger.GetRoot().Error(str);
                LogListView.Error(LogType.ClientCommunicator, str);
                return;
            }
            Logger.GetRoot().Error(str+" : ", (ex.InnerException ?? ex));
            LogListView.Error(LogType.ClientCommunicator, str + " : ", ex.InnerException ?? ex);
            return;
        }

        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str)) return;
            Logger.GetRoot().Info(str);
            LogListView.Info(LogType.ClientCommunicator, str);
        }
        #endregion
    }



    /// <summary>
    /// The ToString(this int) extension is never picked for num.ToString() because int's own
    /// instance method takes precedence. It runs only when called as ELRORIA_CV.ToString(num).
    /// </summary>
    public static class ELRORIA_CV
    {
        public static string ToString(this int num)
        {
            return Convert.ToString(num);
        }

        /// <summary>
        /// A blank path or a missing file gives a single space. Otherwise the whole file is read
        /// and returned as Base64.
        /// </summary>
        public static string GetBasePic(string file)
        {
            if (string.IsNullOrWhiteSpace(file)) return " ";

            var fileInfo = new FileInfo(file);
            if (!fileInfo.Exists) return " ";

            //将文件信息读入数组
            Byte[] bytes = File.ReadAllBytes(file);

            //文件编码为base64字符串
            return Convert.ToBase64String(bytes);
        }
    }
}
