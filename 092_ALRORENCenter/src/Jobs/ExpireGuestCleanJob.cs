/*
 * Periodically fetches expired guest orders, clears the face registration of each order's first
 * guest, and logs that guest out only when the clearing succeeded. Run starts a background thread
 * that calls DoWork in a loop, every 60000 ms by default. An exception from a pass is stored with
 * its time in _status and logged. Errors for a single order are only logged, so the other orders
 * are still processed.
 */
using TordeNia.Common.Job;
using System;
using System.Collections.Generic;
using System.Threading;
using TordeNia.Common.Extensions;
using ALROREN.Pub;
using ALROREN.Pub.Guest;
using ALROREN.Pub.Face;
using ALROREN.Center.Comm;

namespace ALROREN.Center.Jobs
{
    public class ExpireGuestCleanJob : JobBase
    {
        private Thread _thread;
        private string _status;
        protected override string Name
        {
            get { return "ExpireGuestCleanJob"; }
        }

        private int _interval = 60 * 1000;

        public ExpireGuestCleanJob(string args)
            : base(args)
        {
            // The key is checked through Dic but read through Args, and the value is in
            // milliseconds.
            if (((IDictionary<string, object>)Dic).ContainsKey("interval"))
            {
                _interval = Args.interval;
            }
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
                    catch (Exception e)
                    {
                        string em = e.GetAllMessage();
                        _status = em + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(string.Format("ExpireGuestCleanJob:{0}\t\t{1}", em, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + System.Environment.NewLine));
                    }
                    Thread.Sleep(_interval);
                }
            });
            _thread.Name = Name;
            // As a background thread, it does not keep the process alive.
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


        void DoWork()
        {
            var f = new PubFactory();
            // The factory and the services taken from it are used for one pass only.
            using (f)
            {
            var gs = f.GetService<IGuestService>();
            var fs = f.GetService<ALROREN.Pub.Face.IFaceService>();
            var Goods = gs.GetExpireGuestOrder();
            // A null or empty result does nothing, and no completion message is logged.
            if (Goods != null && Goods.Count > 0)
            {
                foreach (var o in Goods)
                {
                    bool succ = false;
                    try
                    {
                        // Only the first guest of each order is handled. Any exception here leaves
                        // succ false.
                        succ = fs.ClearFace(o.GuestList[0].AutoID.ToString());
                    }
                    catch (Exception e)
                    {
                        Logger.GetRoot().Error(string.Format("人脸注销时出现错误[OrderNo={0}]：", o.OrderNo), e);
                    }
                    try
                    {
                        // Logout depends on the face clearing having returned true.
                        if (succ)
                        {
                            gs.Logout(o.AutoID, o.GuestList[0].AutoID, 0);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.GetRoot().Error(string.Format("访客注销时出现错误[OrderNo={0}]：", o.OrderNo), e);
                    }
                }

                // Logged once every expired order has been tried.
                Logger.GetRoot().Info("清理过期访客信息的工作完成");
            }
            }
        }

    }
}
