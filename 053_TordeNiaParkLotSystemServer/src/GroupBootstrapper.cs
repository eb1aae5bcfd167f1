/*
 * Drives the periodic refresh of grouped zone LEDs. The constructor keeps the accept handler and
 * creates a GroupProcess. When client-driven LED refresh is enabled, Run starts a repeating timer
 * whose ticks pass a null package to that process until IsClose is set. Stop moves both statuses
 * through ShutingDown to Shutdown and halts the timer.
 */
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Handlers;

namespace TordeNia.ParkLotSystem.Server
{
    public class GroupBootstrapper : Bootstrapper
    {
        private IAcceptChange _accept;

        private IProcess _customProcess;

        public override IAcceptChange Accept
        {
            get
            {
                return _accept;
            }
        }

        private System.Timers.Timer LEDTimer = null;

        public GroupBootstrapper(IAcceptChange accept)
        {
            _accept = accept;
            _customProcess = BuildProcess();
        }
        private IProcess BuildProcess()
        {
            var process = new GroupProcess();
            return process;
        }
        public override void Run()
        {
            Status = SystemStatus.Ready;
            if (Settings.EnableClientDriveLED && Settings.EnableClientDriveLEDInterval > 0)
            {
                _customProcess.Status = SystemStatus.Run;
                Log.Info("启动区域分组LED实时刷新设备状态线程");

                if (LEDTimer == null)
                {
                    LEDTimer = new System.Timers.Timer();
                }
                // GroupLedRefreshInterval is in seconds, so 5 gives 5000 ms; it must be positive,
                // because Timer.Interval rejects values of zero or less.
                LEDTimer.Interval = 1000 * Settings.GroupLedRefreshInterval;
                LEDTimer.Enabled = true;
                LEDTimer.Elapsed += new System.Timers.ElapsedEventHandler(EnableClientDriveLEDIntervalStart);
                LEDTimer.AutoReset = true;
            }
            Status = SystemStatus.Run;
        }

        /// <summary>
        /// Raised on a thread-pool thread at every interval; with AutoReset on, a slow Process call
        /// can overlap the next tick.
        /// </summary>
        private void EnableClientDriveLEDIntervalStart(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (IsClose)
            {
            }
            else
                _customProcess.Process(null);
        }

        public void Stop()
        {
            try
            {
                Status = SystemStatus.ShutingDown;
                _customProcess.Status = SystemStatus.ShutingDown;
                if (LEDTimer != null)
                {
                    LEDTimer.Stop();
                }
                Status = SystemStatus.Shutdown;
                Log.Debug("关闭区域引导。");

            }
            catch (System.Exception ex)
            {
                Log.Error("关闭区域引导时出现异常：", ex);
            }
        }
    }
}
