/*
 * Periodically cancels QR-code cards that have gone unused for a configured number of days. A
 * background thread calls DoWork on every interval. Each pass opens a PubFactory and reads the day
 * count from the system setting System/QRCodeMonthExpireDays. It then asks the card service for
 * the matching cards and cancels them one by one. An empty, zero or negative setting turns the
 * cleanup off, and a setting that cannot be parsed is logged and the pass is skipped.
 */
using System;
using System.Collections.Generic;
using ALROREN.Center.Configurations;
using TordeNia.Common.Job;
using System.Threading;
using TordeNia.Common;
using ALROREN.Center.Comm;
using TordeNia.Common.Extensions;
using ALROREN.Pub.Card;
using ALROREN.Pub.SysInfoSet;

namespace ALROREN.Center.Jobs
{
    public class QrcodeCardCheckJob : JobBase
    {
        private Thread _thread;
        private string _status;

        protected override string Name { get { return "QrcodeCardCheckJob"; } }
        /// <summary>
        /// Milliseconds, passed straight to Thread.Sleep. The default is 60 000 ms, and an interval
        /// argument is also read in milliseconds.
        /// </summary>
        private int _interval = 60 * 1000;
        /// <summary>
        /// Reloaded from the settings on every pass, so a changed value takes effect on the next
        /// pass without a restart.
        /// </summary>
        private int _validTime = 0;

        public QrcodeCardCheckJob(string args)
            : base(args)
        {
            if (Dic.ContainsKey("interval"))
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
                        string msg = e.GetAllMessage();
                        _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(string.Format("QrcodeCardCheckJob:{0}\t\t{1}{2}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine));
                        // Failures go both to the job log and to the root logger, which also
                        // receives the exception itself.
                        ALROREN.Center.Comm.Logger.GetRoot().Error("删除过期未使用的二维码卡时出现错误。", e);
                    }
                    Thread.Sleep(_interval);
                }
            });
            _thread.Name = this.Name;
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
            using (ALROREN.Pub.PubFactory fac = new ALROREN.Pub.PubFactory())
            {
                ALROREN.Pub.Card.ICardService cardServer = fac.GetService<ALROREN.Pub.Card.ICardService>();
                ISysInfoSetService scSysInfoSet = fac.GetService<ISysInfoSetService>();

                string validTimeStr = scSysInfoSet.GetItemValue("System", "QRCodeMonthExpireDays");
                // Reset first so that an empty or missing setting leaves 0, which the check below
                // treats as off.
                _validTime = 0;
                if (!string.IsNullOrEmpty(validTimeStr))
                {
                    // Example: "abc" fails to parse, so the error is logged and the pass returns
                    // without deleting anything. "30" parses to 30 and the pass continues.
                    if (!Int32.TryParse(validTimeStr, out _validTime))
                    {
                        ALROREN.Center.Comm.Logger.GetRoot().Error("无效的二维码过期天数。");
                        return;
                    }
                }

                // A setting such as "0" or "-5" ends the pass here, so no cards are queried.
                if (_validTime <= 0)
                {   //删除功能未开启
                    return;
                }

                // The day count is passed on as it is; which cards the card service returns for it
                // is decided there.
                List<CardModel> qcards = cardServer.GetQrcodeCardInfos(_validTime);
                if (qcards != null && qcards.Count > 0)
                {
                    foreach (CardModel model in qcards)
                    {
                        Logger.GetRoot().Info(string.Format("在{1}天内未使用，二维码卡【{0}】将被删除...", model.CardNo, _validTime));
                        // Each card is cancelled separately. If one cancellation throws, the pass
                        // stops and the remaining cards are left for a later pass.
                        cardServer.CancelCard(model.CardNo);
                    }
                    Logger.GetRoot().Info("已删除所有过期未使用的二维码卡。");
                }
            }
        }
    }
}
