/*
 * Runs each SQL template from an XML file once per calendar day, filling in a cutoff date a
 * configured number of days back. The constructor loads the templates and the day count once. Run
 * starts a background thread that calls DoWork every ten minutes, and DoWork decides whether
 * today's pass is due. GetStatus returns the last error message and its time from _status.
 */
using PELVOTO.Common;
using PELVOTO.Common.Job;
using TordeNia.Common.Data;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace PELVOTO.Jobs
{
    public class DeleteHistoryDataJob : JobBase
    {
        private Thread _thread;
        private string _status;
        private IList<string> _sqlTemplates;
        private int _beforeDays = -1;
        /// <summary>
        /// Starting far in the past makes the first DoWork call see a new day and run.
        /// </summary>
        private DateTime _lastRunDate = new DateTime(1970, 1, 1);
        private string _conn;

        public DeleteHistoryDataJob(string args)
            : base(args)
        {
            string path = HttpContext.Current.Server.MapPath("~/");
            XDocument doc = XDocument.Load(Path.Combine(path, base.Args.config));
            // Every item element anywhere under the root gives one template, whose {0} receives
            // the cutoff date in DoWork.
            _sqlTemplates = doc.Root.Descendants("item").Select(i => (string)i.Value).ToList();

            var sql = "Select ItemValue from sys_infoset where systype='Parking' and ItemName='DeleteBeforeDays'";
            _conn = ConfigurationManager.AppSettings["DBConnection"];
            using (var db = new DbContext(_conn))
            {
                var data = db.GetSingle<string>(sql);
                // If the value is missing or not a number, TryParse leaves _beforeDays at 0, which
                // DoWork treats as off.
                int.TryParse(data, out _beforeDays);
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
                            Thread.Sleep(TimeSpan.FromMinutes(10));
                        }
                        catch (Exception ex)
                        {
                            _status = ex.Message + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                    }
                });
            _thread.Start();
        }

        private void DoWork()
        {
            DateTime now = DateTime.Now;
            // Counts under 30 skip every template, so at least 30 days of rows are kept.
            if (_beforeDays < 30)
                return;
            if (now.Date > _lastRunDate)
            {
                // The day is marked before the templates run, so a throw part way still counts the
                // day as done.
                _lastRunDate = now.Date;
                var lastDate = now.AddDays(-_beforeDays);
                using (var db = new DbContext(_conn))
                {
                    foreach (string template in _sqlTemplates)
                    {
                        // With _beforeDays at 90, each template gets the date 90 days before now,
                        // as yyyy-MM-dd.
                        string sql = string.Format(template, lastDate.ToString("yyyy-MM-dd"));
                        db.Excute(sql);
                    }
                }
            }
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

        protected override string Name
        {
            get { return "DeleteHistoryDataJob"; }
        }
    }
}
