/*
 * Uploads parking-lot data from the local car, area, card, controller and deal services to a
 * remote platform as signed JSON messages over HTTP, with each kind of message produced by its own
 * endless polling loop written to run on a thread. Every loop works the same way. It registers its
 * name in RunningProcesses and pauses, then builds a request model from TORTARIXConfig and local
 * records and signs that model's JSON with the shared MACRSASignature. It posts the message
 * through HttpPostData and, when the reply carries the success code, marks the local record as
 * sent. Entry and exit messages that succeed are followed by a photo message, which
 * UploadCarInOutImage sends as multipart form data through HttpUploadFile. Each loop polls the
 * inherited Status and leaves once it reads Stop; both HTTP helpers log their failures and return
 * "-1" instead of throwing.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.TORTARIX;
using tordenia.os.Park.Area;
using tordenia.os.Park.Car;
using tordenia.os.Park.Card;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Deal;
using tordenia.os.Util;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Builds on ClientCommunicatorDefault. It relies on the inherited Status, RunningProcesses,
    /// LogListView and Close, and overrides StartProcess and Close to manage the upload threads
    /// held in the fields below.
    /// </summary>
    public class ClientCommunicatorTORTARIX : ClientCommunicatorDefault
    {
        /// <summary>
        /// 上报车场信息进程
        /// </summary>
        private Thread _uploadCarParkInfo = null;
        /// <summary>
        /// 上报进场信息进程
        /// </summary>
        private Thread _uploadCarParkInData = null;
        /// <summary>
        /// 上报出场信息进程
        /// </summary>
        private Thread _uploadCarParkOutData = null;
        /// <summary>
        /// 上报进出场图片进程
        /// </summary>
        private Thread _uploadCarInoutPhoto = null;
        /// <summary>
        /// 上报支付财务报文进程
        /// </summary>
        private Thread _uploadPayInfo = null;
        /// <summary>
        /// 上报退费报文进程
        /// </summary>
        private Thread _uploadRePayInfo = null;

        /// <summary>
        /// 请求数据签名
        /// </summary>
        private MACRSASignature macSignature = null;

        /// <summary>
        /// The ip and port go straight to the base communicator. The single signature object
        /// created here is used by every upload loop and by the photo requests they build.
        /// </summary>
        public ClientCommunicatorTORTARIX(string ip, int port)
            : base(ip, port)
        {
            macSignature = new MACRSASignature();
        }

        /// <summary>
        /// Shuts down the base communicator first and only then stops the upload threads that are
        /// still running.
        /// </summary>
        public override void  Close()
        {
 	        base.Close();
            // The same guard repeats for each of the six thread fields. Null fields (threads never
            // created) and finished threads are skipped. Each Abort sits in its own empty catch,
            // so an exception from one Abort does not keep the remaining threads from being
            // aborted.
            if (_uploadCarParkInfo != null && _uploadCarParkInfo.IsAlive)
            {
                try
                {
                    _uploadCarParkInfo.Abort();
                }
                catch { }
            }
            if (_uploadCarParkInData != null && _uploadCarParkInData.IsAlive)
            {
                try
                {
                    _uploadCarParkInData.Abort();
                }
                catch { }
            }
            if (_uploadCarParkOutData != null && _uploadCarParkOutData.IsAlive)
            {
                try
                {
                    _uploadCarParkOutData.Abort();
                }
                catch { }
            }
            if (_uploadCarInoutPhoto != null && _uploadCarInoutPhoto.IsAlive)
            {
                try
                {
                    _uploadCarInoutPhoto.Abort();
                }
                catch { }
            }
            if (_uploadPayInfo != null && _uploadPayInfo.IsAlive)
            {
                try
                {
                    _uploadPayInfo.Abort();
                }
                catch { }
            }
            if (_uploadRePayInfo != null && _uploadRePayInfo.IsAlive)
            {
                try
                {
                    _uploadRePayInfo.Abort();
                }
                catch { }
            }
        }

        /// <summary>
        /// 开启上报车场信息进程
        /// </summary>
        protected override void StartProcess()
        {
            ///启动上报车场信息进程
            _uploadCarParkInfo = new Thread(new ThreadStart(UploadCarParkInfo));
            // The park-information loop starts on its own thread. The caller is then held for 2
            // seconds before StartProcess returns.
            _uploadCarParkInfo.Start();
            Thread.Sleep(2000);
        }

        /// <summary>
        /// 上报车场信息进程
        /// </summary>
        private void UploadCarParkInfo()
        {
            // The name stays in RunningProcesses while the loop runs and is removed only after the
            // loop leaves through one of its Stop checks.
            RunningProcesses.Add("UploadCarParkInfo");
            // firsttime lets the first pass skip the short pause below, so the first message is
            // built as soon as the thread starts.
            bool firsttime = true;
            int waitTime = 2000;
            int passTime = 0;
            
            // Both services are resolved once per thread and reused on every pass.
            var areaService = ObjectFactory.GetService<AreaService>();
            var controllerService = ObjectFactory.GetService<ControllerService>();

            while (true)
            {
                // Status is checked both before and after the pause. A stop requested during the
                // pause therefore ends the loop before any message is built.
                if (Status == CommunicatorStatus.Stop)
                    break;

                while (!firsttime && Status != CommunicatorStatus.Stop && passTime < waitTime)
                {
                    Thread.Sleep(200);
                    passTime += 200;
                    break;
                }

                if (Status == CommunicatorStatus.Stop)
                    break;

                // Clears the pause counter and the first-pass flag so that every later pass goes
                // through the pause.
                passTime = 0;
                firsttime = false;
                try
                {
                    // A fresh request model is built on every pass, so no field carries over from
                    // the previous message. JCKXX starts as an empty list and stays empty when no
                    // controller matches.
                    var uploadModel = new UploadParkInfoReqModel();
                    uploadModel.JCKXX = new List<JCKInfoList>();
                    uploadModel.CSID = TORTARIXConfig.CSID;
                    uploadModel.CSPTLS = TORTARIXConfig.CSPTLS;
                    uploadModel.MSGVER = TORTARIXConfig.MSGVER;
                    uploadModel.JYLX = "psnupload";
                    uploadModel.QQSJ = TORTARIXConfig.QQSJ;
                    uploadModel.TCCID = TORTARIXConfig.TCCID;
                    uploadModel.TCCMC = TORTARIXConfig.TCCMC;
                    uploadModel.JWDBZ = TORTARIXConfig.JWDBZ;
                    uploadModel.TCCJD = TORTARIXConfig.TCCJD;
                    uploadModel.TCCWD = TORTARIXConfig.TCCWD;
                    // GXSJ is the only field stamped from the local clock at build time; the other
                    // header fields come from TORTARIXConfig as they stand.
                    uploadModel.GXSJ = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    uploadModel.XXDZ = TORTARIXConfig.XXDZ;
                    uploadModel.XKZH = TORTARIXConfig.XKZH;
                    uploadModel.TPCSCC = "1";
                    
                    // When GetRealtimeSpaces returns null, TCCCWS and KRNCWS are left unassigned.
                    // The message is still signed and sent without them.
                    var areaModel = areaService.GetRealtimeSpaces();
                    if (areaModel != null)
                    {
                        uploadModel.TCCCWS = TORTARIXConfig.KRNCWS;//停车场停车位
                        uploadModel.KRNCWS = areaModel.Total.ToString();//可入内车位
                    }

                    // Only controllers matching CommType 2 are listed. Each one becomes a JCKXX
                    // entry that carries its DeviceID as text and its DeviceName, and reuses the
                    // park's own TCCJD and TCCWD values with JCKJWDBZ fixed at "0".
                    var lst = controllerService.GetControllerList(new ControllerConditionModel() { CommType = 2 });
                    if (lst != null && lst.Count > 0)
                    {
                        JCKInfoList info;
                        foreach (var item in lst)
                        {
                            info = new JCKInfoList()
                            {
                                JCKBH = item.DeviceID.ToString(),
                                JCKMC = item.DeviceName,
                                JCKJWDBZ = "0",
                                JCKJD = TORTARIXConfig.TCCJD,
                                JCKWD = TORTARIXConfig.TCCWD,
                            };
                            uploadModel.JCKXX.Add(info);
                        }
                    }

                    // The MAC here is computed over the message body as it stands before MAC is
                    // assigned, as with the other messages.
                    string dataStr = JsonConvert.SerializeObject(uploadModel).TrimStart('[').TrimEnd(']');
                    uploadModel.MAC = macSignature.MacSignature(dataStr);

                    // A stop requested while the model was being built skips the send. The
                    // 6-second sleep after this block still runs.
                    if (Status != CommunicatorStatus.Stop)
                    {
                        ///发送报文
                        var jsonStr = JsonConvert.SerializeObject(uploadModel).TrimStart('[').TrimEnd(']');
                        // One park-information message is sent per pass, so the count in these log
                        // lines is the literal 1.
                        Logger.GetRoot().Info(string.Format("正在上传停车场信息...总计{0}条数据.", 1));
                        base.LogListView.Info(LogType.SystemLog, string.Format("正在上传停车场信息...总计{0}条数据.", 1));
                        // The timeout travels as the string "3000" and HttpPostData converts it to
                        // an integer. The address is read from Config on every pass, so a changed
                        // setting takes effect on the next message.
                        var response = HttpPostData(Config.Get("TORTARIX.upload.UploadParkInfo.address"), jsonStr, "3000", "停车场信息上传报文");
                        // "-1" is the marker HttpPostData returns after any exception. An empty or
                        // whitespace reply is treated the same way: the message counts as
                        // unanswered.
                        if (!string.IsNullOrWhiteSpace(response) && !response.Equals("-1"))
                        {
                            // The reply must be a JSON object. Anything else fails this cast, the
                            // catch below logs it, and the 6-second sleep inside the try is
                            // skipped, so the next pass starts after only the short pause.
                            JObject result = (JObject)JsonConvert.DeserializeObject(response);
                            var responseModel = JsonConvert.DeserializeObject<UploadParkInfoResModel>(result.ToString());
                            // "0" in CLJG is the only result treated as success here. Nothing is
                            // marked locally on this path, because the park information is rebuilt
                            // from current state on every pass anyway.
                            if (responseModel.CLJG.Equals("0"))
                            {
                                Logger.GetRoot().Info(string.Format("上传停车场信息-成功..总计{0}条数据.", 1));
                                base.LogListView.Info(LogType.SystemLog, string.Format("上传停车场信息-成功..总计{0}条数据.", 1));
                            }
                            else
                            {
                                base.LogListView.Error(LogType.SystemLog, string.Format("正在上传停车场信息失败,失败代码:{0} 返回处理结果描述:..{1}.", responseModel.CLJG, responseModel.CLJGMS));
                            }
                        }
                        else
                        {
                            base.LogListView.Error(LogType.SystemLog, string.Format("正在上传停车场信息失败,服务器无应答..总计{0}条数据.", 1));
                        }
                    }
                    // This sleep is inside the try, so it sets the normal spacing between
                    // park-information messages only when the pass finishes without an exception.
                    Thread.Sleep(6000);
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged. The loop then carries on with the next
                    // pass instead of ending the thread.
                    Logger.GetRoot().Error("上传车场信息记录时出错....错误信息" + ex.Message);
                }
            }
            // Reached only through one of the Stop checks that break out of the outer loop.
            Logger.GetRoot().Debug("退出线程UploadCarParkInfo");
            RunningProcesses.Remove("UploadCarParkInfo");
        }

        /// <summary>
        /// 上报进场信息进程
        /// </summary>
        private void UploadCarParkInData()
        {
            // Same loop skeleton as UploadCarParkInfo: register, skip the pause on the first pass,
            // then check Status around the pause.
            RunningProcesses.Add("UploadCarParkInData");
            bool firsttime = true;
            int waitTime = 2000;
            int passTime = 0;

            // All four services are resolved once for this thread before the loop starts.
            var carService = ObjectFactory.GetService<CarService>();
            var areaService = ObjectFactory.GetService<AreaService>();
            var controllerService = ObjectFactory.GetService<ControllerService>();
            var cardService = ObjectFactory.GetService<CardService>();

            while (true)
            {
                if (Status == CommunicatorStatus.Stop)
                    break;

                while (!firsttime && Status != CommunicatorStatus.Stop && passTime < waitTime)
                {
                    Thread.Sleep(200);
                    passTime += 200;
                    break;
                }

                if (Status == CommunicatorStatus.Stop)
                    break;

                passTime = 0;
                firsttime = false;
                try
                {
                    // Fetches the pending entry records to report. A null or empty result sends
                    // nothing, and the pass goes straight to the 6-second sleep at its end.
                    var lstCarIn = carService.GetPrevCarBeforDayIn(10);
                    if (lstCarIn != null && lstCarIn.Count > 0)
                    {
                        // This inner try covers the whole batch. An exception on one record
                        // abandons the records after it for this pass, and the outer 6-second
                        // sleep still follows.
                        try
                        {
                            foreach (var item in lstCarIn)
                            {
                                // Space counts are read again for every record, so each message
                                // reports the counts current at the moment it is built.
                                var ars = areaService.GetRealtimeSpaces();
                                var uploadModel = new UploadParkInDataReqModel();
                                uploadModel.CSID = TORTARIXConfig.CSID;
                                uploadModel.MSGVER = TORTARIXConfig.MSGVER;
                                uploadModel.CSPTLS = TORTARIXConfig.CSPTLS;
                                uploadModel.JYLX = "carinupload";
                                uploadModel.QQSJ = TORTARIXConfig.QQSJ;
                                uploadModel.TCCID = TORTARIXConfig.TCCID;
                                uploadModel.TCCMC = TORTARIXConfig.TCCMC;
                                uploadModel.TCCJKID = TORTARIXConfig.TCCJKID;
                                uploadModel.CPHM = item.LicensePlate;//车牌号码
                                uploadModel.CPLX = "02";//车牌类型
                                uploadModel.TGSJ = item.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                                uploadModel.ZXD = string.Empty;
                                uploadModel.GKJIP = string.Empty;
                                uploadModel.TPCSCC = "1";//图片传送次数
                                uploadModel.SJH = string.Empty;
                                uploadModel.DKPT = string.Empty;
                                uploadModel.SFWC = "1";//：0、不完整数据1、完整数据
                                uploadModel.BCBZ = "1";//0 不传送 1 传送 默认 1 传送
                                // HTTPHDDZ takes the callback address from Config. It is a
                                // separate setting from the address the message is posted to.
                                uploadModel.HTTPHDDZ = Config.Get("TORTARIX.upload.ParkInOutCallBack.address");

                                // YKBZ is "0" when a member card exists for the record's CardNo
                                // and "1" otherwise.
                                var mcard = cardService.GetMemberCard(item.CardNo);
                                var photoStrPath = string.Empty;
                                var photoName = string.Empty;
                                if (mcard != null)
                                {
                                    uploadModel.YKBZ = "0";
                                }
                                else
                                {
                                    uploadModel.YKBZ = "1";
                                }
                                // With a null result from GetRealtimeSpaces, the three space
                                // fields stay unassigned.
                                if (ars != null)
                                {
                                    uploadModel.TCCCWS = ars.Total.ToString();//停车场车位
                                    uploadModel.SYCWS = ars.Available.ToString();//剩余车位
                                    // ZCCLS is derived rather than read. For example, Total 200
                                    // with Available 35 gives "165".
                                    uploadModel.ZCCLS = (ars.Total - ars.Available).ToString();//在场车流数
                                }
                                // Photo name, photo path, JCKBH and JCKMC are filled only when a
                                // current entry detail is found for the plate. Otherwise the photo
                                // name stays empty and the later file check skips the photo
                                // upload.
                                var inModel = carService.GetCurrCarInDetailByLicensePlate(item.LicensePlate);
                                var carModel = carService.GetCarByLicensePlate(item.LicensePlate);
                                if (carModel != null)
                                {
                                    uploadModel.CSYS = carModel.ColorName;
                                    uploadModel.CB = carModel.BrandName;
                                }
                                if (inModel != null)
                                {
                                    // The file name is whatever follows the last backslash. For
                                    // example, a path of C:\pics\in\a1.jpg gives "a1.jpg", and a
                                    // path with no backslash is used whole. A null InPhoto throws
                                    // here and ends the batch through the inner catch.
                                    var arrPaths = inModel.InPhoto.Split('\\');
                                    photoName = arrPaths[arrPaths.Length - 1].ToString();
                                    photoStrPath = inModel.InPhoto;

                                    // JCKMC takes the controller's ControllerNo here, while the
                                    // park-information message uses DeviceName for the same kind
                                    // of field.
                                    var controllerModel = controllerService.GetControllerByNo(inModel.InControllerNo);
                                    if (controllerModel != null)
                                    {
                                        uploadModel.JCKBH = controllerModel.DeviceID.ToString();
                                        uploadModel.JCKMC = controllerModel.ControllerNo;
                                    }
                                }
                                // TPIDS always holds exactly one entry, which may carry an empty
                                // ImageName when no entry detail was found.
                                uploadModel.TPIDS = new List<ParkInImageList>();
                                var listImages = new ParkInImageList();
                                listImages.ImageName = photoName;
                                uploadModel.TPIDS.Add(listImages);
                                uploadModel.MAC = macSignature.MacSignature(JsonConvert.SerializeObject(uploadModel).TrimStart('[').TrimEnd(']'));

                                if (Status != CommunicatorStatus.Stop)
                                {
                                    ///发送报文
                                    var jsonStr = JsonConvert.SerializeObject(uploadModel).TrimStart('[').TrimEnd(']');
                                    Logger.GetRoot().Info(string.Format("正在上传车辆进场报文...总计{0}条数据.", 1));
                                    base.LogListView.Info(LogType.SystemLog, string.Format("正在上传车辆进场报文...总计{0}条数据.", 1));
                                    // The entry message goes to its own configured address, with
                                    // the same 3000 timeout and "-1" failure handling as the other
                                    // posts.
                                    var response = HttpPostData(Config.Get("TORTARIX.upload.UploadParkIndata.address"), jsonStr, "3000", "车辆进场报文");
                                    if (!string.IsNullOrWhiteSpace(response) && !response.Equals("-1"))
                                    {
                                        JObject result = (JObject)JsonConvert.DeserializeObject(response);
                                        var responseModel = JsonConvert.DeserializeObject<UploadParkInDataResModel>(result.ToString());
                                        // Entry replies report their result in RCCLJG, and "0" is
                                        // the success code.
                                        if (responseModel.RCCLJG.Equals("0"))
                                        {
                                            // The record is marked as uploaded by plate and entry
                                            // time before the photo is sent. A photo that fails
                                            // afterwards therefore does not cause the entry
                                            // message to be sent again.
                                            carService.UpdateUploadPrevCarInData(item.LicensePlate, item.InDate.ToString("yyyy-MM-dd HH:mm:ss"));

                                            Logger.GetRoot().Info(string.Format("上传车辆进场报文-成功..总计{0}条数据.", 1));
                                            base.LogListView.Info(LogType.SystemLog, string.Format("上传车辆进场报文-成功..总计{0}条数据.", 1));
                                            //上传进场图片
                                            #region 上传进场图片
                                            var reqModel = new UploadParkInOutImageReqModel()
                                            {
                                                CSID = TORTARIXConfig.CSID,
                                                MSGVER = TORTARIXConfig.MSGVER,
                                                CSPTLS = TORTARIXConfig.CSPTLS,
                                                JYLX = "reuploadcarinoutpic",
                                                QQSJ = TORTARIXConfig.QQSJ,
                                                JCCBZ = "0",
                                                JCCCSPTLS = uploadModel.CSPTLS,
                                                TGSJ = item.InDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                                TPIDS = new List<TPIDSImageList>(),
                                                TPCSCC = "1",
                                            };
                                            // The photo request repeats the header fields, sets
                                            // JCCBZ to "0" on this entry path and copies CSPTLS
                                            // and the entry time from the entry message. Its own
                                            // MAC is computed before it is handed over.
                                            var reqImageModel = new TPIDSImageList();
                                            reqImageModel.ImageName = photoName;
                                            reqModel.TPIDS.Add(reqImageModel);
                                            reqModel.MAC = macSignature.MacSignature(JsonConvert.SerializeObject(reqModel).TrimStart('[').TrimEnd(']'));
                                            // The photo is uploaded only if a file exists at
                                            // photoStrPath. An empty path does nothing, and no log
                                            // line is written for it.
                                            UploadCarInOutImage(reqModel, photoStrPath, photoName, "车辆进场报文");
                                            #endregion
                                        }
                                        else
                                        {
                                            // After a non-"0" result the identical body, with its
                                            // original MAC and QQSJ, is posted up to three more
                                            // times. The loop stops at the first "0" reply.
                                            for (int i = 0; i < 3; i++)
                                            {
                                                // Retries go through the same HttpPostData helper
                                                // and the same configured address as the first
                                                // attempt.
                                                var tryResponse = HttpPostData(Config.Get("TORTARIX.upload.UploadParkIndata.address"), jsonStr, "3000", "车辆进场报文");
                                                JObject tryResult = (JObject)JsonConvert.DeserializeObject(tryResponse);
                                                var tryResponseModel = JsonConvert.DeserializeObject<UploadParkInDataResModel>(tryResult.ToString());
                                                // A successful retry takes the same steps as a
                                                // first-time success: mark the record, send the
                                                // photo, then leave the retry loop.
                                                if (tryResponseModel.RCCLJG.Equals("0"))
                                                {
                                                    carService.UpdateUploadPrevCarInData(item.LicensePlate, item.InDate.ToString("yyyy-MM-dd HH:mm:ss"));

                                                    Logger.GetRoot().Info(string.Format("重试上传车辆进场报文-成功...执行结果:{0},消息:{1}......", tryResponseModel.RCCLJG, tryResponseModel.RCCLJGMS));
                                                    //上传进场图片
                                                    #region 上传进场图片
                                                    var reqModel = new UploadParkInOutImageReqModel()
                                                    {
                                                        CSID = TORTARIXConfig.CSID,
                                                        MSGVER = TORTARIXConfig.MSGVER,
                                                        CSPTLS = TORTARIXConfig.CSPTLS,
                                                        JYLX = "reuploadcarinoutpic",
                                                        QQSJ = TORTARIXConfig.QQSJ,
                                                        JCCBZ = "0",
                                                        JCCCSPTLS = uploadModel.CSPTLS,
                                                        TGSJ = item.InDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                                        TPIDS = new List<TPIDSImageList>(),
                                                        TPCSCC = "1",
                                                    };
                                                    var reqImageModel = new TPIDSImageList();
                                                    reqImageModel.ImageName = photoName;
                                                    reqModel.TPIDS.Add(reqImageModel);
                                                    reqModel.MAC = macSignature.MacSignature(JsonConvert.SerializeObject(reqModel).TrimStart('[').TrimEnd(']'));
                                                    UploadCarInOutImage(reqModel, photoStrPath, photoName, "车辆进场报文");
                                                    #endregion
                                                    break;
                                                }
                                                else
                                                {
                                                    // The attempt number logged here is the loop index,
                                                    // so the three retries appear as 0, 1 and 2.
                                                    Logger.GetRoot().Error(string.Format("上传车辆进场报文-失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i, tryResponseModel.RCCLJG, tryResponseModel.RCCLJGMS));
                                                    base.LogListView.Error(LogType.SystemLog, string.Format("上传车辆进场报文-失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i, tryResponseModel.RCCLJG, tryResponseModel.RCCLJGMS));
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An unanswered entry message is only logged. The record
                                        // stays unmarked and is left for the pending query to
                                        // return again.
                                        base.LogListView.Error(LogType.SystemLog, string.Format("上传车辆进场报文-失败,服务器无应答..总计{0}条数据.", 1));
                                    }
                                }
                                // This 3-second spacing runs for every record, whatever the
                                // outcome. For example, a batch of four records holds the pass for
                                // 4 × 3 s, plus the closing 6 s and the 200 ms pause, not counting
                                // HTTP time.
                                Thread.Sleep(3000);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs the exception message only. Control then falls to the outer
                            // 6-second sleep.
                            Logger.GetRoot().Error(string.Format("上传车辆进场报文时出错....错误信息:{0}", ex.Message));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传车辆进场报文时出错....错误信息" + ex.Message);
                }
                //至少停止6s  20200928修改为6s
                Thread.Sleep(6000);
            }
            // Reached only after a Stop check has broken out of the loop.
            Logger.GetRoot().Debug("退出线程UploadCarParkInData");
            RunningProcesses.Remove("UploadCarParkInData");
        }

        /// <summary>
        /// 上报车场出场信息进程
        /// </summary>
        private void UploadCarParkOutData()
        {
            // Same skeleton as the entry loop. The difference is that one try covers the whole
            // pass here, and the closing sleep lasts 5 seconds.
            RunningProcesses.Add("UploadCarParkInData");
            bool firsttime = true;
            int waitTime = 2000;
            int passTime = 0;

            var carService = ObjectFactory.GetService<CarService>();
            var areaService = ObjectFactory.GetService<AreaService>();
            var controllerService = ObjectFactory.GetService<ControllerService>();
            var cardService = ObjectFactory.GetService<CardService>();

            while (true)
            {
                if (Status == CommunicatorStatus.Stop)
                    break;

                while (!firsttime && Status != CommunicatorStatus.Stop && passTime < waitTime)
                {
                    Thread.Sleep(200);
                    passTime += 200;
                    break;
                }

                if (Status == CommunicatorStatus.Stop)
                    break;

                passTime = 0;
                firsttime = false;
                try
                {
                    // Fetches the pending exit records. The whole batch size is logged once before
                    // the records are sent one by one.
                    var lstCarIn = carService.GetPrevCarOutByDataCount(10);
                    if (lstCarIn != null && lstCarIn.Count > 0)
                    {
                        Logger.GetRoot().Info(string.Format("正在上传车辆出场报文...总计{0}条数据.", lstCarIn.Count));
                        base.LogListView.Info(LogType.SystemLog, string.Format("正在上传车辆出场报文...总计{0}条数据.", lstCarIn.Count));
                        foreach (var item in lstCarIn)
                        {
                            // Space counts are re-read for each exit message, as in the entry
                            // loop.
                            var ars = areaService.GetRealtimeSpaces();
                            var uploadModel = new UploadParkOutDataReqModel();
                            uploadModel.CSID = TORTARIXConfig.CSID;
                            uploadModel.MSGVER = TORTARIXConfig.MSGVER;
                            uploadModel.CSPTLS = TORTARIXConfig.CSPTLS;
                            uploadModel.JYLX = "caroutupload";
                            uploadModel.QQSJ = TORTARIXConfig.QQSJ;
                            uploadModel.TCCID = TORTARIXConfig.TCCID;
                            uploadModel.TCCMC = TORTARIXConfig.TCCMC;
                            // Exit messages carry TCCCKID where entry messages carry TCCJKID.
                            uploadModel.TCCCKID = TORTARIXConfig.TCCCKID;
                            uploadModel.CPHM = item.LicensePlate;//车牌号码
                            uploadModel.CPLX = "02";//车牌类型
                            // TGSJ carries the exit time, and RCSJ below carries the same record's
                            // entry time, both in the same text format.
                            uploadModel.TGSJ = item.OutDate.ToString("yyyy-MM-dd HH:mm:ss");
                            uploadModel.ZXD = string.Empty;
                            uploadModel.GKJIP = string.Empty;
                            uploadModel.TPCSCC = "1";//图片传送次数
                            uploadModel.SFWC = "1";//：0、不完整数据1、完整数据
                            uploadModel.BCBZ = "1";//0 不传送 1 传送 默认 1 传送
                            uploadModel.RCSJ = item.InDate.ToString("yyyy-MM-dd HH:mm:ss");

                            // YKBZ follows the same rule as for entries: "0" with a member card,
                            // "1" without.
                            var mcard = cardService.GetMemberCard(item.CardNo);
                            var photoStrPath = string.Empty;
                            var photoName = string.Empty;
                            if (mcard != null)
                            {
                                uploadModel.YKBZ = "0";
                            }
                            else
                            {
                                uploadModel.YKBZ = "1";
                            }
                            if (ars != null)
                            {
                                uploadModel.TCCCWS = ars.Total.ToString();//停车场车位
                                uploadModel.SYCWS = ars.Available.ToString();//剩余车位
                                uploadModel.ZCCLS = (ars.Total - ars.Available).ToString();//在场车流数
                            }
                            // TCSC, the photo and the JCKBH and JCKMC fields depend on finding an
                            // exit detail for the plate. Without one they stay unassigned or
                            // empty.
                            var outModel = carService.GetCarOutDetailByLicensePlate(item.LicensePlate);
                            var carModel = carService.GetCarByLicensePlate(item.LicensePlate);
                            if (carModel != null)
                            {
                                uploadModel.CSYS = carModel.ColorName;
                                uploadModel.CB = carModel.BrandName;
                            }
                            if (outModel != null)
                            {
                                // Same last-backslash rule as the entry photo, applied to
                                // OutPhoto. A null OutPhoto throws here and ends the rest of the
                                // batch through the outer catch.
                                var arrPaths = outModel.OutPhoto.Split('\\');
                                photoName = arrPaths[arrPaths.Length - 1].ToString();
                                photoStrPath = outModel.OutPhoto;

                                // TCSC scales ParkTime by 60. For example, a ParkTime of 45 gives
                                // "2700".
                                uploadModel.TCSC = (outModel.ParkTime * 60).ToString();
                                // The controller is looked up by the detail's OutControllerNo, and
                                // JCKMC again takes its ControllerNo.
                                var controllerModel = controllerService.GetControllerByNo(outModel.OutControllerNo);
                                if (controllerModel != null)
                                {
                                    uploadModel.JCKBH = controllerModel.DeviceID.ToString();
                                    uploadModel.JCKMC = controllerModel.ControllerNo;
                                }
                            }

                            uploadModel.TPIDS = new List<ParkOutImageList>();
                            var listImages = new ParkOutImageList();
                            listImages.ImageName = photoName;
                            uploadModel.TPIDS.Add(listImages);

                            // The exit message is signed the same way as the entry message, before
                            // the body that is posted is serialized again with MAC included.
                            uploadModel.MAC = macSignature.MacSignature(JsonConvert.SerializeObject(uploadModel).TrimStart('[').TrimEnd(']'));

                            if (Status != CommunicatorStatus.Stop)
                            {
                                ///发送报文
                                var jsonStr = JsonConvert.SerializeObject(uploadModel).TrimStart('[').TrimEnd(']');
                                // Exit messages are posted to the address configured under the
                                // UploadParkInOutdata key.
                                var response = HttpPostData(Config.Get("TORTARIX.upload.UploadParkInOutdata.address"), jsonStr, "3000", "车辆出场报文");
                                if (!string.IsNullOrWhiteSpace(response) && !response.Equals("-1"))
                                {
                                    JObject result = (JObject)JsonConvert.DeserializeObject(response);
                                    var responseModel = JsonConvert.DeserializeObject<UploadParkOutDataResModel>(result.ToString());
                                    // Exit replies report their result in CCCLJG, and "0" is the
                                    // success code.
                                    if (responseModel.CCCLJG.Equals("0"))
                                    {
                                        // The exit is marked as uploaded by plate and exit time
                                        // before its photo is sent, as on the entry path.
                                        carService.UpdateUploadPrevCarOutData(item.LicensePlate, item.OutDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        Logger.GetRoot().Info(string.Format("上传车辆出场报文-成功..总计{0}条数据.", 1));
                                        base.LogListView.Info(LogType.SystemLog, string.Format("上传车辆出场报文-成功..总计{0}条数据.", 1));

                                        //上传出场图片
                                        #region 上传出场图片
                                        var reqModel = new UploadParkInOutImageReqModel()
                                        {
                                            CSID = TORTARIXConfig.CSID,
                                            MSGVER = TORTARIXConfig.MSGVER,
                                            CSPTLS = TORTARIXConfig.CSPTLS,
                                            JYLX = "reuploadcarinoutpic",
                                            QQSJ = TORTARIXConfig.QQSJ,
                                            JCCBZ = "1",
                                            JCCCSPTLS = uploadModel.CSPTLS,
                                            TGSJ = item.OutDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                            TPIDS = new List<TPIDSImageList>(),
                                            TPCSCC = "1",
                                        };
                                        // For exits, the photo request sets JCCBZ to "1" and uses
                                        // the exit time. It otherwise matches the entry photo
                                        // request.
                                        var reqImageModel = new TPIDSImageList();
                                        reqImageModel.ImageName = photoName;
                                        reqModel.TPIDS.Add(reqImageModel);
                                        reqModel.MAC = macSignature.MacSignature(JsonConvert.SerializeObject(reqModel).TrimStart('[').TrimEnd(']'));
                                        UploadCarInOutImage(reqModel, photoStrPath, photoName, "车辆出场报文");
                                        #endregion
                                    }
                                    else
                                    {
                                        // Up to three further posts of the unchanged body,
                                        // stopping at the first reply whose CCCLJG is "0".
                                        for (int i = 0; i < 3; i++)
                                        {
                                            // Each retry uses the same helper, address and 3000
                                            // timeout as the first attempt.
                                            var tryResponse = HttpPostData(Config.Get("TORTARIX.upload.UploadParkInOutdata.address"), jsonStr, "3000", "车辆出场报文");
                                            JObject tryResult = (JObject)JsonConvert.DeserializeObject(tryResponse);
                                            var tryResponseModel = JsonConvert.DeserializeObject<UploadParkOutDataResModel>(tryResult.ToString());
                                            // A successful retry marks the exit and sends its
                                            // photo before breaking out of the retry loop.
                                            if (tryResponseModel.CCCLJG.Equals("0"))
                                            {
                                                carService.UpdateUploadPrevCarOutData(item.LicensePlate, item.OutDate.ToString("yyyy-MM-dd HH:mm:ss"));

                                                Logger.GetRoot().Info(string.Format("重试上传车辆出场报文-成功...执行结果:{0},消息:{1}......", tryResponseModel.CCCLJG, tryResponseModel.CCCLJGMS));
                                                base.LogListView.Error(LogType.SystemLog, string.Format("重试上传车辆出场报文-成功...执行结果:{0},消息:{1}......", tryResponseModel.CCCLJG, tryResponseModel.CCCLJGMS));
                                                //上传出场图片
                                                #region 上传出场图片
                                                var reqModel = new UploadParkInOutImageReqModel()
                                                {
                                                    CSID = TORTARIXConfig.CSID,
                                                    MSGVER = TORTARIXConfig.MSGVER,
                                                    CSPTLS = TORTARIXConfig.CSPTLS,
                                                    JYLX = "reuploadcarinoutpic",
                                                    QQSJ = TORTARIXConfig.QQSJ,
                                                    JCCBZ = "1",
                                                    JCCCSPTLS = uploadModel.CSPTLS,
                                                    TGSJ = item.OutDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                                    TPIDS = new List<TPIDSImageList>(),
                                                    TPCSCC = "1",
                                                };
                                                var reqImageModel = new TPIDSImageList();
                                                reqImageModel.ImageName = photoName;
                                                reqModel.TPIDS.Add(reqImageModel);
                                                reqModel.MAC = macSignature.MacSignature(JsonConvert.SerializeObject(reqModel).TrimStart('[').TrimEnd(']'));
                                                UploadCarInOutImage(reqModel, photoStrPath, photoName, "车辆出场报文");
                                                #endregion
                                                break;
                                            }
                                            else
                                            {
                                                // As on the entry path, the logged attempt numbers
                                                // are the loop index, 0 to 2.
                                                Logger.GetRoot().Error(string.Format("上传车辆出场报文-失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i, tryResponseModel.CCCLJG, tryResponseModel.CCCLJGMS));
                                                base.LogListView.Error(LogType.SystemLog, string.Format("上传车辆出场报文-失败，重试中...第{0}次,执行结果:{1},消息:{2}......", i, tryResponseModel.CCCLJG, tryResponseModel.CCCLJGMS));
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // An unanswered exit message only logs. The record stays
                                    // unmarked.
                                    base.LogListView.Error(LogType.SystemLog, string.Format("上传车辆出场报文-失败,服务器无应答..总计{0}条数据.", 1));
                                }
                            }
                            // The 3-second spacing applies after every exit record, whether it was
                            // sent or skipped.
                            Thread.Sleep(3000);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // One exception ends the remaining records of this batch. The 5-second sleep
                    // after this catch still runs because it sits outside the try.
                    Logger.GetRoot().Error("上传出场记录时出错....错误信息" + ex.Message);
                }
                //至少停止5s
                Thread.Sleep(5000);
            }
            // Reached when a Stop check has broken out of the loop.
            Logger.GetRoot().Debug("退出线程UploadCarParkInData");
            RunningProcesses.Remove("UploadCarParkInData");
        }

        /// <summary>
        /// 上传进出场图片
        /// </summary>
        /// <param name="model"></param>
        /// <param name="imageUrl"></param>
        /// <param name="imageName"></param>
        private void UploadCarInOutImage(UploadParkInOutImageReqModel model, string imageUrl, string imageName, string packName)
        {
            //发送报文
            if (Status != CommunicatorStatus.Stop)
            {
                // Any exception in the photo upload is caught and logged here. A failed photo
                // therefore never reaches the calling loop or affects the record it has already
                // marked.
                try
                {
                    // A missing file, or an empty path when no detail was found, makes the method
                    // return without sending or logging anything.
                    if (File.Exists(imageUrl))
                    {
                        // The caller has already set MAC, so the serialized request includes it.
                        var jsonStr = JsonConvert.SerializeObject(model);

                        // The photo address is read from Config on each call.
                        var url = Config.Get("TORTARIX.upload.UploadParkInOutPhoto.address");
                        string postdata = jsonStr.TrimStart('[').TrimEnd(']');

                        // HttpUploadFile receives an empty cookie and an empty referer. packName
                        // only labels the log lines.
                        var response = HttpUploadFile(url, postdata, imageUrl, imageName, string.Empty, string.Empty, packName);
                        if (!string.IsNullOrWhiteSpace(response) && !response.Equals("-1"))
                        {
                            JObject result = (JObject)JsonConvert.DeserializeObject(response);
                            var responseModel = JsonConvert.DeserializeObject<UploadParkInOutImageResModel>(result.ToString());
                            // Photo replies use "0000" as their success code, unlike the "0"
                            // checked for the other messages.
                            if (responseModel != null && responseModel.CLJG.Equals("0000"))
                            {
                                Logger.GetRoot().Info(string.Format("上传{0}-图片成功..总计{1}条数据.", packName, 1));
                                base.LogListView.Error(LogType.SystemLog, string.Format("上传{0}-图片成功..总计{1}条数据.", packName, 1));
                            }
                            else
                            {
                                Logger.GetRoot().Info(string.Format("上传{0}-图片失败..总计{1}条数据.错误代码:{2} 错误消息:{3}", packName, 1, responseModel.CLJG, responseModel.CLJGMS));
                                base.LogListView.Error(LogType.SystemLog, string.Format("上传{0}-图片失败..总计{1}条数据.错误代码:{2} 错误消息:{3}", packName, 1, responseModel.CLJG, responseModel.CLJGMS));
                            }
                        }
                        else
                        {
                            // An empty reply and the "-1" failure marker are logged alike as no
                            // answer from the server.
                            Logger.GetRoot().Info(string.Format("上传{0}-图片失败,服务器无应答..总计{1}条数据.", packName, 1));
                            base.LogListView.Error(LogType.SystemLog, string.Format("上传{0}-图片失败,服务器无应答..总计{1}条数据.", packName, 1));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the exception message only. The calling loop then moves on to its
                    // per-record sleep.
                    Logger.GetRoot().Error("上传进出场图片时出错....错误信息" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 上报支付财务报文(缴费数据)
        /// 备注：
        /// 1.	从支付信息表中读取数据
        /// </summary>
        private void UploadCarPayInfo()
        {
            // Same loop skeleton as the other upload loops. Each pass sends two groups of payment
            // messages in turn, central payments first and then exit payments.
            RunningProcesses.Add("UploadCarPayInfo");
            bool firsttime = true;
            int waitTime = 2000;
            int passTime = 0;

            // The deal, car and card services are resolved once for this thread and reused on
            // every pass.
            var dealService = ObjectFactory.GetService<DealService>();
            var carService = ObjectFactory.GetService<CarService>();
            var cardService = ObjectFactory.GetService<CardService>();

            while (true)
            {
                if (Status == CommunicatorStatus.Stop)
                    break;

                while (!firsttime && Status != CommunicatorStatus.Stop && passTime < waitTime)
                {
                    Thread.Sleep(200);
                    passTime += 200;
                    break;
                }

                if (Status == CommunicatorStatus.Stop)
                    break;

                passTime = 0;
                firsttime = false;
                try
                {
                    //报文1.支付财务报文 数据变化的缴费金额 /1.1 出场后中央缴费
                    var items = dealService.GetUploadInOutChargeCenterDataList(5);
                    // Pending central-payment records are fetched first. A null or empty result
                    // skips straight to the 1-second gap before the exit-payment group.
                    if (items != null && items.Count > 0)
                    {
                        Logger.GetRoot().Info(string.Format("正在上传支付财务报文[出场后中央缴费]...总计{0}条数据.", items.Count));
                        base.LogListView.Info(LogType.SystemLog, string.Format("正在上传支付财务报文[出场后中央缴费]...总计{0}条数据.", items.Count));
                        foreach (var item in items)
                        {
                            var uploadModel = new UploadParkPayInfoReqModel();
                            uploadModel.CSID = TORTARIXConfig.CSID;
                            uploadModel.MSGVER = TORTARIXConfig.MSGVER;
                            uploadModel.CSPTLS = TORTARIXConfig.CSPTLS;
                            uploadModel.JYLX = "payinfoupload";
                            uploadModel.QQSJ = TORTARIXConfig.QQSJ;
                            uploadModel.PTID = TORTARIXConfig.UserId;
                            // CCCSPTLS is filled only when the record has a CardInId and a last
                            // car-out is found for its CardNo. In every other case it stays
                            // unassigned.
                            if (item.CardInId.HasValue)
                            {
                                var carOut = carService.GetLastCarOutByCardNo(item.CardNo);
                                if (carOut != null)
                                {
                                    uploadModel.CCCSPTLS = carOut.OutSeqNo.ToString();
                                }
                            }
                            // The payment time comes from ChargeOutDateTime.Value. A record with
                            // no value throws here, and the outer catch then abandons the rest of
                            // this pass, exit payments included.
                            uploadModel.FKSJ = item.ChargeOutDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                            // FKJG is fixed at "0" and DKSBQD is always empty for central
                            // payments.
                            uploadModel.FKJG = "0";
                            uploadModel.DKSBQD = string.Empty;
                            // FKJE scales Amount by 100. For example, an Amount of 12.5 becomes
                            // 1250 before it is turned into text.
                            uploadModel.FKJE = (item.Amount * 100).ToString();
                            uploadModel.MAC = macSignature.MacSignature(JsonConvert.SerializeObject(uploadModel).TrimStart('[').TrimEnd(']'));
                            if (Status != CommunicatorStatus.Stop)
                            {
                                ///发送报文
                                var jsonStr = JsonConvert.SerializeObject(uploadModel).TrimStart('[').TrimEnd(']');
                                var response = HttpPostData(Config.Get("TORTARIX.upload.UploadParkPayInfo.address"), jsonStr, "3000", "支付财务报文");
                                if (!string.IsNullOrWhiteSpace(response) && !response.Equals("-1"))
                                {
                                    JObject result = (JObject)JsonConvert.DeserializeObject(response);
                                    var responseModel = JsonConvert.DeserializeObject<UploadParkPayInfoResModel>(result.ToString());
                                    if (responseModel != null && responseModel.CLJG.Equals("0"))
                                    {
                                        // A central payment is marked as sent by its AutoId, and
                                        // only when the reply's CLJG is "0".
                                        dealService.UpdateUploadInOutChargeCenterRecord(item.AutoId.ToString());
                                        Logger.GetRoot().Info(string.Format("上传支付财务报文[出场后中央缴费]-成功..总计{0}条数据.", 1));
                                        base.LogListView.Error(LogType.SystemLog, string.Format("上传支付财务报文-成功..总计{0}条数据.", 1));
                                    }
                                    else
                                    {
                                        // A rejected payment is only logged. No retry is made in
                                        // this pass.
                                        Logger.GetRoot().Info(string.Format("上传支付财务报文[出场后中央缴费]-失败..总计{0}条数据.", 1));
                                        base.LogListView.Error(LogType.SystemLog, string.Format("上传支付财务报文[出场后中央缴费]-失败..总计{0}条数据.", 1));
                                    }
                                }
                            }
                            // Every central-payment record is followed by a 2-second sleep.
                            Thread.Sleep(2000);
                        }
                    }
                    // A 1-second gap separates the two payment groups.
                    Thread.Sleep(1000);

                    //报文1.支付财务报文 数据变化的缴费金额 /1.2 出口缴费
                    var lstInout = carService.GetParkInOutDetailList(5);
                    if (lstInout != null && lstInout.Count > 0)
                    {
                        Logger.GetRoot().Info(string.Format("正在上传支付财务报文[出口缴费]...总计{0}条数据.", lstInout.Count));
                        base.LogListView.Info(LogType.SystemLog, string.Format("正在上传支付财务报文[出口缴费]...总计{0}条数据.", lstInout.Count));
                        foreach (var item in lstInout)
                        {
                            // Records without an OutLicensePlate are skipped without a message,
                            // but they still take the 2-second sleep below.
                            if (item.OutLicensePlate != null)
                            {
                                var uploadModel = new UploadParkPayInfoReqModel();
                                uploadModel.CSID = TORTARIXConfig.CSID;
                                uploadModel.MSGVER = TORTARIXConfig.MSGVER;
                                uploadModel.CSPTLS = TORTARIXConfig.CSPTLS;
                                uploadModel.JYLX = "payinfoupload";
                                uploadModel.QQSJ = TORTARIXConfig.QQSJ;
                                uploadModel.PTID = TORTARIXConfig.UserId;
                                // CCCSPTLS comes from the last car-out found for the exit plate,
                                // and is left unassigned when none is found.
                                var carOut = carService.GetLastCarOutByLicensePlate(item.OutLicensePlate);
                                if (carOut != null)
                                {
                                    uploadModel.CCCSPTLS = carOut.OutSeqNo.ToString();
                                }
                                // The payment time for an exit payment is the record's OutDate.
                                uploadModel.FKSJ = item.OutDate.ToString("yyyy-MM-dd HH:mm:ss");
                                uploadModel.FKJG = "0";
                                uploadModel.DKSBQD = string.Empty;
                                // FKJE is scaled by 100 here as well, so an Amount of 8 becomes
                                // 800.
                                uploadModel.FKJE = (item.Amount * 100).ToString();
                                uploadModel.MAC = macSignature.MacSignature(JsonConvert.SerializeObject(uploadModel).TrimStart('[').TrimEnd(']'));
                                if (Status != CommunicatorStatus.Stop)
                                {
                                    ///发送报文
                                    var jsonStr = JsonConvert.SerializeObject(uploadModel).TrimStart('[').TrimEnd(']');
                                    var response = HttpPostData(Config.Get("TORTARIX.upload.UploadParkPayInfo.address"), jsonStr, "3000", "支付财务报文");
                                    if (!string.IsNullOrWhiteSpace(response) && !response.Equals("-1"))
                                    {
                                        JObject result = (JObject)JsonConvert.DeserializeObject(response);
                                        var responseModel = JsonConvert.DeserializeObject<UploadParkPayInfoResModel>(result.ToString());
                                        if (responseModel != null && responseModel.CLJG.Equals("0"))
                                        {
                                            // An exit payment is marked as sent by its
                                            // CardInOutID. Central payments use AutoId instead.
                                            carService.UpdateInOutDataDetailHasSend(item.CardInOutID);
                                            Logger.GetRoot().Info(string.Format("上传支付财务报文[出口缴费]-成功..总计{0}条数据.", 1));
                                            base.LogListView.Error(LogType.SystemLog, string.Format("上传支付财务报文[出口缴费]-成功..总计{0}条数据.", 1));
                                        }
                                        else
                                        {
                                            // A failure here is logged only, and the record stays
                                            // unmarked.
                                            Logger.GetRoot().Info(string.Format("上传支付财务报文[出口缴费]-失败..总计{0}条数据.", 1));
                                            base.LogListView.Error(LogType.SystemLog, string.Format("上传支付财务报文[出口缴费]-失败..总计{0}条数据.", 1));
                                        }
                                    }
                                }
                            }
                            // This 2-second spacing applies after every exit-payment record,
                            // including the skipped ones.
                            Thread.Sleep(2000);
                        }
                    }
                    // Another 1-second pause follows the exit-payment group, before the 6-second
                    // sleep that closes the pass.
                    Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    // One exception abandons the rest of this pass. The 6-second sleep outside the
                    // try still follows.
                    Logger.GetRoot().Error("上传支付财务报文时出错....错误信息" + ex.Message);
                }
                Thread.Sleep(6000);
            }
            Logger.GetRoot().Debug("退出线程UploadCarPayInfo");
            RunningProcesses.Remove("UploadCarPayInfo");
        }

        #region helper
        /// <summary>
        /// Every JSON message except the photo goes out through this helper. It logs the body,
        /// posts it with a form-urlencoded content type and the given timeout, logs the reply, and
        /// returns the reply text. On any exception it returns "-1" instead, and the loops check
        /// for that marker. The timeout arrives as text, so a non-numeric value makes
        /// Convert.ToInt32 throw, and the call ends with "-1".
        /// </summary>
        private string HttpPostData(string url, string postdata, string strTimeout, string packName)
        {
            HttpWebResponse response = null;
            string returnStr = string.Empty;
            try
            {
                Logger.GetRoot().Info(string.Format("正在上传{0}内容:{1}.....\r\n", packName, postdata));
                // The four trailing nulls leave the extra options of
                // HttpHelper.CreatePostHttpResponse unset.
                response = HttpHelper.CreatePostHttpResponse(url, postdata, Convert.ToInt32(strTimeout), "application/x-www-form-urlencoded", null, null, null, null);
                // The reply is read as text, and whatever text comes back, even an empty string,
                // is returned unchanged.
                string str = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("[" + packName + "]返回数据：\r\n" + str);
                returnStr = str;
            }
            catch (WebException wex)
            {
                // Network and protocol failures get their own catch, but they end the same way as
                // any other exception: logged with packName and returned as "-1".
                Logger.GetRoot().Error("无法上报[" + packName + "]", wex);
                returnStr = "-1";
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报[" + packName + "]", ex);
                returnStr = "-1";
            }
            return returnStr;
        }

        ///<summary>   
        ///POST提交数据 
        ///</summary>   
        ///<param name="url">提交的URL</param>   
        ///<param name="poststr">提交的文字数据</param>
        ///<param name="filepath">要上传的文件的绝对路径</param>    
        ///<returns></returns>   
        public string HttpUploadFile(string url, string poststr, string filepath, string imageName, string cookie, string refre, string packName)
        {
            // Builds a multipart/form-data request by hand. It writes one text part for each
            // key=value pair in poststr, then the file as a part named "Image" with the given file
            // name, then the closing boundary. It returns the reply text, or "-1" on any
            // exception, and closes the file, request stream and response in finally.
            var result = string.Empty;
            FileStream fs = null;
            Stream reqStream = null;
            HttpWebResponse response = null;
            try
            {
                Logger.GetRoot().Info(string.Format("正在上传{0}内容:{1}.....\r\n", packName, poststr));
                // The boundary is the current tick count in hexadecimal. It changes with every
                // call and consists only of hex digits.
                string boundary = DateTime.Now.Ticks.ToString("X");
                string line = "\r\n";
                StringBuilder strBuf = new StringBuilder();
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.ContentType = "multipart/form-data;boundary=" + boundary;
                req.Method = "POST";
                // A Cookie header is added even when the cookie is empty, as it is for every photo
                // call in this class.
                req.Headers.Add("Cookie: " + cookie);
                req.Referer = refre;

                #region post 参数处理合并成字符串
                // poststr is split on '&' and each piece on '='. The loop ends at the first piece
                // that does not split into exactly two parts, so a value containing '=' stops the
                // field list there.
                string[] args = poststr.Split('&');
                for (int i = 0; i < args.Length; i++)
                {
                    string st = args[i];
                    string[] kv = st.Split('=');
                    // Pieces already turned into fields stay in the body when the loop ends here;
                    // only the pieces from this point on are left out.
                    if (kv.Length != 2) break;
                    string key = kv[0];
                    string value = kv[1];

                    strBuf.Append("--" + boundary);
                    strBuf.Append(line);
                    strBuf.Append("Content-Disposition: form-data;name=\"" + key + "\"");
                    strBuf.Append(line);
                    strBuf.Append(line);
                    strBuf.Append(value);
                    strBuf.Append(line);

                }
                #endregion

                // The file part header declares the content type image/pjpeg whatever the actual
                // file is.
                strBuf.Append("--" + boundary + line);
                strBuf.Append("Content-Disposition: form-data; name=\"Image\";filename=\"" + imageName + "\"");
                strBuf.Append(line);
                strBuf.Append("Content-Type: ");
                strBuf.Append("image/pjpeg");
                strBuf.Append(line);
                strBuf.Append(line);

                string strInfo = strBuf.ToString();
                // The header text is encoded as UTF-8, so non-ASCII field values or file names
                // take more than one byte each. The footer holds only ASCII characters.
                byte[] bInfo = Encoding.UTF8.GetBytes(strInfo);
                byte[] bFoot = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

                fs = new FileStream(filepath, FileMode.Open, FileAccess.Read);
                // ContentLength must equal the bytes actually written. For example, a 300-byte
                // header, a 50,000-byte file and a 23-byte footer (a 15-digit boundary plus 8
                // fixed characters) give 50,323.
                long postLength = bInfo.Length + fs.Length + bFoot.Length;
                req.ContentLength = postLength;

                // The length is fixed before the stream is opened, and every later write must add
                // up to exactly that total.
                reqStream = req.GetRequestStream();
                reqStream.Write(bInfo, 0, bInfo.Length);

                // The file is copied in 4096-byte chunks. Read returns 0 only at the end of the
                // file.
                byte[] bBuf = new byte[4096];
                int size;
                while ((size = fs.Read(bBuf, 0, bBuf.Length)) != 0)
                    reqStream.Write(bBuf, 0, size);
                // The closing boundary, with its trailing "--", ends the multipart body.
                reqStream.Write(bFoot, 0, bFoot.Length);
                // The request stream is closed before GetResponse is called, so the full body has
                // been written before the reply is read.
                reqStream.Close();
                WebResponse rep = req.GetResponse();
                response = (HttpWebResponse)rep;
                // The reply is read as text and returned unchanged, as in HttpPostData.
                string str = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("[" + packName + "]返回数据：\r\n" + str);
                result = str;
            }
            catch (WebException wex)
            {
                // As in HttpPostData, both catches log with packName and turn the failure into
                // "-1".
                Logger.GetRoot().Error("无法上报[" + packName + "]", wex);
                result = "-1";
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报[" + packName + "]", ex);
                result = "-1";
            }
            finally
            {
                // The file is closed whether or not the upload succeeded, which releases the file
                // handle for other users of the photo.
                if (fs != null) fs.Close();
                // Closing a request stream that did not get all its bytes throws; that is ignored.
                try { if (reqStream != null) reqStream.Close(); } catch { }
                // The response is closed only if one was received.
                if (response != null) response.Close();
            }
            return result;
        }
        #endregion
    }
}
