/*
 * Periodically uploads the park's temporary-car charge rules for reporting. Each pass reads the
 * car-type tariff list from ITariffService and maps every entry to a
 * ReportData.ParkTempCarChargeRuleModel, with its numeric fields turned into strings. It then
 * sends the whole list in one UploadTempCarChargeRule call. Passes run only while
 * ReportData.ReportDataConfig.IsAlive is true. Every pass, including skipped or failed ones, is
 * followed by a sleep of the configured interval. Errors are kept for GetStatus and written to the
 * job log.
 */
using System;
using System.Collections.Generic;
using ALROREN.Center.WSModel;
using ALROREN.Park;
using ALROREN.Park.Tariff;
using TordeNia.Common.Job;

namespace ALROREN.Center.Jobs.ParkReport
{
    public class ReportParkTempCarChargeRuleJob : JobBase
    {
        protected override string Name
        {
            get { return "ReportParkTempCarChargeRuleJob"; }
        }
        private System.Threading.Thread _thread;
        private string _status;
        /// <summary>
        /// Interval in seconds between passes. The default 10 gives a sleep of 10000 ms. A value of
        /// 0 gives Sleep(0), so passes repeat with no wait.
        /// </summary>
        private int _interval = 10;
        private int _lastDays = 0;

        public ReportParkTempCarChargeRuleJob(string args)
            : base(args)
        {
            // Read only when the "interval" key is present; the value must convert to int.
            if (((IDictionary<string, object>)this.Dic).ContainsKey("interval"))
                _interval = this.Args.interval;
        }

        public override void Run()
        {
            //启动一个线程用于运行任务
            _thread = new System.Threading.Thread(() =>
                    {
                        while (true)
                        {
                            // When reporting is not alive, nothing is read or uploaded; the loop
                            // just waits one interval and checks again.
                            if (ReportData.ReportDataConfig.IsAlive)
                            {
                                try
                                {
                                    DoWork();
                                }
                                catch (Exception ex)
                                {
                                    // Keeps the last exception message with its time; GetStatus
                                    // returns null until one occurs.
                                    _status = ex.Message + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    string msg = string.Format("{0} ReportParkTempCarChargeRuleJob:{1}" + Environment.NewLine,
                                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                        ex.Message);
                                    this.Log(msg);
                                }
                            }
                            // Outside the IsAlive check and the try, so every pass waits the full
                            // interval, whether it uploaded, failed or was skipped.
                            System.Threading.Thread.Sleep(_interval * 1000);
                        }
                    });
            _thread.Name = this.Name;
            _thread.IsBackground = true;
            _thread.Start();
        }

        public override void Stop()
        {
            if (_thread != null && _thread.ThreadState != System.Threading.ThreadState.Aborted)
                _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        /// <summary>
        /// 执行任务
        /// </summary>
        private void DoWork()
        {
            ResResult result = new ResResult(1, "");
            var f = new ParkFactory();
            // The using disposes the factory when the block ends, including on the early return
            // below.
            using (f)
            {
            ITariffService tariffServer = f.GetService<ITariffService>();

            List<ParkCarTypeModel> carTypeModels = tariffServer.GetParkCarTypeModelList();
            // With no car types, the pass returns before anything is uploaded.
            if (carTypeModels == null || carTypeModels.Count == 0)
                return;
            var postModels = GetPostParkCarTypeModel(carTypeModels);

            var reportService = CenterFactory.GetService<ReportData.ReportDataService>();

            // The full current list is sent on every pass, so unchanged rules are uploaded again
            // each interval.
            result = reportService.UploadTempCarChargeRule(postModels);
            }
        }

        /// <summary>
        /// Builds one output model per car type, in input order. ID and limit values are converted
        /// with ToString, and name and description are copied as they are. An empty input gives an
        /// empty list.
        /// </summary>
        private List<ReportData.ParkTempCarChargeRuleModel> GetPostParkCarTypeModel(List<ParkCarTypeModel> carTypeModels)
        {
            var list = new List<ReportData.ParkTempCarChargeRuleModel>();

            ReportData.ParkTempCarChargeRuleModel postModel;
            foreach (ParkCarTypeModel typeItem in carTypeModels)
            {
                postModel = new ReportData.ParkTempCarChargeRuleModel();
                postModel.carTariffID = typeItem.CarTariffID.ToString();
                postModel.carTypeID = typeItem.CarTypeID.ToString();
                postModel.carTypeName = typeItem.CarTypeName;
                postModel.description = typeItem.Description;
                postModel.freeMin = typeItem.FreeMin.ToString();
                postModel.storedLtd = typeItem.StoredLtd.ToString();
                postModel.timeLtd = typeItem.TimeLtd.ToString();
                list.Add(postModel);
            }
            return list;
        }
    }
}
