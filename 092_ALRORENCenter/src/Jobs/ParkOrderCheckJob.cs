/*
 * Periodically closes parking orders left unpaid longer than a validity window, in minutes, and
 * clears their related data. It uses the same loop as the booking job: a background thread calls
 * DoWork, catches and logs errors into _status, and sleeps _interval milliseconds. On each pass it
 * computes a cutoff time and fetches the timed-out orders through one factory. For each order it
 * cancels the score card, marks the order CLOSED and deletes unused shopping bills. It deletes
 * toll data for the order's card only when ParkFactory.KeepTollData is false.
 */
using ALROREN.Center.Comm;
using CA.Park;
using CA.Park.Order;
using CA.Park.ScoreCard;
using CA.Park.ShoppingBill;
using CA.Park.TollData;
using TordeNia.Common.Extensions;
using TordeNia.Common.Job;
using System;
using System.Threading;
namespace ALROREN.Center.Jobs
{
    public class ParkOrderCheckJob : JobBase
    {
        private Thread _thread;
        private string _status;
        protected override string Name
        {
            get { return "ParkOrderCheckJob"; }
        }

        private int _interval = 60000;//1分钟检查一次
        /// <summary>
        /// This window is in minutes, unlike _interval, which is in milliseconds. A "validTime" key
        /// in the args replaces it.
        /// </summary>
        private int _validTime = 15;//15分钟失效
        public ParkOrderCheckJob(string args)
            : base(args)
        {
            if (this.Dic.ContainsKey("interval"))
                this._interval = this.Args.interval;
            if (this.Dic.ContainsKey("validTime"))
                this._validTime = this.Args.validTime;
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
                        _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        this.Log(string.Format("ParkOrderCheckJob:{0}\t\t{1}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
                    }
                    Thread.Sleep(this._interval);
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
            using (var factory = new ParkFactory())
            {
                var orderService = factory.GetService<IOrderService>();
                //检出超时未支付订单
                DateTime lastTime = DateTime.Now.AddMinutes(-_validTime);
                var scoreCardProvider = factory.CreateScoreCardProvider();
                var timeoutOrders = orderService.GetTimeoutOrders(lastTime);
                // A null or empty result skips the loop and both log lines.
                if (timeoutOrders != null && timeoutOrders.Count > 0)
                {
                    foreach (var not_payed_order in timeoutOrders)
                    {
                        Logger.GetRoot().Info(string.Format("订单【{0}】超时被取消...", not_payed_order.OrderNo));
                        // The steps for each order run in sequence with no rollback. If any call
                        // throws, the rest of this pass is abandoned, the steps already done stay
                        // done, and the remaining orders wait for the next pass.
                        scoreCardProvider.CancelScoreCard(not_payed_order.OrderNo);
                        orderService.UpdateOrderStatus(not_payed_order.OrderNo, WSModel.OrderStatus.CLOSED);
                        var shoppingBillService = factory.GetService<IShoppingBillService>();
                        shoppingBillService.DeleteUnusedShoppingBillByOrderNo(not_payed_order.OrderNo);
                        // The static flag decides whether toll data survives the cancellation.
                        if (!ParkFactory.KeepTollData)
                        {
                            var tollDataService = factory.GetService<ITollDataService>();
                            // Toll data is removed by the order's CardID, not by its order number.
                            tollDataService.DeleteTollDataByCardId(not_payed_order.CardID);
                        }
                    }
                    Logger.GetRoot().Info(string.Format("订单超时被取消完成"));
                }
            }
        }
    }
}
