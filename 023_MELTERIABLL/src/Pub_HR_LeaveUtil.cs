/*
 * Runs one background thread that, whenever the clock shows a configured time of day, loads leave
 * records and updates attendance from them, once per user per run. StartProcessLeave starts the
 * thread behind a static flag. ProcessLeave then loops for the life of the process, reading the
 * trigger time through the cached ProcessLeaveTime.
 */
using System;
using System.Linq;
using MELTERIA.Entity;
using MELTERIA.Unity;
using MELTERIA.Unity.Common;

namespace MELTERIA.BLL
{
    /// <summary>
    /// 学生请假类。
    /// </summary>
    public class Pub_HR_LeaveUtil
    {
        /// <summary>
        /// 处理请假的时间。
        /// </summary>
        private static string ProcessLeaveTime {
            get {
                // The time is read from configuration on first use and cached, so later
                // configuration changes are not seen.
                if (_processLeaveTime == null) {
                    _processLeaveTime = ConfigFile.Get("Leave.Process.Time");
                    if (string.IsNullOrEmpty(_processLeaveTime)) {
                        _processLeaveTime = "00:00:01";
                    }
                }
                return _processLeaveTime;
            }            
        }

        /// <summary>
        /// 开始定时处理学生请假的线程。
        /// </summary>
        public static void StartProcessLeave()
        {
            if (_processingLeave) {
                return;
            }
            _processingLeave = true;
            var pt = new System.Threading.Thread(ProcessLeave);
            // A background thread does not keep the process alive when the other threads end.
            pt.IsBackground = true;
            pt.Name = "ProcessLeave";
            pt.Start();
        }

        /// <summary>
        /// 开始定时处理学生请假线程的方法。
        /// </summary>
        private static void ProcessLeave()
        {
            Logger.Info(string.Format("开始定时处理学生请假[{0}]。", ProcessLeaveTime));
            while (true) {
                System.Threading.Thread.Sleep(500);
                // The setting must be exactly HH:mm:ss with leading zeros, e.g. 08:30:00; 8:30:00
                // never equals the formatted clock.
                if (DateTime.Now.ToString("HH:mm:ss") != ProcessLeaveTime) {
                    continue;
                }
                try {
                    //处理请假
                    var leefList = Pub_HR_Leave.Instance().Search(null, true);
                    if (leefList == null || leefList.Count == 0) {
                        continue;
                    }

                    
                    foreach (var leave in leefList) {
                        if (leave.HasDone) {
                            continue;
                        }
                        //用户的请假
                        var leaves = leefList.Where(a => a.UserNo == leave.UserNo).ToList();
                        // A leave covering the current moment is preferred, otherwise the user's
                        // first leave is used, and only one leave is passed to UpdateAttendance.
                        var units = leaves.Where(a => a.StartTime <= DateTime.Now && DateTime.Now <= a.EndTime);
                        if (units.Any()) {
                            Pub_HR_Leave.Instance().UpdateAttendance(units.First());
                        } else {
                            Pub_HR_Leave.Instance().UpdateAttendance(leaves.First());
                        }
                        // 已经处理的请假信息修改状态
                        foreach (var vacationInfo in leaves) {
                            vacationInfo.HasDone = true;
                        }  
                        
                    }

                   
                } catch (Exception ex) {
                    // Errors are logged and the loop continues.
                    Logger.Error("定时处理学生请假时出现错误。", ex);
                }
            }
        }


      

        private static bool _processingLeave = false; //正在处理请假的标识
        private static string _processLeaveTime = null; //处理请假的时间

      
    }
}
