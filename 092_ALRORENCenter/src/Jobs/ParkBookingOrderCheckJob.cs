/*
 * Periodically runs the booking-order service's timeout update on a background thread, tagged in
 * the code as catching unpaid bookings that have timed out. Run starts an endless loop that calls
 * DoWork, then sleeps for _interval. Any exception from a pass is caught, timestamped into _status
 * for GetStatus and logged, so one failure does not end the loop. Stop aborts the thread.
 */
using ALROREN.Center.Comm;
using ALROREN.Park;
using ALROREN.Park.BookingOrder;
using TordeNia.Common.Extensions;
using TordeNia.Common.Job;
using System;
using System.Threading;
namespace ALROREN.Center.Jobs
{
    public class ParkBookingOrderCheckJob : JobBase
    {
        private Thread _thread;
        private string _status;
        protected override string Name
        {
            get { return "BookingOrderCheckJob"; }
        }

        /// <summary>
        /// Milliseconds, as Thread.Sleep takes them: 60000 is one minute. An "interval" key in the
        /// job args replaces it.
        /// </summary>
        private int _interval = 60000;//1分钟检查一次
        public ParkBookingOrderCheckJob(string args)
            : base(args)
        {
            if (this.Dic.ContainsKey("interval"))
                this._interval = this.Args.interval;
        }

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
                        var msg = ex.GetAllMessage();
                        // _status is written only on failure, so it stays null until the first
                        // error and keeps the last error even after later passes succeed.
                        _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        this.Log(string.Format("BookingOrderCheckJob:{0}\t\t{1}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
                    }
                    // The sleep follows both success and failure, so a pass that keeps failing is
                    // retried once per interval rather than in a tight loop.
                    Thread.Sleep(this._interval);
                }
            });
            _thread.Name = Name;
            // As a background thread it does not keep the process alive on shutdown.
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
            // A new factory is created and disposed on every pass, so no service instance is kept
            // between runs.
            using (var factory = new ParkFactory())
            {
                var bookingOrderService = factory.GetService<IBookingOrderService>();
                //检出超时未支付订单
                bookingOrderService.UpdateTimeoutOrder();

            }
        }
    }
}
