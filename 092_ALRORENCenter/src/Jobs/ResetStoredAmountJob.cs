/*
 * Once a day, at the configured "HH:mm" time, resets the balances of stored-value cards to the
 * reset amount of their car type. A foreground thread calls DoWork every 32 seconds, and DoWork
 * acts only when the current minute equals _time. The reset runs only when the
 * ResetValueCardAmountMonthly setting is "1" and the ValueCardResetDate setting equals today's day
 * of the month. Cards are read in one query and then updated one UPDATE at a time.
 */
using ALROREN.Center.Comm;
using ALROREN.Pub;
using ALROREN.Pub.SysInfoSet;
using TordeNia.Common.Data;
using TordeNia.Common.Extensions;
using TordeNia.Common.Job;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Threading;

namespace ALROREN.Center.Jobs
{
    /// <summary>
    /// 重置储值卡余额的工作
    /// </summary>
    public class ResetStoredAmountJob : JobBase
    {
        private Thread _thread;
        private string _status;

        //连接字符串
        private string _conn;
        //默认空闲32秒
        private int _interval = 32000;
        //每天执行操作的时间点
        private string _time = "01:00";

        public override void Run()
        {
           
            // Errors are logged and the loop keeps polling. This thread is neither named nor
            // marked as background, so it keeps the process alive until Stop aborts it.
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

                        Logger.GetRoot().Error("重置储值卡余额时出现错误：", ex);
                    }

                    // The 32-second wait is shorter than a minute, so one of the checks normally
                    // lands inside the matching "HH:mm" minute.
                    Thread.Sleep(_interval);
                }
            });

            _thread.Start();

            Logger.GetRoot().Info("重置储值卡余额的工作启动了。");
          
        }

        public ResetStoredAmountJob(string args)
            : base(args)
        {
            this._conn= ConfigurationManager.AppSettings["DBConnection"];
            
            // When a time argument is given, it must match the "HH:mm" format exactly. For
            // example, "1:00" never equals "01:00", so the reset would never run.
            if (Args.time != null)
            {
                this._time = Args.time;
            }
        }

        private void DoWork()
        {
            PubFactory pubFactory = new PubFactory();
            using (pubFactory)
            {
            ISysInfoSetService _sysInfoSetService = pubFactory.GetService<ISysInfoSetService>();

            // The settings service is created on every poll, but the database context is opened
            // only inside the matching minute.
            if (DateTime.Now.ToString("HH:mm") == _time)
            {
                using (DbContext db = new DbContext(_conn))
                {
                    Logger.GetRoot().Info("正在重置储值卡余额...");
                    // A missing ValueCardResetDate converts to 0, which never equals a day of 1 to
                    // 31. A non-numeric value throws, and the loop logs the error.
                    if (_sysInfoSetService.GetItemValue("Parking", "ResetValueCardAmountMonthly") == "1" 
                        && Convert.ToInt32(_sysInfoSetService.GetItemValue("Parking", "ValueCardResetDate")) == DateTime.Now.Day)
                    {
                        //获取每张储值卡的最低金额
                        List<StoredLtdRset> lstStoredLimited = new List<StoredLtdRset>();

                        // The inner joins restrict the reset to cards with CardStatus 3 that also
                        // have a Park_CardInfo row. The left join leaves the reset amount null for
                        // cards whose car type is missing.
                        string strSql = @"     select a.CardNo,b.StoredLtdRsetAmount from Park_RechargeBalance a    
                                                        inner join Pub_CardInfo c on a.CardNo = c.CardNo and c.CardStatus = 3
                                                        inner join Park_CardInfo d on a.CardNo = d.CardNo
                                                        left join Park_CarType b on d.StoredLtdCarTypeID = b.CarTypeID";

                        DataTable dtStoredLimited = db.QueryTable(strSql);
                        if (dtStoredLimited != null && dtStoredLimited.Rows.Count > 0)
                        {
                            
                            foreach (DataRow row in dtStoredLimited.Rows)
                            {
                                var m = new StoredLtdRset();

                                if (DBNull.Value != row["CardNo"])
                                {
                                    m.CardNo = Convert.ToString(row["CardNo"]);
                                }
                                // A null amount leaves the default of 0, so that card's balance is
                                // set to 0.
                                if (DBNull.Value != row["StoredLtdRsetAmount"])
                                {
                                    m.StoredLtdRsetAmount = Convert.ToInt32(row["StoredLtdRsetAmount"]);
                                }
                                lstStoredLimited.Add(m);
                            }
                        }

                        //重置卡余额
                        if (lstStoredLimited.Count > 0)
                        {
                            foreach (StoredLtdRset c in lstStoredLimited)
                            {
                                // Each card gets its own UPDATE, so an error partway through
                                // leaves the earlier cards already reset.
                                db.Excute(string.Format("update park_RechargeBalance set Balance = {0} where CardNo = '{1}'",c.StoredLtdRsetAmount,EscapeSql(c.CardNo)));
                            }
                        }

                        Logger.GetRoot().Info("重置储值卡余额完成。");
                        
                    }
                }
          
            }
            }
        }

        public override void Stop()
        {
            try
            {
                // Any exception from Abort is swallowed, so Stop never throws.
                if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                    _thread.Abort();
            }
            catch
            {
            }
            
        }

        public override string GetStatus()
        {
            return _status;
        }

        protected override string Name
        {
            get { return "ResetStoredAmountJob"; }
        }

        /// <summary>
        /// Only single quotes are doubled, so O'Neil becomes O''Neil. A null value passes through
        /// as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }

    public class StoredLtdRset
    {
        public string CardNo { get; set; }

        public int StoredLtdRsetAmount { get; set; }
    }

}
