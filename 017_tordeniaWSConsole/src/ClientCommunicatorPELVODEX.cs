/*
 * Runs background upload loops beside the base communicator: a periodic heartbeat post and two
 * loops that push vehicle entry and exit records to an HTTP endpoint taken from configuration.
 * StartProcess starts the threads and then hands over to the base class. Every loop keeps going
 * until Status becomes Disconnected, and Close aborts any thread still alive. Each record loop
 * reads a batch from CarService and enriches each record with colour, photo, gate, stall counts
 * and card holder data. It sends the record as a form post or as a multipart upload with the
 * photo, and marks it uploaded when the reply allows. HttpPostData and HttpUploadFile return the
 * reply body, or "-1" when an exception is caught.
 */
using Newtonsoft.Json;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.PELVODEX;
using tordenia.os.Custom.PELVODEX.Upload;
using tordenia.os.Park.Car;
using tordenia.os.Park.Controller;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using tordenia.os.Pub.User;
using tordenia.os.Park.Area;
using tordenia.os.Park.Card;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Adds the PELVODEX upload threads to the lifecycle of ClientCommunicatorDefault; Status,
    /// RunningProcesses, Config and the base StartProcess and Close are inherited from it.
    /// </summary>
    public class ClientCommunicatorPELVODEX : ClientCommunicatorDefault
    {
        /// <summary>
        /// Record upload thread, aborted by Close when it is still alive.
        /// </summary>
        private Thread _uploadCarThroughRecords = null;
        /// <summary>
        /// Heartbeat thread, started first in StartProcess and aborted by Close when it is still
        /// alive.
        /// </summary>
        private Thread _uploadHeathInfo = null;
        /// <summary>
        /// The address and port are only passed on to the base communicator.
        /// </summary>
        public ClientCommunicatorPELVODEX(string ip, int port) : base(ip, port) { }

        /// <summary>
        /// The base is closed first, then each upload thread is checked separately, so one missing
        /// or finished thread does not stop the other from being aborted.
        /// </summary>
        public override void Close()
        {
            base.Close();
            if (_uploadHeathInfo != null && _uploadHeathInfo.IsAlive)
            {
                try
                {
                    // Abort can throw, for example where the runtime does not support it; the
                    // empty catch keeps Close from failing on that.
                    _uploadHeathInfo.Abort();
                }
                catch { }
            }
            if (_uploadCarThroughRecords != null && _uploadCarThroughRecords.IsAlive)
            {
                try
                {
                    _uploadCarThroughRecords.Abort();
                }
                catch { }
            }
        }

        /// <summary>
        /// The threads are marked as background threads so they do not keep the process alive on
        /// exit; the base StartProcess runs only after all three have started.
        /// </summary>
        protected override void StartProcess()
        {
            _uploadHeathInfo = new Thread(UploadHeathInfo);
            _uploadHeathInfo.IsBackground = true;
            _uploadHeathInfo.Start();

            _uploadCarThroughRecords = new Thread(UploadInCarThroughRecords);
            _uploadCarThroughRecords.IsBackground = true;
            _uploadCarThroughRecords.Start();

            _uploadCarThroughRecords = new Thread(UploadOutCarThroughRecords);
            _uploadCarThroughRecords.IsBackground = true;
            _uploadCarThroughRecords.Start();

            base.StartProcess();
        }
        /// <summary>
        /// 上传心跳
        /// </summary>
        private void UploadHeathInfo()
        {
            // The name stays in RunningProcesses for the life of the loop and is removed after the
            // loop exits.
            RunningProcesses.Add("UploadHeathInfo");
            // isHeath starts true, so the first pass skips the wait and sends a heartbeat at once;
            // every later pass sets it false before sending, so the next pass waits a full
            // interval.
            bool isHeath = true;
            // The interval is read in seconds and converted to milliseconds, e.g. 30 becomes
            // 30000. A value that converts to 0 makes the wait loop below skip entirely. A
            // non-numeric value throws here, outside the try, and ends the thread.
            int heathTime = Convert.ToInt32(Config.Get("config.healthCheck.interval")) * 1000;
            int i = 0;
            while (!(Status == CommunicatorStatus.Disconnected))
            {
                // Waiting in 200 ms steps instead of one long sleep lets a disconnect end the wait
                // within about 200 ms; a 30000 ms interval is 150 steps.
                while (!isHeath && Status != CommunicatorStatus.Disconnected
                    && i < heathTime)
                {
                    Thread.Sleep(200);
                    i += 200;
                }

                // The wait can end because of a disconnect as well as a timeout, so the status is
                // checked again before anything is sent.
                if (Status == CommunicatorStatus.Disconnected) break;
                // Resetting the counter here starts the next wait from zero, after this send and
                // any retries have finished.
                i = 0;
                isHeath = false;
                try
                {
                    PELVODEXHealthInfo pelvodexHealthInfo = new PELVODEXHealthInfo();
                    pelvodexHealthInfo.ID = Config.Get("config.server.id");
                    // Local time as 14 digits, year first down to seconds, with no separators.
                    pelvodexHealthInfo.Time = DateTime.Now.ToString("yyyyMMddHHmmss");

                    // The body is built by hand as form fields; the values are not URL-encoded.
                    string pelvodexResult = string.Format("ID={0}&Time={1}", pelvodexHealthInfo.ID, pelvodexHealthInfo.Time);
                    // The heartbeat uses the timeout configured under the JsonData key, passed as
                    // a string and parsed inside HttpPostData.
                    string result = HttpPostData(Config.Get("PELVODEX.upload.HeathInfo.address"), pelvodexResult, Config.Get("PELVODEX.upload.JsonData.timeout"), "上传心跳信息报文");

                    // Only an exact reply of "0" counts as success; blank replies reach none of
                    // the branches below and are only dropped.
                    if (!string.IsNullOrWhiteSpace(result) && result.Equals("0"))
                    {
                        Logger.GetRoot().Info(string.Format("上传心跳信息成功..."));
                        LogListView.Info(tordenia.os.Util.LogType.LOG_SYSTEM_PROPERTY, string.Format("上传心跳信息成功..."));
                    }
                    else if (!string.IsNullOrWhiteSpace(result) && !result.Equals("0"))
                    {
                        // Any other non-blank reply, including the "-1" that HttpPostData returns
                        // on an exception, leads to up to three more posts. The loop stops on the
                        // first "0". Each failed attempt is followed by a 3 s sleep, so three
                        // failures add about 9 s before the normal interval wait begins.
                        for (int count = 0; count < 3; count++)
                        {
                            string reResult = HttpPostData(Config.Get("PELVODEX.upload.HeathInfo.address"), pelvodexResult, Config.Get("PELVODEX.upload.JsonData.timeout"), "上传心跳信息报文");
                            // Each retry that returns text is logged at Error level, even when it
                            // succeeded; the outcome text in the message tells the two apart.
                            if (reResult != null)
                            {
                                Logger.GetRoot().Error(string.Format("上传心跳信息失败，重试中...第{0}次,执行结果:{1}......", count + 1, reResult.Equals("0") ? "成功" : "失败"));
                                LogListView.Error(tordenia.os.Util.LogType.LOG_SYSTEM_PROPERTY, string.Format("上传心跳信息失败，重试中...第{0}次,执行结果:{1}......", count + 1, reResult.Equals("0") ? "成功" : "失败"));
                            }
                            if (!string.IsNullOrWhiteSpace(reResult) && reResult.Equals("0"))
                            {
                                Logger.GetRoot().Info(string.Format("重试上传心跳信息成功..."));
                                break;
                            }
                            Thread.Sleep(3000);
                        }
                    }
                    else if (result == null)
                    {
                        LogListView.Error(tordenia.os.Util.LogType.LOG_SYSTEM_PROPERTY, string.Format("上传心跳信息失败,服务器无应答..."));
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are only logged; the outer loop continues and waits one interval
                    // before the next heartbeat.
                    LogListView.Error(tordenia.os.Util.LogType.LOG_SYSTEM_PROPERTY, string.Format("上传心跳信息时出错....错误信息:{0}", ex.Message));
                    Logger.GetRoot().Error("上传心跳信息时出错....错误信息:", ex);
                }
            }

            Logger.GetRoot().Debug("退出线程UploadHeathInfo");
            RunningProcesses.Remove("UploadHeathInfo");
        }

        /// <summary>
        /// 上传过车信息
        /// </summary>
        private void UploadInCarThroughRecords()
        {
            // This loop and the exit loop add the same name to RunningProcesses.
            RunningProcesses.Add("UploadCarThroughRecords");

            bool isHeath = true;
            // Same wait scheme as the heartbeat, but the interval comes from the ThroughData key.
            // Both record loops read this key.
            int heathTime = Convert.ToInt32(Config.Get("PELVODEX.upload.ThroughData.interval")) * 1000;
            int i = 0;
            while (!(Status == CommunicatorStatus.Disconnected))
            {
                while (!isHeath && Status != CommunicatorStatus.Disconnected
                    && i < heathTime)
                {
                    Thread.Sleep(200);
                    i += 200;
                }

                if (Status == CommunicatorStatus.Disconnected) break;
                i = 0;
                isHeath = false;
                try
                {
                    // Each pass works through one list returned for the argument 10; a null or
                    // empty list just leads to the next wait.
                    List<CarInModel> list = ObjectFactory.GetService<CarService>().GetPrevCarBeforDayIn(10);
                    if (list != null && list.Count > 0)
                    {
                        foreach (var item in list)
                        {
                            // This break only leaves the foreach; the outer while condition then
                            // sees Disconnected and ends the thread.
                            if (Status == CommunicatorStatus.Disconnected) break;
                            CarThroughRecordsList carRecordsInfo = new CarThroughRecordsList();
                            //上传参数
                            carRecordsInfo.LSH = item.SeqNo.ToString();
                            // The same millisecond-precision text is passed with the plate to
                            // UpdateUploadPrevCarInData, so the format here and in the update
                            // calls must stay the same.
                            carRecordsInfo.GateTime = item.InDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                            carRecordsInfo.HPHM = item.LicensePlate;
                            // Entry records send FX 0; the exit loop sends 1.
                            carRecordsInfo.FX = 0;
                            // Fixed default colour, replaced only when a car record exists with a
                            // non-blank ColorName.
                            carRecordsInfo.CSYS = "蓝色";
                            CarModel carModel = ObjectFactory.GetService<CarService>().GetCarByLicensePlate(item.LicensePlate);
                            if (carModel != null)
                            {
                                if (!string.IsNullOrWhiteSpace(carModel.ColorName))
                                    carRecordsInfo.CSYS = carModel.ColorName;
                                else
                                    carRecordsInfo.CSYS = "蓝色";
                            }

                            // Photo path and gate come from the plate's current entry detail. When
                            // that detail or its controller is missing, ImageUrl or GateId stays
                            // null.
                            CarInDetailModel carInDetailModel = ObjectFactory.GetService<CarService>().GetCurrCarInDetailByLicensePlate(item.LicensePlate);
                            if (carInDetailModel != null)
                            {
                                carRecordsInfo.ImageUrl = carInDetailModel.InPhoto;
                                //GateId
                                ControllerModel controllerModel = ObjectFactory.GetService<ControllerService>().GetControllerByNo(carInDetailModel.InControllerNo);
                                // GateId is the controller's CtrlRemark; a blank value later means
                                // the record is marked uploaded without being sent.
                                if (controllerModel != null)
                                    carRecordsInfo.GateId = controllerModel.CtrlRemark;
                            }
                            //ZCWS,SYCWS
                            AreaRealtimeStallInfo areaRealtimeStallInfo = ObjectFactory.GetService<AreaService>().GetSpecificTimeSpaces(item.InDate);

                            if (areaRealtimeStallInfo != null)
                            {
                                carRecordsInfo.ZCWS = areaRealtimeStallInfo.Total;
                                carRecordsInfo.SYCWS = areaRealtimeStallInfo.Available;
                            }

                            // PerInfo
                            CardModel cardModel = ObjectFactory.GetService<CardService>().GetCard(item.CardNo);
                            // LXR and SJHM stay null when the card or its user is missing;
                            // string.Format renders them as empty values.
                            if (cardModel != null)
                            {
                                if (cardModel.UserInfo != null)
                                {
                                    carRecordsInfo.LXR = cardModel.UserInfo.FstName;
                                    carRecordsInfo.SJHM = cardModel.UserInfo.Mobile;
                                }
                            }

                            carRecordsInfo.HPYS = "2";

                            // Only records with a gate remark are sent; the others are logged and
                            // marked uploaded in the else branch.
                            if (!string.IsNullOrWhiteSpace(carRecordsInfo.GateId))
                            {
                                // Eleven fields in a fixed order. HttpUploadFile splits this
                                // string on '&' and '=' again to build its multipart fields.
                                string pelvodexResult = string.Format("LSH={0}&GateId={1}&GateTime={2}&HPHM={3}&HPYS={4}&FX={5}&SJHM={6}&LXR={7}&ZCWS={8}&SYCWS={9}&CSYS={10}",
                                     carRecordsInfo.LSH, carRecordsInfo.GateId, carRecordsInfo.GateTime, carRecordsInfo.HPHM, carRecordsInfo.HPYS, carRecordsInfo.FX,
                                     carRecordsInfo.SJHM, carRecordsInfo.LXR, carRecordsInfo.ZCWS, carRecordsInfo.SYCWS, carRecordsInfo.CSYS);

                                string result = string.Empty;
                                // File.Exists is false for a null or missing path, so a record
                                // with no photo goes out as a plain form post with a fixed 3000 ms
                                // timeout.
                                if (File.Exists(carRecordsInfo.ImageUrl))
                                {
                                    result = HttpUploadFile(Config.Get("PELVODEX.upload.ThroughData.address"), pelvodexResult, carRecordsInfo.ImageUrl, string.Empty, string.Empty, "上传过车数据报文-进场");
                                }
                                else
                                {
                                    result = HttpPostData(Config.Get("PELVODEX.upload.ThroughData.address"), pelvodexResult, "3000", "上传过车数据报文-进场");
                                }
                                // A reply of "0" marks the record uploaded and logs it. A reply
                                // that contains "-4" anywhere also marks it, silently. Every other
                                // reply, including "-1" from the helpers, goes to the retry loop.
                                if (!string.IsNullOrWhiteSpace(result) && result.Equals("0"))
                                {
                                    ObjectFactory.GetService<CarService>().UpdateUploadPrevCarInData(item.LicensePlate, item.InDate.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    Logger.GetRoot().Info(string.Format("上传过车数据报文-进场成功..总计{0}条数据.", 1));
                                    LogListView.Info(tordenia.os.Util.LogType.LOG_SYSTEM_PROPERTY, string.Format("上传过车数据报文-进场成功..总计{0}条数据.", 1));
                                }
                                else if (!string.IsNullOrWhiteSpace(result) && result.Contains("-4"))
                                    ObjectFactory.GetService<CarService>().UpdateUploadPrevCarInData(item.LicensePlate, item.InDate.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                else
                                {
                                    // Up to three more multipart attempts 3 s apart; the record is
                                    // marked only when an attempt returns "0", otherwise it is
                                    // left unmarked.
                                    for (int count = 0; count < 3; count++)
                                    {
                                        string reResult = HttpUploadFile(Config.Get("PELVODEX.upload.ThroughData.address"), pelvodexResult, carRecordsInfo.ImageUrl, string.Empty, string.Empty, "上传过车数据报文-进场");
                                        if (!string.IsNullOrWhiteSpace(reResult) && !reResult.Equals("0"))
                                        {
                                            Logger.GetRoot().Error(string.Format("上传过车数据报文-进场失败，重试中...第{0}次,执行结果:{1}......", count + 1, reResult.Equals("0") ? "成功" : "失败"));
                                            LogListView.Error(tordenia.os.Util.LogType.LOG_SYSTEM_PROPERTY, string.Format("上传过车数据报文-进场失败，重试中...第{0}次,执行结果:{1}......", count + 1, reResult.Equals("0") ? "成功" : "失败"));
                                        }
                                        if (!string.IsNullOrWhiteSpace(reResult) && reResult.Equals("0"))
                                        {
                                            ObjectFactory.GetService<CarService>().UpdateUploadPrevCarInData(item.LicensePlate, item.InDate.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                            Logger.GetRoot().Info(string.Format("重试上传过车数据报文-进场成功[1]条...执行结果:{0}......", "成功"));
                                            break;
                                        }
                                        Thread.Sleep(3000);
                                    }
                                }
                                if (result == null)
                                {
                                    LogListView.Error(tordenia.os.Util.LogType.LOG_SYSTEM_PROPERTY, string.Format("上传过车数据报文-进场失败,服务器无应答..总计{0}条数据.", 1));
                                }
                            }
                            else
                            {
                                LogListView.Warn(tordenia.os.Util.LogType.LOG_SYSTEM_PROPERTY, string.Format("进场记录[{0},{1}]的卡口未登记，不需要上传.", carRecordsInfo.LSH, carRecordsInfo.HPHM));
                                Logger.GetRoot().Warn(string.Format("进场记录[{0},{1}]的卡口未登记，不需要上传.", carRecordsInfo.LSH, carRecordsInfo.HPHM));
                                // Marking a skipped record with the same call used for successes
                                // keeps its state the same as a sent one.
                                ObjectFactory.GetService<CarService>().UpdateUploadPrevCarInData(item.LicensePlate, item.InDate.ToString("yyyy-MM-dd HH:mm:ss.fff"));

                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // The try wraps the whole batch, so an exception on one record also skips the
                    // records after it in this pass.
                    LogListView.Error(tordenia.os.Util.LogType.LOG_SYSTEM_PROPERTY, string.Format("上传进场数据时出错....错误信息:{0}", ex.Message));
                    Logger.GetRoot().Error("上传进场数据时出错....错误信息:", ex);
                }
            }

            Logger.GetRoot().Debug("退出线程UploadCarThroughRecords");
            RunningProcesses.Remove("UploadCarThroughRecords");
        }
        /// <summary>
        /// 上传过车信息
        /// </summary>
        private void UploadOutCarThroughRecords()
        {
            // Mirrors the entry loop: same interval key and RunningProcesses name, but it works on
            // exit records and their exit-side lookups.
            RunningProcesses.Add("UploadCarThroughRecords");

            bool isHeath = true;
            int heathTime = Convert.ToInt32(Config.Get("PELVODEX.upload.ThroughData.interval")) * 1000;
            int i = 0;
            while (!(Status == CommunicatorStatus.Disconnected))
            {
                while (!isHeath && Status != CommunicatorStatus.Disconnected
                    && i < heathTime)
                {
                    Thread.Sleep(200);
                    i += 200;
                }

                if (Status == CommunicatorStatus.Disconnected) break;
                i = 0;
                isHeath = false;
                try
                {
                    // Exit records are fetched with GetPrevCarOutByDataCount(10); processing per
                    // item follows the entry loop.
                    List<CarOutModel> list = ObjectFactory.GetService<CarService>().GetPrevCarOutByDataCount(10);
                    if (list != null && list.Count > 0)
                    {
                        foreach (var item in list)
                        {
                            if (Status == CommunicatorStatus.Disconnected) break;
                            CarThroughRecordsList carRecordsInfo = new CarThroughRecordsList();
                            //上传参数
                            carRecordsInfo.LSH = item.OutSeqNo.ToString();
                            carRecordsInfo.GateTime = item.OutDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                            carRecordsInfo.HPHM = item.LicensePlate;
                            // FX 1 marks the direction as exit in the sent fields.
                            carRecordsInfo.FX = 1;
                            carRecordsInfo.CSYS = "蓝色";
                            CarModel carModel = ObjectFactory.GetService<CarService>().GetCarByLicensePlate(item.LicensePlate);
                            if (carModel != null)
                            {
                                if (!string.IsNullOrWhiteSpace(carModel.ColorName))
                                    carRecordsInfo.CSYS = carModel.ColorName;
                                else
                                    carRecordsInfo.CSYS = "蓝色";
                            }

                            // Photo and gate come from the plate's exit detail and its
                            // OutControllerNo, not from the entry side.
                            CarOutDetailModel carOutDetailModel = ObjectFactory.GetService<CarService>().GetCarOutDetailByLicensePlate(item.LicensePlate);
                            if (carOutDetailModel != null)
                            {
                                carRecordsInfo.ImageUrl = carOutDetailModel.OutPhoto;
                                //GateId
                                ControllerModel controllerModel = ObjectFactory.GetService<ControllerService>().GetControllerByNo(carOutDetailModel.OutControllerNo);
                                if (controllerModel != null)
                                    carRecordsInfo.GateId = controllerModel.CtrlRemark;
                            }

                            // PerInfo
                            CardModel cardModel = ObjectFactory.GetService<CardService>().GetCard(item.CardNo);
                            if (cardModel != null)
                            {
                                if (cardModel.UserInfo != null)
                                {
                                    carRecordsInfo.LXR = cardModel.UserInfo.FstName;
                                    carRecordsInfo.SJHM = cardModel.UserInfo.Mobile;
                                }
                            }

                            //ZCWS,SYCWS
                            AreaRealtimeStallInfo areaRealtimeStallInfo = ObjectFactory.GetService<AreaService>().GetSpecificTimeSpaces(item.OutDate);

                            if (areaRealtimeStallInfo != null)
                            {
                                carRecordsInfo.ZCWS = areaRealtimeStallInfo.Total;
                                carRecordsInfo.SYCWS = areaRealtimeStallInfo.Available;
                            }
                            // PerInfo
                            CardModel cardmodel = ObjectFactory.GetService<CardService>().GetCard(item.CardNo);
                            if (cardmodel != null)
                            {

                                if (cardmodel.UserInfo != null)
                                {
                                    carRecordsInfo.LXR = cardmodel.UserInfo.FstName;
                                    carRecordsInfo.SJHM = cardmodel.UserInfo.Mobile;
                                }
                            }
                            carRecordsInfo.HPYS = "2";

                            // As in the entry loop, a blank GateId means the record is only marked
                            // uploaded, using UpdateUploadPrevCarOutData.
                            if (!string.IsNullOrWhiteSpace(carRecordsInfo.GateId))
                            {
                                string pelvodexResult = string.Format("LSH={0}&GateId={1}&GateTime={2}&HPHM={3}&HPYS={4}&FX={5}&SJHM={6}&LXR={7}&ZCWS={8}&SYCWS={9}&CSYS={10}",
                                     carRecordsInfo.LSH, carRecordsInfo.GateId, carRecordsInfo.GateTime, carRecordsInfo.HPHM, carRecordsInfo.HPYS, carRecordsInfo.FX,
                                     carRecordsInfo.SJHM, carRecordsInfo.LXR, carRecordsInfo.ZCWS, carRecordsInfo.SYCWS, carRecordsInfo.CSYS);

                                string result = string.Empty;
                                if (File.Exists(carRecordsInfo.ImageUrl))
                                {
                                    result = HttpUploadFile(Config.Get("PELVODEX.upload.ThroughData.address"), pelvodexResult, carRecordsInfo.ImageUrl, string.Empty, string.Empty, "上传过车数据报文-出场");
                                }
                                else
                                {
                                    result = HttpPostData(Config.Get("PELVODEX.upload.ThroughData.address"), pelvodexResult, "3000", "上传过车数据报文-出场");
                                }
                                // Same reply rules as the entry loop: "0" or any reply that
                                // contains "-4" marks the record; anything else is retried.
                                if (!string.IsNullOrWhiteSpace(result) && result.Equals("0"))
                                {
                                    ObjectFactory.GetService<CarService>().UpdateUploadPrevCarOutData(item.LicensePlate, item.OutDate.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    Logger.GetRoot().Info(string.Format("上传过车数据报文-出场成功..总计{0}条数据.", 1));
                                    LogListView.Info(tordenia.os.Util.LogType.LOG_SYSTEM_PROPERTY, string.Format("上传过车数据报文-出场成功..总计{0}条数据.", 1));
                                }
                                else if (!string.IsNullOrWhiteSpace(result) && result.Contains("-4"))
                                    ObjectFactory.GetService<CarService>().UpdateUploadPrevCarOutData(item.LicensePlate, item.OutDate.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                else
                                {
                                    // Three retries at most, each followed by a 3 s sleep unless
                                    // it returned "0".
                                    for (int count = 0; count < 3; count++)
                                    {
                                        string reResult = HttpUploadFile(Config.Get("PELVODEX.upload.ThroughData.address"), pelvodexResult, carRecordsInfo.ImageUrl, string.Empty, string.Empty, "上传过车数据报文-出场");
                                        if (!string.IsNullOrWhiteSpace(reResult) && !reResult.Equals("0"))
                                        {
                                            Logger.GetRoot().Error(string.Format("上传过车数据报文-出场失败，重试中...第{0}次,执行结果:{1}......", count + 1, reResult.Equals("0") ? "成功" : "失败"));
                                            LogListView.Error(tordenia.os.Util.LogType.LOG_SYSTEM_PROPERTY, string.Format("上传过车数据报文-出场失败，重试中...第{0}次,执行结果:{1}......", count + 1, reResult.Equals("0") ? "成功" : "失败"));
                                        }
                                        if (!string.IsNullOrWhiteSpace(reResult) && reResult.Equals("0"))
                                        {
                                            ObjectFactory.GetService<CarService>().UpdateUploadPrevCarOutData(item.LicensePlate, item.OutDate.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                            Logger.GetRoot().Info(string.Format("重试上传过车数据报文-出场成功[1]条...执行结果:{0}......", "成功"));
                                            break;
                                        }
                                        Thread.Sleep(3000);
                                    }
                                }
                                if (result == null)
                                {
                                    LogListView.Error(tordenia.os.Util.LogType.LOG_SYSTEM_PROPERTY, string.Format("上传过车数据报文-出场失败,服务器无应答..总计{0}条数据.", 1));
                                }
                            }
                            else
                            {
                                LogListView.Warn(tordenia.os.Util.LogType.LOG_SYSTEM_PROPERTY, string.Format("出场记录[{0},{1}]的卡口未登记，不需要上传.", carRecordsInfo.LSH, carRecordsInfo.HPHM));
                                Logger.GetRoot().Warn(string.Format("出场记录[{0},{1}]的卡口未登记，不需要上传.", carRecordsInfo.LSH, carRecordsInfo.HPHM));
                                // The skipped exit record is marked like a successful one, keyed
                                // by plate and formatted OutDate.
                                ObjectFactory.GetService<CarService>().UpdateUploadPrevCarOutData(item.LicensePlate, item.OutDate.ToString("yyyy-MM-dd HH:mm:ss.fff"));

                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // The catch covers the whole batch, so the remaining exit records wait for the
                    // next pass.
                    LogListView.Error(tordenia.os.Util.LogType.LOG_SYSTEM_PROPERTY, string.Format("上传出场数据时出错....错误信息:{0}", ex.Message));
                    Logger.GetRoot().Error("上传出场数据时出错....错误信息:", ex);
                }
            }

            Logger.GetRoot().Debug("退出线程UploadCarThroughRecords");
            RunningProcesses.Remove("UploadCarThroughRecords");
        }
        #region MyRegion 公共方法

        private string ByteToStringConvert(byte[] imageByte)
        {
            //字符串用来接收1，0位数据
            string myBin = string.Empty;
            string new_string = string.Empty;
            for (int i = 0; i < imageByte.Length; i++)
            {
                //先转化为二进制数按位补齐
                myBin = Convert.ToString(imageByte[i], 2);
                myBin = myBin.Insert(0, new string('0', 8 - myBin.Length));
                new_string += myBin;

            }
            return new_string;
        }
        /// <summary>
        /// Sends postdata as an application/x-www-form-urlencoded POST through HttpHelper and
        /// returns the reply body as text. strTimeout is parsed with Convert.ToInt32; a non-numeric
        /// value throws inside the try and yields "-1". Both catches also return "-1", so callers
        /// cannot tell a failed request from a server reply of "-1".
        /// </summary>
        private string HttpPostData(string url, string postdata, string strTimeout, string packName)
        {

            HttpWebResponse resp = null;
            string result = string.Empty;
            try
            {
                // The full body is logged before sending, and the reply is logged after, both
                // under packName.
                Logger.GetRoot().Info(string.Format("正在上传{0}内容:.....\r\n{1}", packName, postdata));


                resp = HttpHelper.CreatePostHttpResponse(url, postdata, Convert.ToInt32(strTimeout), "application/x-www-form-urlencoded", null, null, null, null);

                string responseContent = HttpHelper.GetResponseString(resp);

                Logger.GetRoot().Info("[" + packName + "]返回数据：\r\n" + responseContent);
                result = responseContent;
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法上报[" + packName + "]", ex);
                result = "-1";
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报[" + packName + "]", ex);
                result = "-1";
            }
            return result;
        }
        /// <summary>
        /// Builds a multipart/form-data body by hand: one text part per name=value pair in poststr,
        /// then one file part for the photo, then the closing delimiter. The file is streamed in
        /// chunks after the header bytes. Content-Length is computed in advance, so the bytes
        /// written must add up to exactly that sum. Any exception, including a missing file,
        /// returns "-1".
        /// </summary>
        public string HttpUploadFile(string url, string poststr, string filepath, string cookie, string refre, string packName)
        {
            //Url是接收文件的服务器地址

            string result = string.Empty;
            FileStream fileStream = null;
            Stream Tempreqstream = null;
            System.Net.WebResponse resp = null;
            try
            {
                Logger.GetRoot().Info(string.Format("正在上传{0}内容:{1}.....\r\n", packName, poststr));

                // Boundary is the current tick count in hex, e.g. a 15-digit value, different on
                // each call.
                String strBoundary = DateTime.Now.Ticks.ToString("X"); // 随机分隔线 
                // Despite its name this is the CRLF line break that separates the multipart header
                // lines; a blank line (two of them) ends each part's headers.
                string BOUNDARY = "\r\n";//这个参数必须老老实实的照着写。
                StringBuilder sb = new StringBuilder();


                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                //HttpWebRequest对上一步骤创建的request进行配置。
                request.ContentType = "multipart/form-data;boundary=" + strBoundary;
                request.Method = "POST";
                // Callers in this class pass string.Empty for both the cookie and the referrer.
                request.Headers.Add("Cookie: " + cookie);
                request.Referer = refre;

                #region 参数
                string[] keyValueSplit = { "&" };
                // Pairs are split on '&' and then on '='. A pair that does not split into exactly
                // two pieces ends parsing, so that field and every later one are left out. A value
                // containing '=' does that, while an empty value such as "LXR=" still gives two
                // pieces and is sent.
                string[] _poststr = poststr.Split(keyValueSplit, StringSplitOptions.None);
                int i = 0;
                for (; i < _poststr.Length; )
                {
                    string str = _poststr[i];

                    string postkeyAndValue = str;

                    string[] postkeyAndValueArray = postkeyAndValue.Split(new char[1] { '=' });


                    if (postkeyAndValueArray.Length != 2)
                    {

                        break;
                    }

                    string postkey = postkeyAndValueArray[0];
                    string postvalue = postkeyAndValueArray[1];


                    // 添加分隔线

                    sb.Append("--" + strBoundary);
                    // Each part starts with "--" plus the boundary and a line break, then its
                    // Content-Disposition line, a blank line, the value and a closing line break.
                    sb.Append(BOUNDARY);

                    // 添加字段名
                    sb.Append("Content-Disposition: form-data;name=\"" + postkey + "\"");
                    sb.Append(BOUNDARY + BOUNDARY);

                    // 添加字段名对应的值
                    sb.Append(postvalue);
                    sb.Append(BOUNDARY);
                    i++;
                }

                #endregion

                // The file part always uses the field name Image and the file name 123.jpg,
                // whatever the real path is, with the content type image/pjpeg.
                sb.Append("--" + strBoundary + BOUNDARY);
                // 添加Content-Disposition字段名，其中Image和fileName参数与客户端form表单中对应相同。
                sb.Append("Content-Disposition: form-data; name=\"Image\";filename=\"123.jpg\"");

                // 添加本身内容的Content-Type字段名,其中这里的content-type类型适合类型可以去查看HTTP协议
                sb.Append(BOUNDARY);
                sb.Append("Content-Type: ");
                sb.Append("image/pjpeg");
                sb.Append(BOUNDARY + BOUNDARY);
                //生成本地要上传文件的届数化，这样就分为文本和非文本形式的头文件，分开形成上传表单。
                string postHeaderAll = sb.ToString();
                //将http头转换为utf8的byte[]上传
                byte[] postHeader = Encoding.UTF8.GetBytes(postHeaderAll);

                // The leading CRLF ends the file data, then "--boundary--" closes the body. With a
                // 15-digit boundary that is 2+2+15+2+2 = 23 bytes.
                byte[] boundaryBytes = Encoding.ASCII.GetBytes(BOUNDARY + "--" + strBoundary + "--" + BOUNDARY);

                //这里开始读取本地文件。这从本地取文件，然后传服务器
                fileStream = new FileStream(filepath, FileMode.Open, FileAccess.Read);
                //这里Content-Length是整个post body的长度。不单单是文件长度
                long length = postHeader.Length + fileStream.Length + boundaryBytes.Length;
                request.ContentLength = length; // 设置长度

                Tempreqstream = request.GetRequestStream();


                Tempreqstream.Write(postHeader, 0, postHeader.Length);
                // The buffer is 4096 bytes, or smaller for a shorter file; for an empty file it is
                // zero-length and the read loop ends at once.
                byte[] fileBytes = new byte[Math.Min(4096, (int)fileStream.Length)];

                // 每次读入文件
                int bytesRead = 0;
                // The file is copied in chunks; only bytesRead bytes of each read are written, so
                // a short final chunk is not padded.
                while ((bytesRead = fileStream.Read(fileBytes, 0, fileBytes.Length)) != 0)
                    Tempreqstream.Write(fileBytes, 0, bytesRead);
                Tempreqstream.Write(boundaryBytes, 0, boundaryBytes.Length);

                // GetResponse throws a WebException for error status codes, which the catch below
                // turns into "-1".
                resp = request.GetResponse();
                HttpWebResponse httpResponse = (HttpWebResponse)resp;
                string responseContent = HttpHelper.GetResponseString(httpResponse);

                Logger.GetRoot().Info("[" + packName + "]返回数据：\r\n" + responseContent);
                result = responseContent;
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法上报[" + packName + "]", ex);
                result = "-1";
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报[" + packName + "]", ex);
                result = "-1";
            }
            finally
            {
                // The finally closes the response, the file and the request stream even after an
                // exception; any error while closing the request stream is ignored so it cannot
                // replace the result.
                if (resp != null) resp.Close();
                if (fileStream != null) fileStream.Close();
                if (Tempreqstream != null)
                {
                    try
                    {
                        Tempreqstream.Close();
                    }
                    catch { }
                }
            }
            return result;
        }
        #endregion
    }
}
