/*
 * A background job that uploads car park entry records not yet reported, in batches of at most
 * ten, and flags each sent record as uploaded only after a successful upload. Run starts one
 * background thread that loops forever, calls DoWork only while ReportDataConfig.IsAlive holds,
 * and sleeps _interval seconds after every pass. DoWork reads pending records through ICarService,
 * maps them with GetPostInDdataModel, sends them through ReportDataService and then marks them by
 * SeqNo. Exceptions are caught in the loop, so a failed pass is logged and stored in _status for
 * GetStatus, and the thread keeps running.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TordeNia.Common.Job;
using ALROREN.Park.Car;
using ALROREN.Center.ReportData;
using ALROREN.Center.WSModel;

namespace ALROREN.Center.Jobs.ParkReport
{
    /// <summary>
    /// 实现外发日前当日车辆入场信息
    /// </summary>
    public class ReportParkInDataJob : JobBase
    {
        private Thread _thread;
        private string _status;
        /// <summary>
        /// In seconds: the loop sleeps _interval * 1000 ms, so the default 10 gives a 10000 ms
        /// pause between passes.
        /// </summary>
        private int _interval = 10;
        private int _lastDays = 0;
        private bool _onlyBooking = false;

        protected override string Name
        {
            get
            {
                return "ReportParkInDataJob";
            }
        }

        /// <summary>
        /// Each setting is read only when its key is present, so a missing key keeps the field
        /// default; onlyBooking becomes true only for the value 1, and any other value gives false.
        /// </summary>
        public ReportParkInDataJob(string args)
            : base(args)
        {
            if (Dic.ContainsKey("interval"))
                this._interval = this.Args.interval;//默认值10
            if (Dic.ContainsKey("lastDays"))
                this._lastDays = this.Args.lastDays;//默认是0表示当日，1表示头两天（包含今天），2表示头三天，以此类推
            if (Dic.ContainsKey("onlyBooking"))
                this._onlyBooking = this.Args.onlyBooking == 1;//是否只获取预约车辆
        }

        public override void Run()
        {
            _thread = new Thread(() =>
            {
                while (true)
                {
                    // When IsAlive is false the pass is skipped but the thread still sleeps and
                    // checks again on the next loop.
                    if (ReportDataConfig.IsAlive)
                    {
                        try
                        {
                            DoWork();
                        }
                        catch (Exception ex)
                        {
                            // _status is written only on failure and is never cleared after a
                            // later success, so GetStatus returns the last error with its
                            // timestamp, or null if none has happened.
                            _status = ex.Message + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            string log = String.Format("{0} ReportParkInDataJob:{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ex.Message);
                            Log(log);
                        }
                    }
                    // The sleep follows failures too, so a failing upload is retried once per
                    // interval rather than in a tight loop.
                    Thread.Sleep(_interval * 1000);
                }
            });
            _thread.Name = this.Name;
            // A background thread does not keep the process alive on shutdown.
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
            ResResult resResult = new ResResult(1, "");

            var f = new ALROREN.Park.ParkFactory();
            using (f)
            {
            var carService = f.GetService<ICarService>();
            //获取未上传的当前入场记录
            var carInModels = carService.GetCurrCarInListByCondition(new CarInConditionModel() { Uploaded = 0, TopCount = 10, LastDaysIn = this._lastDays, OnlyIncludeBooking = this._onlyBooking });
            // Returning here still disposes the factory through the using block.
            if (carInModels == null || carInModels.Count == 0)
                return;

            List<ParkInDataModel> parkInDataModels = this.GetPostInDdataModel(carInModels);
            //上传入场信息
            var reportDataService = CenterFactory.GetService<ReportDataService>();
            resResult = reportDataService.UploadParkIn(parkInDataModels);

            // Records are flagged only on ErrCode 0; on any other code they stay unflagged and are
            // picked up again on a later pass.
            if (resResult.ErrCode == 0)//成功调用
            {
                foreach (var carInModel in carInModels)
                    carService.UpdateCarInUploaded(carInModel.SeqNo, 1);
            }
            }
        }

        /// <summary>
        /// 根据入场时获取的入场车辆信息模型构建数据上报的实体模型
        /// </summary>
        /// <param name="carInModels"></param>
        /// <returns></returns>
        private List<ParkInDataModel> GetPostInDdataModel(List<CarInModel> carInModels)
        {
            // One output model per input record, in the same order; SeqNo becomes the string
            // cardInId, and the entry time is formatted as 24-hour yyyy-MM-dd HH:mm:ss text.
            List<ParkInDataModel> parkInDataModels = new List<ParkInDataModel>();

            ParkInDataModel parkInDataModel;

            foreach (var carIn in carInModels)
            {
                parkInDataModel = new ParkInDataModel();
                parkInDataModel.cardInId = carIn.SeqNo.ToString();
                parkInDataModel.inControllerName = carIn.InControllerName;
                parkInDataModel.inControllerNo = carIn.InControllerNo;
                parkInDataModel.inDate = carIn.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                parkInDataModel.plateNo = carIn.LicensePlate;
                parkInDataModel.plateColor = carIn.PlateColor;
                parkInDataModel.FuncType = carIn.FuncType;
                parkInDataModel.visitReason = carIn.VisitReason;
                parkInDataModels.Add(parkInDataModel);
            }
            return parkInDataModels;
        }
    }
}
