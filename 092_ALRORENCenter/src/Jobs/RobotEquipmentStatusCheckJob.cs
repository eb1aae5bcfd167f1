/*
 * A background job that repeatedly finds unattended workstations whose last response is older than
 * a time window and updates their status through ILCDStationService. Run starts one background
 * thread that loops forever, running DoWork on every pass and sleeping _interval milliseconds
 * afterwards. DoWork builds a cutoff of now minus _validTime minutes, asks the service for the
 * workstations that timed out against it, then logs and updates each one. A failure is caught in
 * the loop, written to _status, the job log and the root logger, and the loop carries on.
 */
using System;
using System.Threading;
using TordeNia.Common.Job;
using TordeNia.Common.Extensions;
using CA.Park.LCD;
using ALROREN.Center.Comm;

namespace ALROREN.Center.Jobs
{
    public class RobotEquipmentStatusCheckJob : JobBase
    {
        private Thread _thread;
        private string _status;
        /// <summary>
        /// Passed straight to Thread.Sleep, so a configured interval is read as milliseconds: 60000
        /// means one minute.
        /// </summary>
        private int _interval = 60000;//检查间隔，一分钟
        /// <summary>
        /// In minutes: it is subtracted from the current time to build the cutoff.
        /// </summary>
        private int _validTime = 10;////响应（上次更新时间）有效时间,十分钟
        protected override string Name
        {
            get
            {
                return "RobotEquipmentStatusCheckJob";
            }
        }

        public RobotEquipmentStatusCheckJob(string args)
            : base(args)
        {
            if (Dic.ContainsKey("interval"))
                this._interval = this.Args.interval;
            if (Dic.ContainsKey("validTime"))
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
                        // Only failures set _status, so GetStatus shows the last error until
                        // another one replaces it.
                        _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(string.Format("RobotEquipmentStatusCheckJob:{0}\t\t{1}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
                        Logger.GetRoot().Error(string.Format("RobotEquipmentStatusCheckJob: {0}", msg));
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

        /// <summary>
        /// 实现检查定时检查所有无人值守工作站修改在线状态的方法
        /// 
        /// 1、查询最近10分钟无响应的无人值守工作站。
        /// 2、将它们的在线状态置为“无响应”
        /// </summary>
        private void DoWork()
        {
            using (CA.Park.ParkFactory factory = new Park.ParkFactory())
            {
                CA.Park.LCD.ILCDStationService service = factory.GetService<CA.Park.LCD.ILCDStationService>();
                // With _validTime 10 and a check at 10:30, the cutoff is 10:00.
                DateTime checkTime = DateTime.Now.AddMinutes(-_validTime);
                var list = service.GetCheckTimeoutWorkStations(checkTime);
                // The completion line is logged only when at least one workstation was found.
                if (list != null && list.Count > 0)
                {
                    foreach (var item in list)
                    {
                        ALROREN.Center.Comm.Logger.GetRoot().Info(string.Format("无人值守机器人【{0}】响应超时被认定为无人值守机器人软件未开启...", item.ControllerNo));
                        // An exception here ends the rest of this pass; the workstations not yet
                        // updated are found again on the next pass.
                        service.UpdateWorkStationStatus(item);
                    }
                    ALROREN.Center.Comm.Logger.GetRoot().Info("无人值守机器人状态检查工作处理完成。");
                }
            }
        }
    }
}
