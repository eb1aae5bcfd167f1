/*
 * Uploads manual gate open and close records that are not yet reported, in batches of up to ten,
 * on a background thread. Each round, when ReportDataConfig.IsAlive is set, DoWork reads pending
 * records from the park service, maps them to ParkManualOpenGateModel, sends them through
 * ReportDataService and marks the batch uploaded only when the reply's ErrCode is 0. Records from
 * a failed upload keep their pending status and are read again in a later round, so the same
 * record can be sent more than once.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ALROREN.Center.Comm;
using ALROREN.Center.ReportData;
using ALROREN.Pub;
using ALROREN.Park;
using ALROREN.Park.ManualOpen;
using TordeNia.Common;
using TordeNia.Common.Extensions;
using TordeNia.Common.Job;
using ALROREN.Center.WSModel;

namespace ALROREN.Center.Jobs.ParkReport
{
    public class ReportParkManualOpenGateJob : JobBase
    {
        private Thread _thread;
        /// <summary>
        /// Seconds; multiplied by 1000 before each sleep, so the default waits 10000 ms between
        /// rounds.
        /// </summary>
        private int _interval = 10; //每10秒执行一次
        private int _lastDays = 0; //多少天前到现在, 筛选出没有上传成功的对象进行上传
        private string _status;
        protected override string Name
        {
            get { return "ReportParkManualOpenGateJob"; }
        }

        public ReportParkManualOpenGateJob(string args)
            : base(args)
        {
            if (Dic.ContainsKey("interval"))
            {
                _interval = Args.interval;
            }
            if (Dic.ContainsKey("lastDays"))
            {
                _lastDays = Args.lastDays;
            }

        }

        public override void Run()
        {
            _thread = new Thread(() =>
            {
                while (true)
                {
                    // When reporting is off the thread keeps polling the flag at the same
                    // interval, so turning it on takes effect within one interval.
                    if (!ReportDataConfig.IsAlive)//如果不用上传策略
                        Thread.Sleep(_interval * 1000);
                    else
                    {

                        if (ReportDataConfig.IsAlive)
                        {
                            try
                            { DoWork(); }
                            catch (Exception ex)
                            {
                                // Only the top-level message is kept here, not the inner exception
                                // chain.
                                _status = ex.Message + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                string strLog = string.Format("{0} ReportParkManualOpenGateJob:{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ex.Message);
                                Log(strLog);
                            }
                        }

                        Thread.Sleep(_interval * 1000);
                    }

                }
            });

            _thread.Name = Name;
            _thread.IsBackground = true;
            _thread.Start();
        }

        public override void Stop()
        {
            if (_thread != null)
                if (_thread.ThreadState != ThreadState.Aborted)
                    _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {
            ResResult resResult = new ResResult(1, "");
            var f = new ParkFactory();
            using (f)
            {
            IManualOpenService service = f.GetService<IManualOpenService>();
            // UploadStatus 0 selects pending records and TopCount caps the batch: with 25 pending
            // records and the default interval, they go out as 10, 10 and 5 over three rounds, the
            // last leaving at least 20 seconds after the first.
            List<ManualOpenModel> listPostAbnormalDatas = service.GetManualOpenList(new ManualOpenConditionModel()
            {
                UploadStatus = 0,
                TopCount = 10,
                LastDays = _lastDays
            });
            // Returning here leaves _status unchanged and skips the upload call entirely.
            if (listPostAbnormalDatas == null || listPostAbnormalDatas.Count == 0) return;
            List<ParkManualOpenGateModel> listRealtimeEvents = GetPostManualOpenGateModel(listPostAbnormalDatas);
            ReportDataService reportData = CenterFactory.GetService<ReportDataService>();
            resResult = reportData.UploadManualOpenGate(listRealtimeEvents);
            if (resResult.ErrCode == 0)
            {
                // Every fetched record is marked, since the whole batch was sent in one call; if
                // an update throws partway, the remaining records stay pending and are resent
                // later.
                foreach (var primary in listPostAbnormalDatas)
                {
                    service.UpdateManualOpenUploadStatus(primary.AutoId, 1);
                }
            }

            }
        }

        private List<ParkManualOpenGateModel> GetPostManualOpenGateModel(List<ManualOpenModel> abnormalDataModels)
        {
            var manualOpenGates = new List<ParkManualOpenGateModel>();

            foreach (var abnormalDataModel in abnormalDataModels)
            {
                var manualOpenGate = new ParkManualOpenGateModel();

                manualOpenGate.OperType = abnormalDataModel.OperType;
                manualOpenGate.ControllerName = abnormalDataModel.ControllerName;
                manualOpenGate.ControllerNo = abnormalDataModel.ControllerNo;
                manualOpenGate.OccurDate = abnormalDataModel.OccurDateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
                manualOpenGate.OperID = abnormalDataModel.OperID.ToString();
                manualOpenGate.OperName = abnormalDataModel.OperName;
                // The local AutoId becomes the record ID, the same key used to mark the row
                // uploaded after a successful upload.
                manualOpenGate.RecordID = abnormalDataModel.AutoId.ToString();
                manualOpenGate.WorkstationName = abnormalDataModel.WorkStationName;
                manualOpenGate.WorkstationNo = abnormalDataModel.WorkStationNo;
                manualOpenGate.InOutFlag = abnormalDataModel.InOutFlag.ToString();
                manualOpenGate.LicensePlate = abnormalDataModel.LicensePlate; 

                manualOpenGates.Add(manualOpenGate);
            }

            return manualOpenGates;
        }

    }
}
