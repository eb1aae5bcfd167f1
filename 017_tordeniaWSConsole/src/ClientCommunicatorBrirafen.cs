/*
 * Imports missing people from the park's sync source into the local user store on a background
 * thread, once the current hour equals the configured upload hour. StartProcess runs the base
 * communicator's startup and then starts UserinfoSync, which polls the communicator's Status and
 * exits once it becomes STOPED. Each pass reads open dates, then the people opened on each date,
 * and inserts only those whose number is not already stored. Results go through WriteInfo and
 * WriteError to both the file log and the LogListView. GetPlateColor separately maps a
 * plate-colour character to a numeric code.
 */
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Brirafen;
using tordenia.os.Park;
using tordenia.os.Park.Brirafen;
using tordenia.os.Pub.Dept;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Adds the people-sync worker on top of the default communicator; the thread it starts is kept
    /// in threadList.
    /// </summary>
    internal class ClientCommunicatorBrirafen : ClientCommunicatorDefault
    {
        // the file log its Write helpers write to (the root logger, as the other communicators use)
        private static readonly log4net.ILog Log = Logger.GetRoot();
        /// <summary>
        /// 线程列表
        /// </summary>
        private List<Thread> threadList = new List<Thread>();


        /// <summary>
        /// The ip and port only go to the base communicator; this class adds no connection state of
        /// its own.
        /// </summary>
        public ClientCommunicatorBrirafen(string ip, int port) :
            base(ip, port)
        {
        }

        /// <summary>
        /// 开启人员信息同步线程
        /// </summary>
        protected override void StartProcess()
        {
            //开启数据发送线程
            base.StartProcess();
            // The base threads must already be running, because UserinfoSync watches the Status
            // they keep.
            Thread workThread = null;
            //开启人员信息同步线程
            workThread = new Thread(this.UserinfoSync);
            workThread.Start();
            // IsBackground is set after Start, which the runtime permits. It lets the process exit
            // without waiting for this loop.
            workThread.IsBackground = true;
            this.threadList.Add(workThread);
        }

        /// <summary>
        /// 从同步表中同步人员信息到人员库
        /// </summary>
        private void UserinfoSync()
        {
            //计数器
            int timeCount = 0;
            //人员信息同步的间隔
            int interval = BrirafenConfig.UserinfoSyncInterval * 1000;
            //空闲标志
            bool isClientIdle = true;
            // The services are resolved once and reused on every pass of the loop.
            BrirafenService brirafenService = ObjectFactory.GetService<BrirafenService>();
            UserService userService = ObjectFactory.GetService<UserService>();
            DeptService deptService = ObjectFactory.GetService<DeptService>();

            while (this.Status != CommunicatorStatus.STOPED)
            {
                // The upload hour is read again on every pass, so a config change takes effect
                // without a restart.
                var time = BrirafenConfig.UploadTime;
                // isClientIdle starts true, so the first pass skips this wait. After a sync it is
                // false and stays false, so later passes wait here until timeCount reaches
                // interval, in 200 ms steps. For example, an interval of 60 s is 60000 ms, or 300
                // sleeps.
                while (!isClientIdle && this.Status != CommunicatorStatus.STOPED && timeCount < interval)
                {
                    Thread.Sleep(200);
                    timeCount += 200;
                }
                //如果线程退出status会变成STOPED
                if (this.Status == CommunicatorStatus.STOPED)
                {
                    break;
                }

                // During the upload hour a sync runs, then the wait above repeats it every
                // interval. Outside that hour timeCount stays at or above interval, so the wait is
                // skipped and the loop polls every 200 ms until the hour comes round.
                if (DateTime.Now.Hour == time)
                {
                    timeCount = 0;
                    isClientIdle = false;

                    List<BrirafenOpendate> opendates = new List<BrirafenOpendate>();

                    List<BrirafenUserinfo> userinfos = new List<BrirafenUserinfo>();

                    //获取开户时间
                    try
                    {
                        // If this throws, or returns nothing and the empty-list exception is
                        // raised, the error is logged. opendates then stays empty, so the loop
                        // below does nothing on this pass.
                        opendates = brirafenService.GetBrirafenOpendate();

                        if (!opendates.Any())
                        {
                            throw new Exception("人员信息的开户时间为空");
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteError("获取示例园区人员信息时出现错误。", ex);
                    }

                    try
                    {
                        // Any exception here, from a query or an insert, ends the rest of this
                        // pass. It is logged at the catch below, and the next pass retries.
                        foreach (var item in opendates)
                        {
                            userinfos = brirafenService.GetBrirafenUserinfos(item.OpenDate);
                            if (userinfos.Any())
                            {
                                foreach (var item2 in userinfos)
                                {
                                    // The user number is the duplicate key, so people already
                                    // stored are never updated. Only new ones are inserted.
                                    if (!userService.IsExistFromUserno(item2.Accnum))
                                    {
                                        var deptInfo = deptService.GetDeptFromDeptName(item2.AccDepName);
                                        var userInfo = new UserModel();
                                        // When no department matches the name, the user is
                                        // inserted with no DeptID or DeptName.
                                        if (deptInfo != null)
                                        {
                                            userInfo.UserNo = item2.Accnum;
                                            userInfo.FstName = item2.AccName;
                                            userInfo.Gender = item2.Sex;
                                            userInfo.IdentityNo = item2.IdNo;
                                            userInfo.DeptID = deptInfo.DeptID;
                                            userInfo.DeptName = item2.AccDepName;
                                        }
                                        else
                                        {
                                            userInfo.UserNo = item2.Accnum;
                                            userInfo.FstName = item2.AccName;
                                            userInfo.Gender = item2.Sex;
                                            userInfo.IdentityNo = item2.IdNo;
                                        }
                                        userInfo.Mobile = item2.PhoneNo;
                                        userInfo.IdentityType = "1";
                                        userInfo.OperDate = DateTime.Now;
                                        userInfo.CreateDate = DateTime.Now;
                                        userInfo.Birthday = DateTime.Now;
                                        var b = userService.InsertUserInfo(userInfo);
                                        if (b)
                                        {
                                            WriteInfo($"同步示例园区人员信息成功：人员姓名={item2.AccName},部门名称={item2.AccDepName}");
                                        }
                                        else
                                        {
                                            WriteError($"同步示例园区人员信息失败：人员姓名={item2.AccName},部门名称={item2.AccDepName}");
                                        }
                                    }

                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteError("同步示例园区人员信息发生异常", ex);
                    }

                }
                else
                {
                    Thread.Sleep(200);
                }

            }
        }

        /// <summary>
        /// 记录错误信息
        /// </summary>
        /// <param name="str"></param>
        private void WriteError(string str, Exception ex = null)
        {
            //为null时默认为空字符串
            str = str ?? "";
            // A message that is null or blank and has no exception is dropped.
            if (string.IsNullOrWhiteSpace(str) && ex == null)
                return;

            if (ex == null)
            {
                // Frame 1 is the method that called WriteError, so the file log line is prefixed
                // with "(Method:line)". The line number is 0 when no debug symbols are present.
                StackFrame stFrame = new StackTrace(true).GetFrame(1);
                var constr = $"({stFrame.GetMethod().Name}:{stFrame.GetFileLineNumber()})";

                Log.Error(constr + str);
                this.LogListView.Error(LogType.PROCESS, str);
            }
            else
            {
                // The inner exception is logged when there is one, otherwise the exception itself.
                // This branch adds no caller prefix.
                Log.Error(str + " : ", ex.InnerException ?? ex);
                this.LogListView.Error(LogType.PROCESS, str + " : ", ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// 记录信息消息
        /// </summary>
        /// <param name="str"></param>
        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                return;

            // Uses the same caller prefix as WriteError, but only in the file log. The list view
            // gets the bare text.
            StackFrame stFrame = new StackTrace(true).GetFrame(1);
            var constr = $"({stFrame.GetMethod().Name}:{stFrame.GetFileLineNumber()})";

            Log.Info(constr + str);
            this.LogListView.Info(LogType.INFO, str);
        }

        /// <summary>
        /// 转换车牌颜色码值
        /// </summary>
        /// <param name="plateColor">原车牌颜色码值</param>
        /// <returns></returns>
        private string GetPlateColor(string plateColor)
        {
            //0 蓝色 1 黄色  2 黑色  3白色  4绿色
            string result = "";
            // The mapping follows the code table noted above. For example, "黄" gives "1", and any
            // other input, including null, gives "".
            switch (plateColor)
            {
                case "蓝":
                    result = "0";
                    break;
                case "黄":
                    result = "1";
                    break;
                case "黑":
                    result = "2";
                    break;
                case "白":
                    result = "3";
                    break;
                case "绿":
                    result = "4";
                    break;
                default:
                    break;
            }
            return result;
        }
    }
}
