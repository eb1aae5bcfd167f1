/*
 * Background job that, once per interval, fetches business all-free records and deducts each
 * record's real amount and real parking time from that business's discount balance, stamping the
 * record when a deduction succeeds. The constructor reads the interval and a tariff setting. Run
 * starts one background thread that loops forever calling DoWork. Any exception from a pass is
 * logged and kept as the status text that GetStatus returns.
 */
using ALROREN.Center.Comm;
using CA.Park;
using CA.Park.BusinessAllFree;
using CA.Park.BusinessSet;
using ALROREN.Pub;
using ALROREN.Pub.SysInfoSet;
using TordeNia.Common.Extensions;
using TordeNia.Common.Job;
using System;
using System.Collections.Generic;
using System.Threading;

namespace ALROREN.Center.Jobs
{
    public class CheckBusinessAllFreeStatusJob : JobBase
    {
        private Thread _thread;
        /// <summary>
        /// Parking/TariffCur setting read once at construction; the value "2" makes amounts be
        /// multiplied by 10 before deduction.
        /// </summary>
        private string _currentUnit;
        private string _status;
        protected override string Name
        { 
            get 
            {
                return "CheckBusinessAllFreeStatusJob";
            } 
        }

        /// <summary>
        /// 多长时间处理一次，单位：毫秒
        /// </summary>
        private int _interval = 60000;

        public CheckBusinessAllFreeStatusJob(string args) : base(args)
        {
            // The interval argument is taken directly as milliseconds.
            if (Dic.ContainsKey("interval")) _interval = Args.interval;
            PubFactory pubFactory = new PubFactory();
            ISysInfoSetService sysInfoSetService = pubFactory.GetService<ISysInfoSetService>();
            _currentUnit = sysInfoSetService.GetItemValue("Parking", "TariffCur");
        }

        public override void Run()
        {
            _thread = new Thread(
                 () =>
                 {
                     while (true)
                     {
                         try
                         {
                             DoWork();
                         }
                         catch (Exception exp)
                         {
                             string msg = exp.GetAllMessage();
                             // The last failure message and its time are kept for GetStatus; a
                             // later successful pass does not clear it.
                             _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                             Log(string.Format("CheckBusinessAllFreeStatusJob:{0}\t\t{1}\r\n", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                             Logger.GetRoot().Error(string.Format("CheckBusinessAllFreeStatusJob: {0}", msg));
                         }
                         // The sleep runs after both success and failure, so a failing pass is
                         // retried one interval later.
                         Thread.Sleep(_interval);
                     }
                 });


            _thread.Name = this.Name;
            _thread.IsBackground = true;
            _thread.Start();
        }

        public override void Stop()
        {
            // Abort is skipped when the thread was never started or is already aborted.
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {
            using (ParkFactory pf = new ParkFactory())
            {
                IBusinessAllFreeService _businessAllFreeService = pf.GetService<IBusinessAllFreeService>();
                IBusinessSetService _businessService = pf.GetService<IBusinessSetService>();
                List<BusinessAllFreeModel> list = _businessAllFreeService.Getbusinessallfree();
                if (list != null && list.Count > 0)
                {
                    foreach (var data in list)
                    {
                        // Only a positive amount is deducted; zero and negative amounts skip
                        // straight to the time check.
                        if (data.RealAmount != 0 && data.RealAmount > 0)
                        {
                            int addmount = 0;
                            // The amount is negated for deduction. For a fractional RealAmount of
                            // 1.25 with unit "2", 12.5 rounds to 12, because Convert.ToInt32
                            // rounds ties to even, giving -12; with any other unit it becomes -1.
                            addmount = _currentUnit == "2" ? -Convert.ToInt32(data.RealAmount * 10) : -Convert.ToInt32(data.RealAmount);
                            int amountrt = _businessService.AddDiscountAmount(data.BusinessID, addmount);
                            if (amountrt > 0)
                            {
                                _businessAllFreeService.UpdateMTime(data.CardInOutId);
                            }
                        }
                        // Time is deducted independently of the amount, so a record with both may
                        // have UpdateMTime called twice in one pass.
                        if (data.RealParktime != 0 && data.RealParktime > 0)
                        {
                            int timert = _businessService.AddDiscountTime(data.BusinessID, -Convert.ToInt32(data.RealParktime));
                            if (timert > 0)
                            {
                                _businessAllFreeService.UpdateMTime(data.CardInOutId);
                            }
                        }
                    }
                }
            }
        }
    }
}
