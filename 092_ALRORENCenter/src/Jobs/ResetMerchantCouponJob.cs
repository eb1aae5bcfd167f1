/*
 * Runs a background loop that checks the local clock and, in the minute matching the configured
 * HH:mm time, resets merchants' discount time and amount balances in Park_BusinessSet to their
 * reset values. Monthly merchants (ResetCycle '2') are reset only when the day of the month equals
 * their ResetData. Daily merchants (ResetCycle '1' or null) are reset on every matching run. Run
 * starts the thread, and BusinessRest carries each monthly row's ID and day from the query to the
 * update loop.
 */
using TordeNia.Common.Data;
using ALROREN.Center.Comm;
using TordeNia.Common.Job;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Threading; 

namespace ALROREN.Center.Jobs
{
    public class ResetMerchantCouponJob : JobBase
    {
        private Thread _thread;
        private string _status;
        private string _conn;
        /// <summary>
        /// A sleep of 32000 ms is shorter than a minute, so the matching minute passes the check
        /// once or twice, for example at 01:00:05 and again at 01:00:37.
        /// </summary>
        private int _interval = 32000;
        private string _time = "01:00";

        public ResetMerchantCouponJob(string args)
            : base(args)
        {
            _conn = ConfigurationManager.AppSettings["DBConnection"];

            // The override must use the 24-hour, zero-padded HH:mm form, because DoWork compares
            // it as a string.
            if (base.Args.time != null)//重写相关配置参数
            {
                this._time = base.Args.time;
            } 
        }

        public override void Run()
        {
            _thread = new Thread(new ThreadStart(() =>
                {
                    while (true)
                    {
                        try
                        { 
                            DoWork();

                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Error("重置指定商家的消费折扣值时出现错误：", ex);
                        }
                        // The loop sleeps after a failure as well, so an exception delays the next
                        // check by the same interval.
                        Thread.Sleep(_interval);
                    }
                }));
            _thread.Start();
            Logger.GetRoot().Info("重置指定商家的消费折扣值的工作启动了。");

        }

        private void DoWork()
        {
            // The comparison is on strings in local time, so a configured "1:00" never matches the
            // formatted "01:00".
            if (DateTime.Now.ToString("HH:mm") == _time)
            {
                using (var DB = new DbContext(this._conn))
                    { 
                        List<BusinessRest> ListBusinessRest = new List<BusinessRest>();

                        DataTable dt = DB.QueryTable(" select BusinessID,ResetData from Park_BusinessSet where ResetCycle = '2' and resetFlag = 1");
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                BusinessRest Business = new BusinessRest();
                                // A null column leaves the field at 0. A ResetData of 0 never
                                // equals DateTime.Now.Day (1 to 31), so that row is never reset.
                                if (!DBNull.Value.Equals(dr["BusinessID"]))
                                {
                                    // Convert.ToInt16 throws for IDs above 32767. The exception
                                    // ends this DoWork call, which skips the daily reset below,
                                    // and the Run loop logs it.
                                    Business.BusinessID = Convert.ToInt16(dr["BusinessID"]);
                                }

                                if (!DBNull.Value.Equals(dr["ResetData"]))
                                {
                                    Business.ResetData = Convert.ToInt32(dr["ResetData"]);
                                }
                                ListBusinessRest.Add(Business);
                            }
                        }

                        if (ListBusinessRest.Count > 0)
                        {
                            foreach (var item in ListBusinessRest)
                            {
                                // A ResetData of 31 matches only in months that have 31 days.
                                if (DateTime.Now.Day == item.ResetData)
                                {
                                    Logger.GetRoot().Info("正在每月重置指定商家的消费折扣值...");
                                    // 更新重置指定商家或优惠券使用的消费折扣
                                    string sql = string.Format(" UPDATE Park_BusinessSet SET DiscountTimeBalance = ISNULL(ResetTimeValue,0),DiscountAmountBalance = ISNULL(ResetMoneyValue,0) WHERE BusinessID = {0} ", item.BusinessID);
                                    DB.Excute(sql, -1);
                                    Logger.GetRoot().Info("每月更新重置指定商家的消费折扣值完成。");
                                }
                            }

                        }
                        Logger.GetRoot().Info("正在每日重置指定商家的消费折扣值...");
                        // 更新重置指定商家或优惠券使用的消费折扣
                        string sqlDay = " UPDATE Park_BusinessSet SET DiscountTimeBalance = ISNULL(ResetTimeValue,0),DiscountAmountBalance = ISNULL(ResetMoneyValue,0) WHERE resetFlag = 1 and isnull(ResetCycle,'1') = '1' ";
                        // This update has no day check, so it runs at each matching time
                        // regardless of the monthly results above.
                        DB.Excute(sqlDay, -1);
                        Logger.GetRoot().Info("每日更新重置指定商家的消费折扣值完成。");

                    }
            }
        }

        protected override string Name
        {
            get { return "ResetMerchantCouponJob"; }
        }

        public override void Stop()
        {
            try
            {
                if (_thread != null && _thread.ThreadState != System.Threading.ThreadState.Aborted)
                    _thread.Abort();
            }
            catch { }
        }

        public override string GetStatus()
        {
            return _status;
        }
    }

    public class BusinessRest
    {
        private short _BusinessID;
        public short BusinessID
        {
            get { return _BusinessID; }
            set { this._BusinessID = value; }
        }

        private int _ResetData;
        public int ResetData
        {
            get { return _ResetData; }
            set { this._ResetData = value; }
        }
    }
}
