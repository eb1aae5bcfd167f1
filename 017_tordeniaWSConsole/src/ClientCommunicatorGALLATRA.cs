/*
 * Runs a background worker next to the base communicator. The worker reads a batch of in/out
 * records that are not yet uploaded from CardService, turns each one into a GALLATRARecord and
 * posts the batch through GALLATRAService. StartProcess starts the worker after the base start,
 * and Close aborts it. The worker loops until Status becomes DUTY. It marks records as uploaded
 * only after the service reports success. Between batches it waits Interval milliseconds in 500 ms
 * steps, but it skips the wait after a full batch of Num records so that a backlog drains without
 * pausing.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization.Json;


using tordenia.os.Communicator.Communicate;
using tordenia.os.Util;
using tordenia.os.Communicator.Packages;

using tordenia.os.Custom.GALLATRA;
using tordenia.os.Acss.Card;
using System.Threading;

namespace tordenia.WSConsole
{
    #region --- 继承 ClientCommunicatorDefault，处理进出记录上传业务
    /// <summary>
    /// 继承 ClientCommunicatorDefault，处理进出记录上传业务
    /// </summary>
    public class ClientCommunicatorGALLATRA : ClientCommunicatorDefault
    {
        #region --- 成员变量

        /// <summary>
        /// Worker thread running UploadRecordProc. StartProcess assigns it and Close aborts it.
        /// </summary>
        private Thread thread;

        #endregion

        #region --- 属性

        private String SessionId { get; set; }

        #endregion

        #region --- 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ip">IP</param>
        /// <param name="port">端口号</param>
        public ClientCommunicatorGALLATRA(String ip, Int32 port)
            : base(ip, port)
        {}

        #endregion

        #region Override Methods

        /// <summary>
        /// 释放资源
        /// </summary>
        public override void Close()
        {
            // Only a worker that was started and is still running gets aborted. Any exception from
            // Abort is swallowed, so Close always returns normally.
            if (thread != null && thread.IsAlive)
            {
                try
                {
                    thread.Abort();
                }
                catch { }
            }
        }

        /// <summary>
        /// 开启一个处理进出记录上传的线程
        /// </summary>
        protected override void StartProcess()
        {
            // The base start runs before the upload worker is created.
            base.StartProcess();

            // Each call creates a new worker and overwrites this reference, so Close can only
            // reach the most recent one.
            thread = new Thread(UploadRecordProc);
            thread.Start();
            
        }

        #endregion

        #region --- 方法

        /// <summary>
        /// 上传进出记录的线程的方法
        /// </summary>
        private void UploadRecordProc()
        {

            // Both services are resolved once per worker run and reused on every pass.
            GALLATRAService gallatraService= ObjectFactory.GetService<GALLATRAService>();
            CardService cardService = ObjectFactory.GetService<CardService>();

            Int32 elapsedTime = 0;


            #region ------ 读取项目配置信息

            // Num is the largest batch asked for per query, and Interval is the pause between
            // passes, compared against a counter that grows in 500 ms steps. If either value is
            // zero or negative, the worker logs an error and ends before the loop, so nothing is
            // uploaded for the rest of this run.
            Int32 interval = GALLATRAConfig.Interval;
            Int32 num = GALLATRAConfig.Num;
            if (num <=0 || interval <= 0)
            {
                this.WriteError("项目配置信息错误，请改正后重启。");                
                return;
            }

            String schoolId = GALLATRAConfig.SchoolId;
            

            #endregion



            // Each pass queries, maps, uploads and then waits. Status is re-checked here and
            // between the 500 ms sleep slices, so a stop takes effect within about half a second
            // of waiting.
            while (this.Status != CommunicatorStatus.DUTY)
            {
                try
                {
                    #region ---- 查询记录并上传

                    #region ------ 查询未上传的记录

                    // Asks for at most num records that are still unmarked.
                    ResResult result = cardService.GetUnuploadIORecordList(num);
                    if (result.ErrCode != 0)
                    {
                        Logger.GetRoot().Error("获取未上传的人员进出记录列表时出现错误：" +result.ErrMsg );
                        this.LogListView.Error(LogType.ACCESS, "获取未上传的人员进出记录列表时出现错误：" + result.ErrMsg);
                        // On a query error the same chunked wait runs and the pass starts over, so
                        // a failing query is retried once per interval.
                        elapsedTime = 0;
                        while (this.Status != CommunicatorStatus.DUTY && elapsedTime < interval)
                        {
                            elapsedTime += 500;
                            Thread.Sleep(500);
                        }
                        continue;
                    }
                    // A null list is treated as empty, which leaves parm.records empty and skips
                    // the upload.
                    if (result.List == null) result.List=new List<ResultData>();

                    #endregion

                    #region -------取值，拼接请求的 Json
                    GALLATRARequestParm parm = new GALLATRARequestParm();
                    parm.schoolId = schoolId;
                    foreach (IORecordModel m in result.List)
                    {
                        // A null card ID becomes empty. A longer ID keeps only its last 8
                        // characters: for a 12-character ID, Substring(4, 8) keeps characters 5 to
                        // 12. IDs of 8 characters or fewer are sent whole.
                        String studentDeviceId = m.CardID ?? "";
                        studentDeviceId = studentDeviceId.Length > 8 ? studentDeviceId.Substring(studentDeviceId.Length - 8, 8) : studentDeviceId;

                        GALLATRARecord record = new GALLATRARecord();
                        record.gateDeviceId = m.DoorSetOtherID;
                        record.studentDeviceId = studentDeviceId;
                        // IOFlag 1 maps to recordType "0", and every other IOFlag value maps to
                        // "1".
                        record.recordType = Convert.ToString(m.IOFlag == 1 ? 0 : 1);
                        // The time is sent as local time in text, with a 24-hour clock and
                        // seconds.
                        record.recordDate = m.IOTime.ToString("yyyy-MM-dd HH:mm:ss");

                        parm.records.Add(record);
                    }

                    #endregion

                    #region ---------上传并更新状态

                    if (parm.records.Count > 0)
                    {
                        GALLATRAResult gallatraResult = gallatraService.UploadRecord(parm);
                        // Success is judged by comparing the success string case-insensitively
                        // with "true". Only this branch sets upload status 1, so after a failure
                        // the records stay unmarked and are queried again on the next pass.
                        if (gallatraResult.success.Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            this.WriteInfo("上传信息成功");
                            // Walks the same list that was mapped, so every record that was sent
                            // gets marked.
                            foreach (IORecordModel m in result.List)
                            {
                                cardService.UpdateUploadStatus(m.SeqNo, 1);
                            }

                            // A batch that reached the limit (count == num) may leave more records
                            // waiting, so the next batch is queried at once. A shorter batch falls
                            // through to the wait.
                            if (parm.records.Count == num)
                                continue;
                        }
                        else
                        {
                            this.WriteError("上传信息失败" + gallatraResult.success + gallatraResult.message);
                        }
                    }
                    #endregion
                    #endregion
                }
                catch (Exception ex)
                {
                    // An exception from the query, the upload or a status update is logged, and
                    // the pass still ends with the normal wait. Records marked before the
                    // exception stay marked.
                    this.WriteError("上传信息失败", ex);
                }

                #region ---- 等待固定时间

                // Sleeps in 500 ms slices until the interval is used up or Status becomes DUTY.
                // For example, an Interval of 1200 gives three slices, because the counter goes
                // 500, 1000, 1500.
                elapsedTime = 0;
                while (this.Status != CommunicatorStatus.DUTY && elapsedTime < interval)
                {
                    elapsedTime += 500;
                    Thread.Sleep(500);
                }

                #endregion

            }
        }

        #endregion

        #region ---- 记录日志

        /// <summary>
        /// Logs to both the root logger and the list view under TCP_SEND. An empty message with no
        /// exception is dropped. When the exception has an inner exception, the inner one is logged
        /// in place of the outer.
        /// </summary>
        private void WriteError(String str, Exception ex = null)
        {
            str = str ?? "";
            if (String.IsNullOrWhiteSpace(str) && ex == null)
                return;

            if (ex == null)
            {
                Logger.GetRoot().Error(str);
                this.LogListView.Error(LogType.TCP_SEND, str);
            }
            else
            {
                Logger.GetRoot().Error(str + " : ", ex.InnerException ?? ex);
                this.LogListView.Error(LogType.TCP_SEND, str + " : ", ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// Blank messages are ignored. Anything else goes to both logs under TCP_SEND.
        /// </summary>
        private void WriteInfo(String str)
        {
            if (String.IsNullOrWhiteSpace(str))
                return;

            Logger.GetRoot().Info(str);
            this.LogListView.Info(LogType.TCP_SEND, str);
        }

        #endregion

    }
    #endregion
}
