/*
 * Copies HR user and department data and daily attendance summaries from the service layer into
 * tables reached through the TgDB connection string. Run starts three threads that loop
 * independently. User sync and department sync each upsert pending rows, mark them done through
 * the user service, then apply pending deletions, and pause _interval seconds between passes.
 * Punch-in sync checks the clock every minute and, only between 00:01 and 00:10, condenses the
 * previous day's access records into one row per person. Stop aborts the threads Run started; the
 * threads share the connection string and interval set by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using ALROREN.Pub;
using ALROREN.Pub.User;
using TordeNia.Common.Job;
using System.Threading;
using ALROREN.Center.Comm;
using tordenia.os.Util;
using TordeNia.Common.Data;
using ALROREN.Pub.Card;
using Logger = ALROREN.Center.Comm.Logger;

namespace ALROREN.Center.Jobs
{
    public class AcessReportJob : JobBase
    {

        protected override string Name
        {
            get
            {
                return "AcessReportJob";
            }
        }
        /// <summary>
        /// Connection string from the TgDB app setting; every DbContext in the three sync loops is
        /// opened with it.
        /// </summary>
        private string _conn;
        private string _status;
        /// <summary>
        /// Holds the threads started by Run so Stop can abort them; each Run call adds three more.
        /// </summary>
        private List<Thread> threadList = new List<Thread>();
        /// <summary>
        /// Pause between user and department sync passes in seconds, multiplied by 1000 before
        /// Thread.Sleep; the default 10 gives a 10-second pause.
        /// </summary>
        private int _interval = 10;

        public AcessReportJob(string args)
            : base(args)
        {
            // Args.interval is read only when the argument dictionary has an interval key;
            // otherwise the default stays.
            if (Dic.ContainsKey("interval"))
            {
                _interval = Args.interval;
            }
            _conn = ConfigurationManager.AppSettings["TgDB"];

        }

        /// <summary>
        /// Each call starts three new threads, so calling Run twice runs two copies of each sync
        /// loop.
        /// </summary>
        public override void Run()
        {
            Thread td = null;
            td = new Thread(UserInfoSync);
            td.Start();
            // Marked as background so the threads do not keep the process alive when it is
            // shutting down.
            td.IsBackground = true;
            threadList.Add(td);

            td = new Thread(DeptInfoSync);
            td.Start();
            td.IsBackground = true;
            threadList.Add(td);

            td = new Thread(PunchInSync);
            td.Start();
            td.IsBackground = true;
            threadList.Add(td);

        }



        /// <summary>
        /// Aborts every listed thread not already in the Aborted state. The list is not cleared, so
        /// aborted threads stay in it.
        /// </summary>
        public override void Stop()
        {
            if (threadList != null && threadList.Count > 0)
            {
                foreach (var thread in threadList)
                {
                    if (thread.ThreadState != ThreadState.Aborted)
                    {
                        thread.Abort();
                    }
                }
            }
        }

        public override string GetStatus()
        {
            return _status;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. a'b becomes
        /// a''b. Null stays null, which string.Format renders as an empty string, so the column
        /// receives ''. Numeric fields such as Gender and DeptID are formatted directly without
        /// this.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Each pass upserts every pending user into Pub_HR_User_Mid, then removes rows named by
        /// type-1 delete models. When the service reports no pending users, the loop is left and
        /// the thread ends; it does not resume within this job. An exception in a pass is logged
        /// and the loop continues after the pause.
        /// </summary>
        private void UserInfoSync()
        {
            while (true)
            {
                try
                {
                    var f = new PubFactory();
                    // The factory is disposed at the end of each pass, so a new factory and
                    // service are created every time.
                    using (f)
                    {
                    var _userService = f.GetService<IUserService>();
                    List<UserModel> users = _userService.GetUnloadUser();
                    if (users != null && users.Count != 0)
                    {
                        using (DbContext db = new DbContext(_conn))
                        {
                            foreach (var user in users)
                            {
                                string strsql1 = string.Format("SELECT COUNT(UserNo) FROM Pub_HR_User_Mid WHERE UserNo='{0}'", EscapeSql(user.UserNo));
                                // A count above zero means the user already has a row, so it is
                                // updated; otherwise a new row keyed by UserNo is inserted.
                                int i = db.GetSingle<int>(strsql1);

                                // In both branches LMDateTime is stamped with the local time at
                                // the moment the statement is built.
                                string strsql;
                                if (i > 0)
                                {
                                    strsql = string.Format("update Pub_HR_User_Mid set FstName = '{1}',Gender ={2},DeptName='{3}',DutyName='{4}',IdentityNo='{5}',Birthday='{6}',Mobile='{7}',LMDateTime='{8}',StructureName = '{9}',PostName = '{10}' where userno = '{0}'", EscapeSql(user.UserNo), EscapeSql(user.FstName), user.Gender, EscapeSql(user.DeptName), EscapeSql(user.Duty), EscapeSql(user.IdentityNo), EscapeSql(user.Birthday), EscapeSql(user.Mobile), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),EscapeSql(user.StructureName),EscapeSql(user.PostName));
                                }
                                else
                                {
                                    strsql = string.Format("insert into Pub_HR_User_Mid(UserNo,FstName,Gender,DeptName,DutyName,IdentityNo,Birthday,Mobile,LMDateTime,StructureName,PostName) values('{0}','{1}',{2},'{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}')", EscapeSql(user.UserNo), EscapeSql(user.FstName), user.Gender, EscapeSql(user.DeptName), EscapeSql(user.Duty), EscapeSql(user.IdentityNo), EscapeSql(user.Birthday), EscapeSql(user.Mobile), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),EscapeSql(user.StructureName),EscapeSql(user.PostName));
                                }
                                // The user is marked as synced through UpdateTgUserInfo only when
                                // the statement affected at least one row. A zero count leaves the
                                // user pending, so it is fetched again next pass, and the failure
                                // is logged with its UserNo.
                                if (db.Excute(strsql) > 0)
                                {
                                    _userService.UpdateTgUserInfo(user.UserNo);
                                }
                                else
                                {
                                    Logger.GetRoot().Error(string.Format("人员信息基础表同步失败！UserNo = {0}", user.UserNo));
                                }
                            }
                            // Deletions run only in passes that had pending users, because this
                            // block sits inside the non-empty branch. DeptInfoSync reads the same
                            // delete list and handles the type-2 entries.
                            var dels = _userService.GetDeleteModels();
                            if (dels != null && dels.Count > 0)
                            {
                                foreach (BrarivexDeleteModel delModel in dels)
                                {
                                    // Type-1 entries carry a UserNo in Id; other types are ignored
                                    // here.
                                    if (delModel.Type == 1)
                                    {
                                        db.Excute(string.Format("delete from Pub_HR_User_Mid where UserNo = '{0}'", EscapeSql(delModel.Id)));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // No pending users: the loop is left here without sleeping, and the thread
                        // returns.
                        break;
                    }
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged, prefixed with a millisecond timestamp;
                    // the loop then pauses and retries.
                    string msg = string.Format("{0} 人员信息基础表同步异常.{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ex.Message);
                    this.Log(msg);
                }
                Thread.Sleep(_interval * 1000);
            }
        }


        /// <summary>
        /// Follows the UserInfoSync pattern for departments. Each pending department is upserted
        /// into Pub_HR_Dept_Mid by DeptID and marked through UpdateDeptModel when a row was
        /// affected. Rows for type-2 delete models are then removed. A null or empty department
        /// list also ends this thread.
        /// </summary>
        private void DeptInfoSync()
        {
            while (true)
            {
                try
                {
                    var f = new PubFactory();
                    using (f)
                    {
                    var _userService = f.GetService<IUserService>();
                    List<DeptModel> users = _userService.GetdeDeptModels();
                    if (users != null && users.Count != 0)
                    {
                        using (DbContext db = new DbContext(_conn))
                        {
                            foreach (var user in users)
                            {
                                string strSql;
                                // DeptID is placed in the SQL unquoted, so it is written as its
                                // numeric text.
                                string strsql2 = string.Format("SELECT COUNT(*) FROM Pub_HR_Dept_Mid WHERE DeptID={0}", user.DeptID);
                                int i = db.GetSingle<int>(strsql2);
                                if (i > 0)
                                {
                                    strSql = string.Format("update Pub_HR_Dept_Mid set DeptName = '{1}',LMDateTime ='{2}' where DeptID = {0}", user.DeptID, EscapeSql(user.DeptName), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                }
                                else
                                {
                                    strSql = string.Format("insert into Pub_HR_Dept_Mid(DeptID,DeptName,LMDateTime) values({0},'{1}','{2}')", user.DeptID, EscapeSql(user.DeptName), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                }
                                if (db.Excute(strSql) > 0)
                                {
                                    _userService.UpdateDeptModel(user.DeptID);
                                }
                                else
                                {
                                    Logger.GetRoot().Error(string.Format("部门信息基础表同步失败！DeptID = {0}", user.DeptID));
                                }
                            }
                            var dels = _userService.GetDeleteModels();
                            if (dels != null && dels.Count > 0)
                            {
                                foreach (BrarivexDeleteModel delModel in dels)
                                {
                                    if (delModel.Type == 2)
                                    {
                                        // Id is placed unquoted, as a numeric DeptID.
                                        db.Excute(string.Format("delete from Pub_HR_Dept_Mid where DeptID = {0}", delModel.Id));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                    }
                }
                catch (Exception ex)
                {
                    string msg = string.Format("{0} 部门信息基础表同步异常.{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ex.Message);
                    this.Log(msg);
                }
                Thread.Sleep(_interval * 1000);
            }
        }


        /// <summary>
        /// Never exits. The outer loop checks the clock once a minute, and the inner loop runs a
        /// pass each minute while local time lies strictly between 00:01 and 00:10, so several
        /// passes can run in one night. Each pass condenses yesterday's access records into first
        /// and last morning and afternoon times per person. It then inserts one row per person into
        /// Acss_IoRecord_Mid.
        /// </summary>
        private void PunchInSync()
        {
            while (true)
            {
                string star = "00:01";
                string end = "00:10";
                // The window bounds are parsed as times on today's date; only TimeOfDay is kept.
                TimeSpan start = DateTime.Parse(star).TimeOfDay;
                TimeSpan end1 = DateTime.Parse(end).TimeOfDay;

                while (DateTime.Now.TimeOfDay > start && DateTime.Now.TimeOfDay < end1)
                {
                    Logger.GetRoot().Info("开始上传考勤");
                    var f = new PubFactory();
                    using (f)
                    {
                    ICardService _cardService = f.GetService<ICardService>();
                    // The report always covers yesterday, bounded by that date at 00:00:00 and
                    // 23:59:59.
                    DateTime dates = DateTime.Now.AddDays(-1);
                    string startDates = dates.ToString("yyyy-MM-dd 00:00:00");
                    string endDates = dates.ToString("yyyy-MM-dd 23:59:59");
                    try
                    {
                        // Each morning or afternoon boundary embeds the configured hour and minute
                        // numbers into a date format. The digits pass through as literal text
                        // without zero padding, so hour 8 and minute 5 give yesterday's date
                        // followed by 8:5:00. A non-numeric setting throws, and the pass is logged
                        // as failed.
                        string amStarttime = dates.ToString(string.Format("yyyy-MM-dd {0}:{1}:00", Convert.ToInt32(Config.Get("AmCheckStartHourinterval")), Convert.ToInt32(Config.Get("AmCheckStartMininterval"))));
                        string amEndtime = dates.ToString(string.Format("yyyy-MM-dd {0}:{1}:00", Convert.ToInt32(Config.Get("AmCheckEndHourinterval")), Convert.ToInt32(Config.Get("AmCheckEndMininterval"))));
                        string pmStarttime = dates.ToString(string.Format("yyyy-MM-dd {0}:{1}:00", Convert.ToInt32(Config.Get("PmCheckStartHourinterval")), Convert.ToInt32(Config.Get("PmCheckStartMininterval"))));
                        string pmEndtime = dates.ToString(string.Format("yyyy-MM-dd {0}:{1}:00", Convert.ToInt32(Config.Get("PmCheckEndHourinterval")), Convert.ToInt32(Config.Get("PmCheckEndMininterval"))));
                        // list holds access rows and userlists holds person names matched against
                        // each row's FstName. If either is null or empty, nothing is written in
                        // this pass.
                        var list = _cardService.GetBrarivexIoRecordModels(startDates, endDates, amStarttime, amEndtime, pmStarttime, pmEndtime);
                        var userlists = _cardService.GetUser(startDates, endDates, amStarttime, amEndtime, pmStarttime, pmEndtime);
                        if (list != null && list.Count != 0 && userlists != null && userlists.Count != 0)
                        {
                            foreach (var item in userlists)
                            {
                                BrarivexIoRecordModel uplodeModel = new BrarivexIoRecordModel();
                                List<DateTime> strAIoTime = new List<DateTime>();
                                List<DateTime> strPIoTime = new List<DateTime>();
                                foreach (var IoRecordModel in list)
                                {
                                    if (item == IoRecordModel.FstName)
                                    {
                                        // A null time, or one that formats as 1900-01-01 00:00:00,
                                        // counts as no punch and is skipped.
                                        if (IoRecordModel.AmIoTime.HasValue && IoRecordModel.AmIoTime.Value.ToString("yyyy-MM-dd HH:mm:ss") != "1900-01-01 00:00:00")
                                            strAIoTime.Add(IoRecordModel.AmIoTime.Value);
                                        if (IoRecordModel.PmIoTime.HasValue && IoRecordModel.PmIoTime.Value.ToString("yyyy-MM-dd HH:mm:ss") != "1900-01-01 00:00:00")
                                            strPIoTime.Add(IoRecordModel.PmIoTime.Value);
                                        // Profile fields are copied from matching rows while any
                                        // of DeptName, DutyName, IdentityNo or UserNo is still
                                        // empty. Birthday is copied along but does not decide when
                                        // the copying stops.
                                        if (string.IsNullOrEmpty(uplodeModel.DeptName) || string.IsNullOrEmpty(uplodeModel.DutyName) || string.IsNullOrEmpty(uplodeModel.IdentityNo) || string.IsNullOrEmpty(uplodeModel.UserNo))
                                        {
                                            uplodeModel.DeptName = IoRecordModel.DeptName;
                                            uplodeModel.DutyName = IoRecordModel.DutyName;
                                            uplodeModel.IdentityNo = IoRecordModel.IdentityNo;
                                            uplodeModel.Birthday = IoRecordModel.Birthday;
                                            uplodeModel.UserNo = IoRecordModel.UserNo;
                                        }
                                    }
                                }
                                // A person with no usable morning or afternoon time gets no row,
                                // but their records are still marked through
                                // UpdateIoRecordByFstname.
                                if (strAIoTime.Count == 0 && strPIoTime.Count == 0)
                                {

                                    _cardService.UpdateIoRecordByFstname(item);

                                    continue;
                                }
                                // Times not found stay null and end up as empty strings in the SQL
                                // text.
                                string strAIoTimeFst = null;
                                string strAIoTimeLst = null;
                                string strPIoTimeFst = null;
                                string strPIoTimeLst = null;
                                if (strAIoTime != null && strAIoTime.Count == 1)
                                {
                                    strAIoTimeFst = strAIoTime[0].ToString("yyyy-MM-dd HH:mm:ss");
                                    strAIoTimeLst = strAIoTime[0].ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                if (strPIoTime != null && strPIoTime.Count == 1)
                                {
                                    strPIoTimeFst = strPIoTime[0].ToString("yyyy-MM-dd HH:mm:ss");
                                    strPIoTimeLst = strPIoTime[0].ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                // With several punches the list is sorted ascending, so the
                                // earliest comes first and the latest last. For example, morning
                                // times 08:05, 07:58 and 08:01 give 07:58 and 08:05.
                                if (strAIoTime != null && strAIoTime.Count > 1)
                                {
                                    strAIoTime.Sort();
                                    strAIoTimeFst = strAIoTime.First().ToString("yyyy-MM-dd HH:mm:ss");
                                    strAIoTimeLst = strAIoTime.Last().ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                if (strPIoTime != null && strPIoTime.Count > 1)
                                {
                                    strPIoTime.Sort();
                                    strPIoTimeFst = strPIoTime.First().ToString("yyyy-MM-dd HH:mm:ss");
                                    strPIoTimeLst = strPIoTime.Last().ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                // A new connection is opened for each person.
                                using (DbContext db = new DbContext(_conn))
                                {
                                    string strsql = string.Format("insert into Acss_IoRecord_Mid(DeptName,DutyName,FstName,IdentityNo,Birthday,AmFirstIoTime,AmLastIoTime,PmFirstIoTime,PmLastIoTime,UserNo) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}')", EscapeSql(uplodeModel.DeptName), EscapeSql(uplodeModel.DutyName), EscapeSql(item), EscapeSql(uplodeModel.IdentityNo), EscapeSql(uplodeModel.Birthday), strAIoTimeFst, strAIoTimeLst, strPIoTimeFst, strPIoTimeLst, EscapeSql(uplodeModel.UserNo));
                                    int result = db.Excute(strsql);
                                    // Only after the insert succeeds are the times recorded
                                    // through InsertAcssIorecord, logged, and the person's records
                                    // marked. A failed insert leaves them unmarked and writes no
                                    // log line.
                                    if (result > 0)
                                    {
                                        _cardService.InsertAcssIorecord(item, strAIoTimeFst, strAIoTimeLst, strPIoTimeFst, strPIoTimeLst);
                                        Logger.GetRoot().Info(string.Format("唐钢考勤成功上传的数据：FstName={0}，AmFirstIoTime={1}，AmLastIoTime={2}，PmFirstIoTime={3}，PmLastIoTime={4}", item, strAIoTimeFst, strAIoTimeLst, strPIoTimeFst, strPIoTimeLst));
                                        _cardService.UpdateIoRecordByFstname(item);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception skips the rest of this pass, including any persons not yet
                        // handled; the next pass a minute later starts over.
                        string msg = string.Format("{0} 打卡基础信息同步异常.{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ex.Message);
                        this.Log(msg);
                    }
                    }
                    Thread.Sleep(60 * 1000);
                }
                // Outside the window, the clock is rechecked once a minute.
                Thread.Sleep(60 * 1000);
            }
        }
    }
}
