/*
 * Uploads temporary-car charge records from the park database to the center on a background thread
 * that wakes every few seconds. Each cycle calls DoWork, which runs up to three upload passes:
 * in-park central payments, exit charge details, and off-site central payments. Each pass reads a
 * batch of not-yet-uploaded records and converts them to ParkTempCarChargeModel through
 * GetPostTempCarChargeModel. It then sends them with ReportDataService.UploadTempCarCharge, and
 * marks them uploaded only when the center answers with error code 0. Records that fail stay
 * unmarked and are picked up again on a later cycle.
 */
using TordeNia.Common.Job;
using ALROREN.Center.ReportData;
using ALROREN.Center.WSModel;
using System;
using System.Threading;
using ALROREN.Park;
using System.Collections.Generic;
using ALROREN.Park.Deal;
using ALROREN.Park.Car;
using TordeNia.Common.Configuration;

namespace ALROREN.Center.Jobs.ParkReport
{
    /// <summary>
    /// Job that reports parking charges, configured by "interval" in seconds and "lastDays", which
    /// limits the query to recent records.
    /// </summary>
    public class ReportParkTempCarChargeJob : JobBase
    {
        /// <summary>
        /// 上报线程
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// 工程状态, 上次状态
        /// </summary>
        private string _status;

        /// <summary>
        /// 作业名
        /// </summary>
        protected override string Name { get { return "ReportParkTempCarChargeJob"; } }

        /// <summary>
        /// 作业间隔时间(秒)
        /// </summary>
        private int _interval = 10;

        //上报数据查询最近时间(天)
        private int _lastDays = 0;

        /// <summary>
        /// Only keys present in the parsed argument dictionary override the defaults, so a missing
        /// "interval" keeps 10 seconds and a missing "lastDays" keeps 0.
        /// </summary>
        public ReportParkTempCarChargeJob(string args)
            : base(args)
        {
            if (this.Dic.ContainsKey("interval")) _interval = this.Args.interval;
            if (this.Dic.ContainsKey("lastDays")) _lastDays = this.Args.lastDays;
        }

        public override void Run()
        {
            // The loop runs until the thread is aborted by Stop; each pass does one round of
            // uploads and then sleeps.
            _thread = new Thread(() =>
            {
                while (true)
                {
                    // When the report configuration is not alive, the upload is skipped for this
                    // cycle but the sleep still happens, so the check repeats every interval.
                    if (ReportDataConfig.IsAlive == true)
                    {
                        try
                        {
                            this.DoWork();
                        }
                        catch (Exception ex)
                        {
                            // _status is written only here, so it holds the most recent failure
                            // and its time until a later failure replaces it, and it is null
                            // before any failure.
                            _status = ex.Message + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            string tmp = string.Format("{0} ReportParkTempCarChargeJob:{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ex.Message);
                            Log(tmp);
                        }
                    }
                    // _interval is in seconds, so the default 10 gives a 10000 ms sleep between
                    // cycles.
                    Thread.Sleep(_interval * 1000);
                }
            });
            _thread.Name = this.Name;
            _thread.IsBackground = true;
            _thread.Start();
        }

        public override void Stop()
        {
            // Abort is attempted only when Run has created the thread and it has not already been
            // aborted.
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted) _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        /// <summary>
        /// In-park and off-site central payment uploads run only when the park system type is not
        /// 1, while exit charge details are uploaded on every cycle. Each pass catches its own
        /// exceptions, so a failure in one does not stop the others.
        /// </summary>
        private void DoWork()
        {
            ParkFactory parkFactory = new ParkFactory();
            if (parkFactory.SystemType != 1)
            {
                UploadInChargeCenter();
            }
            UploadInOutDataDetail();
            if (parkFactory.SystemType != 1)
            {
                UploadInOutChargeCenter();
            }
        }

        /// <summary>
        /// 上报场内缴费信息
        /// </summary>
        private void UploadInChargeCenter()
        {
            ResResult res = new ResResult(1, "");
            try
            {
                var f = new ParkFactory();
                using (f)
                {
                IDealService dealService = f.GetService<IDealService>();

                // Fetches at most 10 records with Uploaded = 0 from the last _lastDays days, so a
                // large backlog drains 10 records per cycle.
                var chargeRecords = dealService.GetInChargeCenterModelList(new InChargeCenterConditionModel()
                 { Uploaded = 0, TopCount = 10, LastDays = _lastDays });
                // With nothing to send, the pass returns without contacting the center.
                if (chargeRecords.Count == 0) return;
                var list = GetPostTempCarChargeModel<InChargeCenterModel>(chargeRecords);

                ReportDataService service = CenterFactory.GetService<ReportDataService>();
                res = service.UploadTempCarCharge(list);
                // Records are flagged as uploaded only on ErrCode 0. Any other code leaves them at
                // Uploaded = 0, so the same batch is read and sent again next cycle.
                if (res.ErrCode == 0)
                {
                    //上报成功，更新流水记录上报状态
                    foreach (var record in chargeRecords)
                    {
                        // Each record is updated one by one after the whole batch was accepted,
                        // using its AutoId as the key.
                        dealService.UpdateInChargeCenterUploaded(record.AutoId, 1);
                    }
                }
                }
            }
            catch (Exception ex)
            {
                string tmp = string.Format("{0} ReportParkTempCarChargeJob上报场内中央缴费信息异常:{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ex.Message);
                Log(tmp);
            }
        }

        /// <summary>
        /// 上报出口车辆计费明细
        /// </summary>
        private void UploadInOutDataDetail()
        {
            ResResult res = new ResResult(1, "");
            try
            {
                var f = new ParkFactory();
                using (f)
                {
                ICarService carService = f.GetService<ICarService>();

                // Same batch rule as the in-park pass: up to 10 unsent exit detail records within
                // _lastDays.
                var chargeRecords = carService.GetCarOutChargeList(new CarOutDetailConditionModel()
                { LastDays= _lastDays, Uploaded = 0, TopCount = 10 });
                if (chargeRecords.Count == 0) return;
                var list = GetPostTempCarChargeModel<CarOutDetailModel>(chargeRecords);

                ReportDataService service = CenterFactory.GetService<ReportDataService>();
                res = service.UploadTempCarCharge(list);
                if (res.ErrCode == 0)
                {
                    //上报成功，更新流水记录上报状态
                    foreach (var record in chargeRecords)
                    {
                        // The exit detail model exposes its key as AutoID, which differs in casing
                        // from the central payment models.
                        carService.UpdateCarOutDetailUploadStatus(record.AutoID, 1);
                    }
                }
                }
            }
            catch (Exception ex)
            {
                string tmp = string.Format("{0} ReportParkTempCarChargeJob上报出口缴费信息异常:{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ex.Message);
                Log(tmp);
            }
        }

        /// <summary>
        /// 上报场外缴费信息
        /// </summary>
        private void UploadInOutChargeCenter()
        {
            ResResult res = new ResResult(1, "");
            try
            {
                var f = new ParkFactory();
                using (f)
                {
                IDealService dealService = f.GetService<IDealService>();

                var chargeRecords = dealService.GetInOutChargeCenterModelList(new InOutChargeCenterConditionModel()
                 { Uploaded = 0, TopCount = 10, LastDays = _lastDays});
                // This pass also treats a null result as nothing to send.
                if (chargeRecords == null || chargeRecords.Count == 0) return;
                var list = GetPostTempCarChargeModel<InOutChargeCenterModel>(chargeRecords);

                ReportDataService service = CenterFactory.GetService<ReportDataService>();
                res = service.UploadTempCarCharge(list);
                if (res.ErrCode == 0)
                {
                    //上报成功，更新流水记录上报状态
                    foreach (var record in chargeRecords)
                    {
                        // Marks the off-site payment records uploaded only after the center
                        // accepted the batch.
                        dealService.UpdateInOutChargeCenterUploaded(record.AutoId, 1);
                    }
                }
                }
            }
            catch (Exception ex)
            {
                string tmp = string.Format("{0} ReportParkTempCarChargeJob上报场外中央缴费信息异常:{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ex.Message);
                Log(tmp);
            }
        }

        /// <summary>
        /// 取得上传收费记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="chargeRecords"></param>
        /// <returns></returns>
        private List<ParkTempCarChargeModel> GetPostTempCarChargeModel<T>(List<T> chargeRecords)
        {
            // The source type is chosen at run time by testing the list's concrete type. A list of
            // any other type matches no branch and an empty list is returned.
            List<ParkTempCarChargeModel> list = new List<ParkTempCarChargeModel>();
            ParkTempCarChargeModel model;
            if (chargeRecords is List<InChargeCenterModel>)
            {
                foreach (var item in (chargeRecords as List<InChargeCenterModel>))
                {
                    model = new ParkTempCarChargeModel();
                    // Money is formatted with two decimals, so an amount of 5 becomes "5.00". A
                    // record whose Amount has no value makes .Value throw, and the caller's catch
                    // logs it, so nothing from that batch is sent or marked.
                    model.amount = item.Amount.Value.ToString("F2");
                    model.calcEndTime = item.ChargeOutDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    model.calcStartTime = item.ChargeInDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    model.cardInId = item.CardInId.ToString();
                    // The prefix keeps sequence numbers from the three sources distinct, so AutoId
                    // 42 here gives "InChargeCenter_42".
                    model.chargeSeqNo = string.Format("InChargeCenter_{0}", item.AutoId);
                    // enterTime is set from ChargeInDateTime, the record's entry time.
                    model.enterTime = item.ChargeInDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    model.orderNo = item.BillSN;
                    model.parkCost = item.Aeceivable.Value.ToString("F2");
                    // A missing discount is sent as "0" rather than "0.00", while a present one
                    // uses two decimals.
                    model.discountAmount = item.Discount.HasValue == false ? "0" : item.Discount.Value.ToString("F2");
                    model.parkTime = item.ParkTime.ToString();
                    model.payType = item.PayType.ToString();
                    model.plateNo = item.LicensePlate;
                    model.status = "1";
                    model.tradeNo = item.BillSN;
                    // tradeTime is left null when the record has no payment time.
                    model.tradeTime = item.PayDateTime.HasValue ? item.PayDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : null;
                    list.Add(model);
                }
            }
            else if (chargeRecords is List<CarOutDetailModel>)
            {
                foreach (var item in (chargeRecords as List<CarOutDetailModel>))
                {
                    model = new ParkTempCarChargeModel();
                    model.amount = item.Amount.Value.ToString("F2");
                    // Exit detail dates are used directly without .Value, unlike the central
                    // payment models, whose times are read through .Value.
                    model.calcEndTime = item.ChargeEndDate.ToString("yyyy-MM-dd HH:mm:ss");
                    model.calcStartTime = item.ChargeStartDate.ToString("yyyy-MM-dd HH:mm:ss");
                    model.cardInId = item.InSeqNo.ToString();
                    // The prefix is "InOutDataDetail_", so exit detail AutoID 7 gives
                    // "InOutDataDetail_7".
                    model.chargeSeqNo = string.Format("InOutDataDetail_{0}", item.AutoID);
                    model.enterTime = item.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                    model.orderNo = item.BillNo;
                    model.parkCost = item.Aeceivable.Value.ToString("F2");
                    model.discountAmount = item.Discount.HasValue == false ? "0" : item.Discount.Value.ToString("F2");
                    model.parkTime = item.ParkTime.ToString();
                    model.payType = item.PayType.ToString();
                    model.plateNo = item.LicensePlate;
                    model.status = "1";
                    model.tradeNo = item.BillNo;
                    // For exit details the trade time comes from ChargeDateTime and is null when
                    // that time is absent.
                    model.tradeTime = item.ChargeDateTime.HasValue ? item.ChargeDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : null;
                    list.Add(model);
                }
            }
            else if (chargeRecords is List<InOutChargeCenterModel>)
            {
                foreach (var item in (chargeRecords as List<InOutChargeCenterModel>))
                {
                    model = new ParkTempCarChargeModel();
                    model.amount = item.Amount.Value.ToString("F2");
                    model.calcEndTime = item.ChargeOutDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    model.calcStartTime = item.ChargeInDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    model.cardInId = item.CardInId.ToString();
                    // The prefix "InOutChargeCenter_" distinguishes off-site payments from in-park
                    // ones that may share the same AutoId.
                    model.chargeSeqNo = string.Format("InOutChargeCenter_{0}", item.AutoId);
                    model.enterTime = item.ChargeInDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    model.orderNo = item.BillSN;
                    model.parkCost = item.Aeceivable.Value.ToString("F2");
                    model.discountAmount = item.Discount.HasValue == false ? "0" : item.Discount.Value.ToString("F2");
                    model.parkTime = item.ParkTime.ToString();
                    model.payType = item.PayType.ToString();
                    model.plateNo = item.LicensePlate;
                    model.status = "1";
                    model.tradeNo = item.BillSN;
                    model.tradeTime = item.PayDateTime.HasValue ? item.PayDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : null;
                    list.Add(model);
                }
            }
            // The result keeps the order of the input records, one model per record.
            return list;
        }

    }
}
