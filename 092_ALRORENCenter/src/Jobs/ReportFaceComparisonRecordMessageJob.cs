/*
 * Runs a background job that reports face-comparison records in batches and marks them once the
 * report succeeds. Run starts a thread that calls DoWork, then sleeps _retrievalInterval seconds,
 * and repeats. Exceptions are caught, written to _status and logged. DoWork fetches records using
 * a cutoff of now minus _forwardSearchDays days and sends the whole list in one upload. Only when
 * that call returns ErrCode 0 does it mark every record by AutoID, so a batch is either fully
 * marked or left as it was.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ALROREN.Pub.Face;
using ALROREN.Center.WSModel;
using ALROREN.Park;
using ALROREN.Center.Comm;
using ALROREN.Center.ReportData;
using TordeNia.Common.Job;

namespace ALROREN.Center.Jobs
{
    /// <summary>
    /// 人脸比对记录上传服务
    /// </summary>
    public class ReportFaceComparisonRecordMessageJob : JobBase
    {
        //工作线程
        private Thread _thread;

        //状态信息
        private string _status;

        //任务名称
        protected override string Name { get { return "ReportParkTempCarChargeRuleJob"; } }
        /// <summary>
        /// 数据检索间隔(单位：S)
        /// </summary>
        private int _retrievalInterval = 10;

        /// <summary>
        /// 往前检索的天数
        /// </summary>
        private int _forwardSearchDays = 0;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="args">交换参数</param>
        public ReportFaceComparisonRecordMessageJob(string args)
            : base(args)
        {
            // The interval counts seconds and defaults to 10; lastDays defaults to 0.
            if (Dic.ContainsKey("interval"))
            {
                _retrievalInterval = Args.interval;
            }

            if (Dic.ContainsKey("lastDays"))
            {
                _forwardSearchDays = Args.lastDays;
            }
        }



        /// <summary>
        /// 开始任务
        /// </summary>
        public override void Run()
        {
            _thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        DoWork();
                    }
                    catch (Exception ex)
                    {
                        // Only the outer exception message is kept, with the timestamp placed
                        // after it and given to the second.
                        _status = ex.Message + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        var log = string.Format("{0} ReportFaceComparisonRecordMessageJob:{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ex.Message);
                        Log(log);
                    }

                    // The seconds are turned into milliseconds here; for example, an interval of
                    // 10 sleeps 10000 ms.
                    Thread.Sleep(_retrievalInterval   * 1000);
                }
            });

            _thread.Name = Name;
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// 停止任务
        /// </summary>
        public override void Stop()
        {
            if (_thread != null && _thread.ThreadState != System.Threading.ThreadState.Aborted)
            {
                _thread.Abort();
            }
        }

        /// <summary>
        /// 获取状态信息
        /// </summary>
        /// <returns>状态信息</returns>
        public override string GetStatus()
        {
            return _status;
        }

        /// <summary>
        /// 上传人脸比对记录
        /// </summary>
        private void DoWork()
        {
            ResResult result = new ResResult(1, "");
            //获取待上传的人脸比对记录
            var f = new ParkFactory();
            using (f)
            {
            IFaceService faceService = f.GetService<IFaceService>();

            // This line is logged on every pass, even when there turns out to be nothing to
            // upload.
            Logger.GetRoot().Info(string.Format("推送人脸比对记录，上传间隔：{0}，往前检索天数：{1}", _retrievalInterval, _forwardSearchDays));

            // With lastDays 0 the cutoff is the current moment; with lastDays 3 at noon it is noon
            // three days earlier.
            List<VIORecordModel> VIORecordList = faceService.GetVIORecord(DateTime.Now.AddDays(-_forwardSearchDays));

            // An empty or null list ends the pass, and the factory is still disposed by the using
            // block.
            if (VIORecordList == null || VIORecordList.Count == 0)
            {
                return;
            }

            //上传人脸比对记录
            ReportDataService reportDataService = CenterFactory.GetService<ReportDataService>();

            // The whole list goes in one call, so a single failure means no record in the batch is
            // marked.
            result = reportDataService.UploadFaceComparisonRecord(VIORecordList);

            // Successful passes never write _status, so GetStatus shows the last error, or null if
            // no error has occurred.
            if (result.ErrCode == 0)
            {

                foreach (VIORecordModel recordModel in VIORecordList)
                {
                    faceService.UpdateVIORecord(recordModel.AutoID);
                }
            }

            
            }
        }
    }
}
