/*
 * Runs a background thread that, once a day when the wall clock reads the configured HH:mm:ss,
 * fetches the expired park cards from the card service and cancels each one. The loop polls the
 * clock about every 500 ms. A failure of a whole pass is stored for GetStatus and logged. A
 * failure on one card is logged and the remaining cards are still processed. Stop only has a
 * thread to abort after Run has been called.
 */
using System;
using System.Collections.Generic;
using ALROREN.Center.Comm;
using ALROREN.Pub;
using ALROREN.Pub.Card;
using TordeNia.Common.Extensions;
using TordeNia.Common.Job;

namespace ALROREN.Center.Jobs
{
    public class CardExpireCheckJob : JobBase
    {
        protected override string Name
        {
            get { return "CardExpireCheckJob"; }
        }

        private System.Threading.Thread _thread;
        private string _status;
        /// <summary>
        /// Compared as a string with the clock formatted as "HH:mm:ss", so it must use that exact
        /// 24-hour form: "02:30:00" fires at 2:30:00 each day, while "2:30:00" never matches.
        /// </summary>
        private string _time = "00:00:01";

        public CardExpireCheckJob(string args)
            : base(args)
        {
            // Overrides the default only when the "time" key is present in the parsed args.
            if (((IDictionary<string, object>)this.Dic).ContainsKey("time"))
                _time = this.Args.time;
        }

        public override void Run()
        {
            //启动一个线程用于运行任务
            _thread = new System.Threading.Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        // With a sleep of about 500 ms per pass, each second of the day is checked
                        // roughly twice.
                        if (_time == DateTime.Now.ToString("HH:mm:ss"))
                        {
                            this.DoWork();
                            // Together with the 500 ms sleep below, this keeps the same second
                            // from matching twice. A match at 00:00:01.2 is next checked at about
                            // 00:00:02.8 or later, so DoWork runs once per day.
                            System.Threading.Thread.Sleep(1100);
                        }
                    }
                    catch (Exception ex)
                    {
                        string msg = ex.GetAllMessage();
                        // Holds the last error with its time; GetStatus returns null until an
                        // error has occurred.
                        _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        this.Log(string.Format("CardExpireCheckJob:{0}\t\t{1}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
                        Logger.GetRoot().Error("卡有效期检测时出现错误。", ex);
                    }
                    System.Threading.Thread.Sleep(500);
                }
            });
            _thread.Name = this.Name;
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

        private void DoWork()
        {
            // The factory and the services taken from it live only for this pass and are disposed
            // at its end.
            using (var provider = new PubFactory())
            {
                var cardService = provider.GetService<ICardService>();

                List<CardModel> cardModels = cardService.GetExpireParkCardInfos();

                if (cardModels != null && cardModels.Count > 0)
                {
                    foreach (CardModel cardModel in cardModels)
                    {
                        // Each card has its own try, so one failed cancellation does not stop the
                        // rest of the list.
                        try
                        {
                            cardService.CancelCard(cardModel.CardNo, "卡过期自动注销");
                            Logger.GetRoot().Info(string.Format("停车场卡【{0}】已过期，注销成功。", cardModel.NumNo));
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Error(string.Format("过期的停车场卡【{0}】注销失败。", cardModel.NumNo), ex);
                        }
                    }

                    // Logged after the loop even if some cancellations failed; skipped when the
                    // list is null or empty.
                    Logger.GetRoot().Info(string.Format("已注销完成过期的停车场卡。"));
                }
            }
        }
    }

}
