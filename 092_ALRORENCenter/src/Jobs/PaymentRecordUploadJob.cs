/*
 * Periodically uploads recent orders that the order service reports as not yet sent to the remote
 * web service, as one batch, then writes each order's upload status back. Run starts one
 * background thread that calls DoWork in an endless loop and sleeps between passes. DoWork reads
 * the area id from configuration, fetches orders from the last _lastDayd days, and stops early
 * when there are none. A rejected batch marks every order 0 and an accepted one marks every order
 * 1. _status is set only when something fails, and GetStatus returns that last error with its
 * time.
 */
using ALROREN.Center.WSProxy;
using TordeNia.Common.Extensions;
using TordeNia.Common.Job;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Configuration;
using ALROREN.Park;
using ALROREN.Park.Order;
using ALROREN.Center.WSModel;

namespace ALROREN.Center.Jobs
{
    /// <summary>
    /// 无牌车订单上传
    /// </summary>
    public class PaymentRecordUploadJob : JobBase
    {
        Thread _thread;
        string _status;
        /// <summary>
        /// 名称
        /// </summary>
        protected override string Name { get { return "PaymentRecordUploadJob"; } }
        /// <summary>
        /// 是否固定IP
        /// </summary>
        protected virtual bool IsFixedRemoteIp
        {
            get
            {
                // If the setting is missing, flag is null and Equals throws; the catch turns that
                // into false. The match is case-sensitive, so "True" also gives false.
                string flag = ConfigurationManager.AppSettings["IsFixedRemoteIp"];//是否ip
                try
                {
                    return flag.Equals("true");
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 时间间隔单位秒
        /// </summary>
        private int _interval = 60;
        //天数
        public int _lastDayd = 10;

        /// <summary>
        /// The base class parses args; each key overrides its default (60 seconds, 10 days) only
        /// when present.
        /// </summary>
        public PaymentRecordUploadJob(string args)
            : base(args)
        {
            if (Dic.ContainsKey("interval"))
                _interval = Args.interval;


            if (Dic.ContainsKey("lastDays"))
                _lastDayd = Args.lastDays;
        }
        public override void Run()
        {
            _thread = new Thread(new ThreadStart(() =>
                {
                    while (true)
                    {
                        try
                        {
                            // Any exception, including a failed configuration parse in DoWork, is
                            // caught here so the loop keeps running.
                            DoWork();
                        }
                        catch (Exception ex)
                        {
                            string err = ex.GetAllMessage();
                            _status = err + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            Log(string.Format("PaymentRecordUploadJob:{0}\t\t{1}", err, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
                        }
                        // Sleeps after every pass, failed or not; with _interval 60 that is 60000
                        // ms.
                        Thread.Sleep(_interval * 1000);
                    }
                }));
            _thread.Name = Name;
            // As a background thread it does not keep the process alive once foreground threads
            // end.
            _thread.IsBackground = true;
            _thread.Start();
        }

        public override void Stop()
        {
            // Calling Stop before Run leaves _thread null, so nothing happens.
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }
        public override string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {
            // int.Parse throws if CatAreaID is missing or not a number, and the loop in Run then
            // records the error.
            int catId = int.Parse(System.Configuration.ConfigurationManager.AppSettings["CatAreaID"]);
            EllaZaParkWebService ellaZaSvc = WSProxyFactory.GetEllaZaParkWebService();

            ResResult result = null;

            var parkFactory = new ParkFactory();
            using (parkFactory)
            {
            var _orderSvc = parkFactory.GetService<IOrderService>();

            // The window ends now and starts _lastDayd days earlier; with 10 it spans exactly 240
            // hours.
            List<OrderModel> list = _orderSvc.GetWithoutEllazaOrderList(DateTime.Now.AddDays(-_lastDayd), DateTime.Now);
            if (!list.Any())
                return;                                      
                result = ellaZaSvc.PaymentRecordUpload(catId,list);
                // A nonzero ErrCode rejects the whole batch, so every order in it gets status 0
                // and the method returns.
                if (result.ErrCode != 0)
                {
                    string err = result.ErrMsg;
                    _status = err + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    Log(string.Format("PaymentRecordUploadJob:{0}\t\t{1}", err, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
                    foreach (var item in list)
                    {
                        _orderSvc.UpdateWithoutEllazaOrderUploadStatus(item.CardInId,0);
                    }
                    return;
                }

                // Reached only when ErrCode is 0, so each uploaded order is marked 1.
                foreach ( var item in list)
                { 
                _orderSvc.UpdateWithoutEllazaOrderUploadStatus(item.CardInId,1);
                }

            }
        }
    }
}
