/*
 * Uploads monthly-card payment records to the reporting platform in batches. While the heartbeat
 * job keeps ReportDataConfig.IsAlive set, a background thread calls DoWork on every interval.
 * DoWork reads up to ten payments with UploadStatus 0 from the park database and converts them
 * into the platform's string-based model. It sends them in one call and, only when the reply has
 * ErrCode 0, marks each sent record by its SeqNo. An exception ends the pass and is logged, and
 * the next pass starts over with a fresh query.
 */
using System;
using System.Collections.Generic;
using ALROREN.Center.Configurations;
using TordeNia.Common.Job;
using System.Threading;
using TordeNia.Common;
using ALROREN.Center.Comm;
using TordeNia.Common.Extensions;
using ALROREN.Center.ReportData;
using ALROREN.Park.MCardCharge;
using ALROREN.Center.WSModel;

namespace ALROREN.Center.Jobs.ParkReport
{
    public class ReportParkMonthlyCarChargeJob : JobBase
    {
        private Thread _thread;
        private string _status;

        protected override string Name { get { return "ReportParkMonthlyCarChargeJob"; } }
        /// <summary>
        /// Seconds: Thread.Sleep receives this value times 1000, so the default pause is 10 000 ms.
        /// </summary>
        private int _interval = 10; //10秒 
        /// <summary>
        /// Passed as LastDays to the payment query. Without a lastDays argument it stays 0.
        /// </summary>
        private int _lastDays = 0;


        public ReportParkMonthlyCarChargeJob(string args)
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
                    // While the platform is reported down, no query or upload runs, but the loop
                    // keeps sleeping and checking the flag again.
                    if (ReportDataConfig.IsAlive)
                    {
                        try
                        {
                            DoWork();
                        }
                        catch (Exception e)
                        {
                            _status = e.Message + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            string err = string.Format("{0} ReportParkMonthlyCarChargeJob:{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), e.Message);
                            Log(err);
                        }
                    }
                    Thread.Sleep(_interval * 1000);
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
            ResResult resResult = new ResResult(1, "");

            var f = new ALROREN.Park.ParkFactory();
            // The using block disposes the park factory at the end of every pass, including the
            // early return below and any exception.
            using (f)
            {
            IMonthlyPaymentService monthlyPaymentService = f.GetService<IMonthlyPaymentService>();
            List<MonthlyPaymentModel> modelPayments = monthlyPaymentService.GetMonthlyPaymentList(new MonthlyPaymentConditionModel()
            {
                UploadStatus = 0,
                TopCount = 10,
                LastDays = _lastDays,
            });
            // With no pending payments there is nothing to send and nothing to mark, so the pass
            // ends here.
            if (modelPayments == null || modelPayments.Count == 0)
                return;

            /*
             * 上传记录
             */
            List<ParkMonthlyCarChargeModel> postMCarChargeModels = GetPostMonthlyCarChargeModel(modelPayments);
            ReportDataService rdService = CenterFactory.GetService<ReportDataService>();
            // The whole batch goes in one call, so a single reply decides the fate of every record
            // in it.
            resResult = rdService.UploadMCarCharge(postMCarChargeModels);
            // On any other ErrCode nothing is marked. The records keep the UploadStatus 0 they
            // were queried with, so the same batch can be selected again on a later pass.
            if (resResult.ErrCode == 0)
            {   //上传成功，更新上传状态
                foreach (MonthlyPaymentModel modelPayment in modelPayments)
                {
                    // Records are marked one at a time. If an update throws, the records before it
                    // stay marked and the rest remain unmarked for a later pass.
                    monthlyPaymentService.UpdateMonthlyChargeUploadStatus((int)modelPayment.SeqNo);
                }
            }
            }
        }

        /// <summary>
        /// Builds one platform model per payment, in the same order as the input list. Dates are
        /// written as yyyy-MM-dd HH:mm:ss. Money fields are divided by 100 and printed with two
        /// decimals. Numeric codes and counts are sent as strings.
        /// </summary>
        private List<ParkMonthlyCarChargeModel> GetPostMonthlyCarChargeModel(List<MonthlyPaymentModel> paymentModels)
        {
            List<ParkMonthlyCarChargeModel> models = new List<ParkMonthlyCarChargeModel>();

            ParkMonthlyCarChargeModel model;

            foreach (MonthlyPaymentModel modelPayment in paymentModels)
            {
                model = new ParkMonthlyCarChargeModel();
                model.amount = (modelPayment.ReceivableAmount / 100).ToString("F2");
                model.berthCount = modelPayment.Berth.ToString();
                model.cardGroupType = modelPayment.MonthTypeId;
                model.cardGroupTypeName = modelPayment.MonthTypeName;
                model.cardNo = modelPayment.CardNo;
                model.chargeName = modelPayment.OperName;
                model.chargeType = modelPayment.ChargeTypeID.ToString();
                model.chargeTypeName = modelPayment.ChargeType;
                model.chargeWorkStationNo = modelPayment.WorkStationNo;
                model.curExpiry = modelPayment.CurExpiry.ToString("yyyy-MM-dd HH:mm:ss");
                model.discountAmount = (modelPayment.Discount / 100).ToString("F2");
                model.giftMonth = modelPayment.GiftMonth.ToString();
                model.payDateTime = modelPayment.PayDate.ToString("yyyy-MM-dd HH:mm:ss");
                model.payDay = modelPayment.PayDay.ToString();
                model.payMonth = modelPayment.PayMonth.ToString();
                model.plateNo = modelPayment.LicensePlate;
                model.preExpiry = modelPayment.PreExpiry.ToString("yyyy-MM-dd HH:mm:ss");
                model.realAmount = (modelPayment.RealAmount / 100).ToString("F2");
                model.seqNo = modelPayment.SeqNo.ToString();
                model.userGroupName = modelPayment.GroupName;
                // PayType is copied without conversion, unlike the other fields, which are turned
                // into strings here.
                model.PayType = modelPayment.PayType;
                models.Add(model);
            }
            return models;
        }

    }
}
