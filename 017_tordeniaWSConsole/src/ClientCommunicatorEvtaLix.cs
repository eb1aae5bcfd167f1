/*
 * Runs the default communicator and, alongside it, a thread that periodically uploads the parking
 * lot's available and total space counts to EvtaLix. StartProcess launches that thread before the
 * base processes start. The thread registers itself in RunningProcesses, loops until Status
 * becomes Stopped, and then removes itself. Each cycle reads the realtime spaces from AreaService
 * and retries a failed upload up to PackageRetryNumber times, waiting PackageRetryInterval seconds
 * between tries.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Packages;
using System.Timers;
using System.Threading;
using tordenia.os.Park.Area;
using tordenia.os.Custom.EvtaLix;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Runs the default communicator and adds a background thread that pushes the real-time
    /// free-space count to EvtaLix.
    /// </summary>
    public class ClientCommunicatorEvtaLix : ClientCommunicatorDefault
    {
        public ClientCommunicatorEvtaLix(string ip, int port)
            : base(ip, port)
        {
        }

        /// <summary>
        /// The body is empty and base is not called, so server responses get no handling in this
        /// class.
        /// </summary>
        protected override void DoServerResponse(tordenia.os.Communicator.Packages.Package reqPackage, ServerResPackage resPackage)
        {
        }

        protected override void StartProcess()
        {
            Thread _thread = null;
            // A new Thread defaults to a foreground thread. It ends only when its loop sees Status
            // become Stopped.
            _thread = new Thread(UploadRealtimeSurplusCar);
            _thread.Start();

            base.StartProcess();
        }

        private void UploadRealtimeSurplusCar()
        {
            RunningProcesses.Add("UploadRealtimeSurplusCar");
            bool _isFirst = true;

            // The config value is in seconds and is converted to milliseconds. For example, 30
            // becomes 30000, which the wait loop covers in 150 sleeps of 200 ms.
            int realtimeCarNumInterval = EvtaLixConfig.UploadRealtimeCarNumInterval * 1000;

            int sleepTime = 0;

            var _areafacade = ObjectFactory.GetService<AreaService>();

            var EvtaLixFacade = ObjectFactory.GetService<EvtaLixService>();

            while (Status != tordenia.os.Communicator.Communicate.CommunicatorStatus.Stopped)
            {
                // The first pass skips the wait so a count is uploaded right away. Later passes
                // sleep in 200 ms slices so that a stop is noticed within about 200 ms instead of
                // after a full interval.
                while (_isFirst == false && Status != tordenia.os.Communicator.Communicate.CommunicatorStatus.Stopped && sleepTime < realtimeCarNumInterval)
                {
                    Thread.Sleep(200);
                    sleepTime += 200;
                }

                // This re-check after the wait keeps a stopped communicator from doing one last
                // upload.
                if (Status == tordenia.os.Communicator.Communicate.CommunicatorStatus.Stopped) break;

                sleepTime = 0;
                _isFirst = false;
                AreaParamsModel areaModel = null;
                try
                {
                    areaModel = _areafacade.GetRealtimeSpaces();
                }
                catch (Exception ex)
                {
                    // When the read fails, areaModel stays null, the retry loop below is skipped,
                    // and the next attempt comes one interval later.
                    Logger.GetRoot().Error("获取停车场实时剩余车位时出现错误。", ex);
                    LogListView.Error(tordenia.os.Util.LogType.Park, "获取停车场实时剩余车位时出现错误。");
                }

                WSResult wsResult = null;
                int delaytimes = 0;
                // This loop makes one attempt plus retries, and it leaves on success or once the
                // retry limit is passed.
                while (areaModel != null)
                {
                    Logger.GetRoot().Info(string.Format("停车场编号:[parkId={0}],正在上传停车场实时剩余车位数[surplus={1}]......", Config.ParkID, areaModel.Available));
                    LogListView.Info(tordenia.os.Util.LogType.Park, string.Format("停车场编号:[parkId={0}],正在上传停车场实时剩余车位数[surplus={1}]......", Config.ParkID, areaModel.Available));

                    try
                    {
                        wsResult = EvtaLixFacade.UploadRealtimeSurplusCar(Config.ParkID, areaModel.Available, areaModel.Total);
                    }
                    catch (Exception ex)
                    {
                        // An exception is turned into a result with status "0" and the exception
                        // message, so it takes the same failure path as a rejected upload.
                        wsResult = new WSResult("0", ex.Message);
                    }

                    if (wsResult != null && wsResult.Status == "1")
                    {
                        Logger.GetRoot().Info(string.Format("上传停车场实时剩余车位成功。"));
                        LogListView.Info(LogType.Park, string.Format("上传停车场实时剩余车位成功。"));
                        break;
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传停车场实时剩余车位失败：{0}", wsResult == null ? "" : wsResult.Msg));
                    }

                    delaytimes++;
                    // delaytimes counts failures. With PackageRetryNumber 3, the fourth failure
                    // gives 4 > 3 and stops, so there are four attempts in all. A value of zero or
                    // less means no retries.
                    if (ServerConfig.PackageConfig.PackageRetryNumber <= 0 || delaytimes > ServerConfig.PackageConfig.PackageRetryNumber)
                    {
                        LogListView.Error(LogType.Park, string.Format("上传停车场实时剩余车位失败：{0}", wsResult == null ? "" : wsResult.Msg));
                        break;
                    }
                    int delaytime = 0;
                    // The pause between retries is PackageRetryInterval seconds, slept in 200 ms
                    // steps that end early on Stopped. An interval of zero or less retries with no
                    // pause.
                    while (ServerConfig.PackageConfig.PackageRetryInterval > 0 && ServerConfig.PackageConfig.PackageRetryInterval * 1000 > delaytime)
                    {
                        if (Status == tordenia.os.Communicator.Communicate.CommunicatorStatus.Stopped) break;
                        Thread.Sleep(200);
                        delaytime += 200;
                    }
                    Logger.GetRoot().Error(string.Format("上传停车场实时剩余车位失败，重试中[{0}]......", delaytimes));
                    LogListView.Error(LogType.Park, string.Format("上传停车场实时剩余车位失败，重试中[{0}]......", delaytimes));
                }
            }
            Logger.GetRoot().Debug("退出线程UploadRealtimeSurplusCar。");
            RunningProcesses.Remove("UploadRealtimeSurplusCar");
        }
    }
}
