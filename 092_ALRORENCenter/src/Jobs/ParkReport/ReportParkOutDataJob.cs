/*
 * Runs a background loop that pushes car exit records to a third-party reporting platform in small
 * batches. Each pass, if ReportDataConfig.IsAlive, reads up to 10 exits not yet uploaded, maps
 * them to ParkOutDataModel, sends them through ReportDataService.UploadParkInOut, and marks each
 * exit uploaded only when the call returns ErrCode 0. Errors are caught per pass and saved into
 * _status, so the loop keeps retrying.
 */
using System;
using System.Collections.Generic;
using ALROREN.Center.ReportData;
using ALROREN.Park;
using ALROREN.Park.Car;
using System.Threading;
using System.Xml.Serialization;
using TordeNia.Common.Job;
using TordeNia.Common;

namespace ALROREN.Center.Jobs.ParkReport {
    /// <summary>
    /// 推送停车场出场记录
    /// </summary>
    public class ReportParkOutDataJob : JobBase {
        protected override string Name {
            get { return "ReportParkOutDataJob"; }
        }

        private int _interval = 10; //轮询间隔时间
        private int _lastDays = 0;   //推送n日前的数据，0表示今日数据
        public ReportParkOutDataJob(string args)
            : base(args) {
            if (this.Dic.ContainsKey("interval")) {
                // Each setting is only overridden when its key appears in the job arguments.
                this._interval = this.Args.interval;
            }

            if (this.Dic.ContainsKey("lastDays")) {
                this._lastDays = this.Args.lastDays;
            }
        }
        private Thread _thread = null;
        private string _status;
        public override void Run() {
            _thread = new Thread(() => {
                while (true) {
                    // While reporting is switched off the thread only sleeps, leaving _status and
                    // the data untouched.
                    if (!ReportDataConfig.IsAlive) {
                        Thread.Sleep(_interval * 1000);
                        continue;
                    }

                    try {
                        DoWork();
                    }
                    catch (Exception e) {
                        // _status keeps only the message; the full exception goes to the root
                        // logger.
                        _status = e.Message + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        string msg = string.Format("{0} ReportParkOutDataJob:{1}" + System.Environment.NewLine,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), e.Message);
                        Log(msg);
                        ALROREN.Center.Comm.Logger.GetRoot().Error("推送车辆出场信息到第三方平台时出现错误：", e);
                    }
                    Thread.Sleep(_interval * 1000);
                }
            });
            _thread.Name = Name;
            _thread.IsBackground = true;
            _thread.Start();
        }
        public override void Stop() {
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }
        public override string GetStatus() {
            return _status;
        }
        /// <summary>
        /// 一次同步
        /// </summary>
        private void DoWork() {
            var resResult = new ALROREN.Center.WSModel.ResResult(1, "");
            var f = new ParkFactory();
            using (f)
            {
            ICarService carService = f.GetService<ICarService>();
            // Uploaded = 0 selects unsent exits and TopCount caps the batch, so 35 pending exits
            // take four passes (10, 10, 10, 5).
            var outModels = carService.GetCarOutList(new CarOutConditionModel() { Uploaded = 0, TopCount =10,LastDaysOut=_lastDays });   //只推送10条出场记录
            if (outModels == null || outModels.Count == 0)
                return;

            var models = GetPostOutDdataModel(outModels);

            var reportDataService = CenterFactory.GetService<ReportDataService>();
            resResult = reportDataService.UploadParkInOut(models);          
            // On any other ErrCode the exits stay unmarked and are fetched again on the next pass.
            if (resResult.ErrCode == 0) {
                //推送成功，更改数据上传状态
                foreach (var carOutModel in outModels) {
                    // Status 1 marks the exit as sent so the Uploaded = 0 query no longer returns
                    // it.
                    carService.UpdateCarOutDataUploadStatus(Convert.ToInt64(carOutModel.CardInOutID), 1);
                }
            }
            }
        }

        private List<ParkOutDataModel> GetPostOutDdataModel(List<CarOutModel> carOutModels) {
            List<ParkOutDataModel> models = new List<ParkOutDataModel>();
            ParkOutDataModel data;
            foreach (CarOutModel model in carOutModels) {
                data = new ParkOutDataModel();
                data.cardInId = model.CardInOutID.ToString();
                data.inControllerName = model.InControllerName;
                data.inControllerNo = model.InControllerNo;
                // Times are sent as 24-hour "yyyy-MM-dd HH:mm:ss" text.
                data.inDate = model.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                data.outControllerName = model.OutControllerName;
                data.outControllerNo = model.OutControllerNo;
                data.outDate = model.OutDate.ToString("yyyy-MM-dd HH:mm:ss");
                data.plateNo = model.LicensePlate;
                data.plateColor = model.PlateColor;
                data.FuncType = model.FuncType;
                data.visitReason = model.VisitReason;
                models.Add(data);
            }

            return models;
        }

    }
}
