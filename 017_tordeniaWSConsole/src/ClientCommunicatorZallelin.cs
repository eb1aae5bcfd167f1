/*
 * Adds a background loop to the default communicator that pushes parking entry and exit records to
 * a remote parking server through ZallelinService. StartProcess starts the base processing, then
 * one thread running UploadCarIn. Each pass fetches records not yet uploaded, sends them one at a
 * time and updates their stored state from the reply code. The thread exits once Status becomes
 * Stopped. WriteError and WriteInfo send each message both to the file logger and to the on-screen
 * log list, prefixing the file entry with the calling method and line.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Zallelin;
using tordenia.os.Pub.SDK;
using tordenia.os.Pub.SDK.FaceDevice;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Pub.VideoCtrl;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;


namespace tordenia.WSConsole
{
    /// <summary>
    /// 车场服务器上传客户端
    /// </summary>
    class ClientCommunicatorZallelin : ClientCommunicatorDefault
    {
        public ClientCommunicatorZallelin(string ip, int port) : base(ip, port) { }

        /// <summary>
        /// Threads are only added to this list in the code here.
        /// </summary>
        List<Thread> threadList = new List<Thread>();

        //启动程序
        protected override void StartProcess() {
            base.StartProcess();

            //上传出入场
            Thread thread = null;
            thread = new Thread(UploadCarIn);
            thread.Start();
            // IsBackground may still be set on a running thread, so this thread does not keep the
            // process alive on exit.
            thread.IsBackground = true;
            threadList.Add(thread);

        }

        private void UploadCarIn() {

            // The interval is in milliseconds, counted in 200 ms sleeps, so waits round up to a
            // multiple of 200: an interval of 1100 sleeps six times, 1200 ms.
            int interval = ZallelinConfig.AccessPushdoInterval;
            int count = 0;
            // The first pass skips the wait so pending records go out at once.
            bool isFirst = true;

            var service = ObjectFactory.GetService<ZallelinService>();
            var hstParkEnterservice = ObjectFactory.GetService<HstParkEnterService>();
            var hstParkLeaveservice = ObjectFactory.GetService<HstParkLeaveService>();

            while (Status != CommunicatorStatus.Stopped) {
                // Checking Status every 200 ms lets a stop take effect within about 200 ms rather
                // than after the full interval.
                while (!isFirst && Status != CommunicatorStatus.Stopped && count < interval) {
                    Thread.Sleep(200);
                    count += 200;
                }
                if (Status == CommunicatorStatus.Stopped) {
                    break;
                }
                count = 0;
                isFirst = false;

                List<HstParkEnterModel> enterList = null;
                List<HstParkLeaveModel> leaveList = null;

                try {
                    // Only records from one year ago up to one day ahead are fetched; older
                    // unuploaded records are never picked up.
                    enterList = hstParkEnterservice.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 1);
                    leaveList = hstParkLeaveservice.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 1);
                    ZallelinRequest request = null;
                    ZallelinResponse reponse = null;

                    //入场
                    if (enterList != null && enterList.Count > 0) {
                        foreach (var m in enterList) {
                            try {
                            // An entry record with an empty HZuId is left untouched, so it is
                            // fetched again on every pass, unlike exit records, which are deleted.
                            if (!string.IsNullOrEmpty(m.HZuId)) {
                                // ActTime must be exactly 14 digits in yyyyMMddHHmmss form;
                                // anything else throws FormatException, which the catch below
                                // turns into status 9.
                                request = new ZallelinRequest() {
                                    BillId = m.HZuId,
                                    CarType = m.CarType,
                                    GateName = m.ControllerName,
                                    ImageUrl = m.HZfile,
                                    OperatorName = m.ControllerNo,
                                    ParkKey = m.ControllerNo,
                                    PassTime = DateUtil.GetTimestampMs(DateTime.ParseExact(m.ActTime, "yyyyMMddHHmmss", CultureInfo.CurrentCulture)),
                                    PassType = 1,
                                    PlateNo = m.CarNumber
                                };

                                reponse = service.UpLoadParkLot(request);
                                // On success the record is read again by BillId and that copy is
                                // marked, not the fetched object m.
                                if (reponse.ReturnCode == ZallelinConfig.STATUS_SUCCESS) {
                                    var model = hstParkEnterservice.GetEnterModel(request.BillId);
                                    var nRet = hstParkEnterservice.UpdateHstParkEnterSuccess(model);
                                    WriteInfo("车场服务器推送车辆入场数据成功：" + request.PlateNo);
                                }
                                else if (reponse.ReturnCode == ZallelinConfig.STATUS_TOKENEXPIRE) {
                                    // After token expiry only the cached token is cleared; the
                                    // record's status is unchanged, so it is fetched and sent
                                    // again on the next pass.
                                    ZallelinTokenManager.GetManager().CleaerToken();
                                }
                                else {
                                    // Any other reply code sets status 9, the same value used when
                                    // an exception is thrown.
                                    hstParkEnterservice.UpdateUploadStatus(m.AutoId, 9);
                                    WriteError("车场服务器推送车辆入场数据失败：code：" + reponse.ReturnCode + " Msg:" + reponse.Message);
                                }
                            }
                            }
                            catch (Exception ex) {
                                // The per-record catch lets one bad record not stop the rest; if
                                // UpdateUploadStatus itself throws, the outer catch runs and the
                                // rest of this pass, including all exit records, waits for the
                                // next pass.
                                hstParkEnterservice.UpdateUploadStatus(m.AutoId, 9);
                                WriteError("车场服务器推送车辆入场数据发生异常", ex);
                            }
                        }
                    }

                    //出场
                    if (leaveList != null && leaveList.Count > 0) {
                        foreach (var m in leaveList) {
                            try {
                            if (!string.IsNullOrEmpty(m.HZuId)) {
                                
                                request = new ZallelinRequest() {
                                    BillId = m.HZuId,
                                    CarType = m.CarType,
                                    GateName = m.ControllerName,
                                    ImageUrl = m.HZfile,
                                    OperatorName = m.ControllerNo,
                                    ParkKey = m.ControllerNo,
                                    PassTime = DateUtil.GetTimestampMs(DateTime.ParseExact(m.ActTime, "yyyyMMddHHmmss", CultureInfo.CurrentCulture)),
                                    PassType = 2,
                                    PlateNo = m.CarNumber
                                };
                               
                                reponse = service.UpLoadParkLot(request);
                                if (reponse.ReturnCode == ZallelinConfig.STATUS_SUCCESS) {
                                    var model = hstParkLeaveservice.GetParkOutModel(request.BillId);
                                    var nRet = hstParkLeaveservice.UpdateHstParkLeaveSuccess(model);
                                    WriteInfo("车场服务器推送车辆出场数据成功：" + request.PlateNo);
                                }
                                else if (reponse.ReturnCode == ZallelinConfig.STATUS_TOKENEXPIRE) {
                                    ZallelinTokenManager.GetManager().CleaerToken();
                                }
                                else {
                                    hstParkLeaveservice.UpdateUploadStatus(m.AutoId, 9);
                                    WriteError("车场服务器推送车辆出场数据失败：code：" + reponse.ReturnCode + "Msg:" + reponse.Message);                                    
                                }
                            }
                            else {
                                // Exit records without HZuId are removed instead of sent.
                                hstParkLeaveservice.Delete(m.AutoId);
                            }
                            }
                            catch (Exception ex) {
                                hstParkLeaveservice.UpdateUploadStatus(m.AutoId, 9);
                                WriteError("车场服务器推送车辆出场数据发生异常", ex);
                            }

                        }

                    }

                }
                catch (Exception ex) {
                    // This catch keeps the thread alive; the loop goes on to its next wait.
                    WriteError("车场服务器推送车辆出入场数据发生异常", ex);
                }
            }
        }

        private void WriteError(string str, Exception ex = null) {
            // A null message becomes empty; nothing is logged when the message is blank and no
            // exception is given.
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null) { return; }
            if (ex == null) {
                // Frame 1 is the caller of WriteError; the line number is 0 when no debug symbols
                // are available.
                var frame = new StackTrace(true).GetFrame(1);
                string pre = string.Format("({0}:{1})", frame.GetMethod().Name, frame.GetFileLineNumber());
                Logger.Log.Error(pre + str);
                LogListView.Error(LogType.SYNCHRONIZERECORD, str);
            }
            else {
                // The inner exception replaces the outer one when present, so the outer
                // exception's own message and stack are not logged.
                Logger.Log.Error(str + " : ", ex.InnerException ?? ex);
                LogListView.Error(LogType.SYNCHRONIZERECORD, str + " : ", ex.InnerException ?? ex);
            }
        }

        private void WriteInfo(string str) {
            // A blank message logs nothing.
            if (string.IsNullOrWhiteSpace(str)) { return; }

            var frame = new StackTrace(true).GetFrame(1);
            string pre = string.Format("({0}:{1})", frame.GetMethod().Name, frame.GetFileLineNumber());

            Logger.Log.Info(pre + str);
            // Success messages go to the HANDLESUCCESS list, while errors go to SYNCHRONIZERECORD.
            LogListView.Info(LogType.HANDLESUCCESS, str);
        }
       
    }
}
