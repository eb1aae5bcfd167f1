/*
 * Runs a communicator that, besides the base processing, starts a background thread that uploads
 * face pass records. Every ten seconds the thread pulls pending rows from the video service,
 * converts them to record models and sends them one at a time through the community service,
 * logging each result. The shared Status field drives every loop: Close sets it to Stop and then
 * ends the threads kept in threadList. The private logging helpers write both to the root logger
 * and to the log list view.
 */
using tordenia.os.Acss.Video;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Prilafen;
using tordenia.os.Custom.Landedor;
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 社区监听事件
    /// </summary>
    class ClientCommunicatorPrilafen : ClientCommunicatorDefault
    {
        /// <summary>
        /// 线程列表
        /// </summary>
        private List<Thread> threadList = new List<Thread>();
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public ClientCommunicatorPrilafen(string ip, int port) : base(ip, port) {

        }
        /// <summary>
        /// 开启任其它务
        /// </summary>
        protected override void StartProcess()
        {
            // The base processing is started before the upload thread is created.
            base.StartProcess();
            Thread thread = null;
            //开启人脸通行记录上传
            thread = new Thread(VInOutRecords);
            // The thread is kept in the list so that Close can find it and stop it later.
            threadList.Add(thread);
            thread.Start();
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public override void Close()
        {
            // Status is set to Stop first, so the upload loops can see it and leave on their own
            // before any thread is aborted.
            Status = CommunicatorStatus.Stop;
            if (threadList == null) return;
            foreach (Thread thread in threadList)
            {
                if (thread != null && thread.IsAlive)
                {
                    thread.Abort();
                    // Join blocks until the aborted thread has ended, so Close returns only once
                    // every live thread has stopped.
                    thread.Join();
                }
            }
        }
        /// <summary>
        /// 人脸通行记录
        /// </summary>
        private void VInOutRecords()
        {
            //一次性扫描的挂机时间，超过这个时间挂机状态
            const int onceHookTime = 10000;
            // hookTime counts the milliseconds waited in the current idle cycle and is reset
            // before each wait.
            int hookTime = 0;
            VideoService service = ObjectFactory.GetService<VideoService>();
            PrilafenService prilafenService = ObjectFactory.GetService<PrilafenService>();
            while (this.Status != CommunicatorStatus.Stop)
            {
                //挂机
                hookTime = 0;
                // The wait is split into 200 ms slices, which is 50 slices for 10000 ms, so a Stop
                // is noticed within about 200 ms instead of after the full wait.
                while (this.Status != CommunicatorStatus.Stop && hookTime < onceHookTime)
                {
                    Thread.Sleep(200);
                    hookTime += 200;
                }
                // This skips the upload pass when Stop arrived during the wait.
                if (this.Status == CommunicatorStatus.Stop) break;
                try
                {
                    // Batches are fetched again and again until the query returns null or no rows,
                    // and then the thread goes back to waiting.
                    while (true)
                    {
                        //从DB取得需要往WebService上传的数据
                        var dtAll = service.GetPrilafenVIORecord();
                        if (dtAll != null && dtAll.Rows.Count > 0)
                        {
                            //人脸通行记录
                            var vInOutRecords = ModelConvertHelper<VInOutRecord>.ConvertToModel(dtAll).ToList();
                            foreach (var vInOutRecord in vInOutRecords)
                            {
                                VInOutRecord vInOutRecordTemp = new VInOutRecord();
                                vInOutRecordTemp = vInOutRecord;
                                // OpenPicData holds the Base64 result only when OpenPicture is
                                // shorter than 200 characters. For example, a 150-character value
                                // is converted, while a 250-character value sends an empty string.
                                vInOutRecordTemp.OpenPicData = vInOutRecordTemp.OpenPicture.Length < 200 ? ImageConvertUtil.ImageToBase64String(vInOutRecordTemp.OpenPicture) : "";
                                //调用webservice上传到社区
                                VRecordResponse vRecordResponse = prilafenService.UploadVRecord(vInOutRecordTemp);
                                if (vRecordResponse.IsSuccess)
                                {
                                    WriteInfo("上传人脸通行记录成功：" + vInOutRecord.StaffName + "   " +vInOutRecord.OpenDate);
                                }
                                else
                                {
                                    WriteError("上传人脸通行记录失败：" + vInOutRecord.StaffName + "   " + vInOutRecord.OpenDate);
                                }
                                // There is a 10 ms pause between single uploads.
                                Thread.Sleep(10);
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the current pass, but the outer loop goes on after the
                    // next wait, so the thread keeps running.
                    WriteError("上传人脸通行发生异常", ex);
                }
            }
        }
        /// <summary>
        /// 人脸回调
        /// </summary>
        /// <param name="callBack"></param>
        private void ServiceCallBack(VServiceCallBack callBack)
        {
            // The callback's delivery result is sent to the community service, and the outcome is
            // logged with its MsgId and receive flag.
            PrilafenService prilafenService = ObjectFactory.GetService<PrilafenService>();
            VRecordResponse vRecordResponse = prilafenService.ServiceCallBack(callBack);
            if (vRecordResponse.IsSuccess)
            {
                WriteInfo("人脸下发结果回调成功：" + callBack.MsgId + "   " + callBack.IsReceiveSuccess);
            }
            else
            {
                WriteError("人脸下发结果回调失败：" + callBack.MsgId + "   " + callBack.IsReceiveSuccess);
            }
        }
        /// <summary>
        /// 写入错误
        /// </summary>
        /// <param name="str"></param>
        /// <param name="ex"></param>
        private void WriteError(string str, Exception ex = null)
        {
            // A null message is treated as empty, and nothing is logged when the message is blank
            // and there is no exception.
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null)
            {
                return;
            }
            if (ex == null)
            {
                // Frame 1 is the caller of WriteError, so the prefix looks like
                // "(VInOutRecords:103)". The line number is 0 when no debug symbols are present.
                var frame = new System.Diagnostics.StackTrace(true).GetFrame(1);
                var val = $"({frame.GetMethod().Name}:{frame.GetFileLineNumber()})";
                Logger.GetRoot().Error(val + str);
                LogListView.Error(LogType.Error, str);
            }
            else
            {
                // When there is an exception, its inner exception is logged if it has one, and
                // otherwise the exception itself; no caller prefix is added.
                Logger.GetRoot().Error(str + " : ", ex.InnerException ?? ex);
                LogListView.Error(LogType.Error, str + " : ", ex.InnerException ?? ex);
            }
        }
        /// <summary>
        /// 写入正常信息
        /// </summary>
        /// <param name="str">日志内容</param>
        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return;
            }
            // The prefix names the calling method and line, as in WriteError. Only the root logger
            // gets the prefix, while the list view shows the bare message.
            var frame = new System.Diagnostics.StackTrace(true).GetFrame(1);
            var val = $"({frame.GetMethod().Name}:{frame.GetFileLineNumber()})";
            Logger.GetRoot().Info(val + str);
            LogListView.Info(LogType.Info, str);
        }
    }
}
