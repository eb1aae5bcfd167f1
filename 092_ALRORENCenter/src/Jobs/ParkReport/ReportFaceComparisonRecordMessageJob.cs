/*
 * Runs a background polling job that pulls face-comparison records from the park's face service
 * and reports them to the center. Each pass runs only while the report configuration is alive. It
 * uploads the fetched batch in one call, and only after the center accepts it does it mark each
 * record by its AutoID. Errors in a pass are logged and stored as the status, and the loop sleeps
 * and tries again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Configuration;

using TordeNia.Common.Job;
using ALROREN.Pub.Face;
using ALROREN.Center;
using ALROREN.Center.ReportData;
using ALROREN.Center.WSModel;
using ALROREN.Park;

namespace ALROREN.Center.Jobs.ParkReport
{
        public class ReportFaceComparisonRecordMessageJob : JobBase
        {
            protected override string Name
            {
                get { return "ReportParkTempCarChargeRuleJob"; }
            }

            private Thread _thread;
            /// <summary>
            /// 检索时间间隔，单位：秒
            /// </summary>
            private int _retrievalInterval = 10;
            /// <summary>
            /// 前向检索天数
            /// </summary>
            private int _forwardSearchDays = 10;
            private string _status;

            public ReportFaceComparisonRecordMessageJob(string args):base(args)
            {
                // Both settings overwrite the field defaults; Convert.ToInt32 turns a missing key
                // (null) into 0, and a non-numeric value throws here.
                _retrievalInterval = Convert.ToInt32(ConfigurationManager.AppSettings["RetrievalInterval"]);
                _forwardSearchDays = Convert.ToInt32(ConfigurationManager.AppSettings["ForwardSearchDays"]);
            }

            public override void Run()
            {
                _thread = new Thread(() =>
                {


                    // The loop only ends when Stop aborts the thread; being a background thread,
                    // it also ends when the process exits.
                    while (true)
                    {
                        //如果报表上报配置可用
                        if (ReportDataConfig.IsAlive)
                        {
                            try
                            {
                                DoWork();
                            }
                            catch (Exception ex)
                            {
                                // The status keeps only the latest error with its time, and a
                                // later successful pass does not clear it.
                                _status = ex.Message + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                string log = string.Format("{0} ReportFaceComparisonRecordMessageJob:{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ex.Message);
                                Log(log);
                            }
                        }

                        // The wait runs after every pass, failed or skipped too; an interval of 10
                        // waits 10,000 ms.
                        Thread.Sleep(_retrievalInterval * 1000);
                    }

                   
                });

                _thread.Name = Name;
                _thread.IsBackground = true;
                _thread.Start();
            }

            public override void Stop()
            {
                if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                    _thread.Abort();
            }

            public override string GetStatus()
            {
                return _status;
            }


            private void DoWork()
            {
                ResResult rt = new ResResult(1, "");
                //上报记录
                var f = new ParkFactory();
                // The factory is disposed when the block ends, including the early return for an
                // empty batch.
                using (f)
                {
                IFaceService fs = f.GetService<IFaceService>();
                List<VIORecordModel> list = fs.GetVIORecord(DateTime.Now.AddDays(_forwardSearchDays));

                // With no records, the center is not contacted and nothing is marked.
                if (list == null || list.Count == 0) return;


                ReportDataService service = CenterFactory.GetService<ReportDataService>();
                rt = service.UploadFaceComparisonRecord(list);

                // Records are marked only when the upload returns ErrCode 0; if one mark throws,
                // the rest stay unmarked and the error reaches Run's catch.
                if (rt.ErrCode == 0)
                {
                    foreach(var m in list)
                    {
                        fs.UpdateVIORecord(m.AutoID);
                    }
                }

                }
            }

        }
}
