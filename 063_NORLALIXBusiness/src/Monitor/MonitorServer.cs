/*
 * Runs the gate monitoring service as one shared instance. Start sets Opened and launches threads
 * that receive and process platform packets, push the current time to every channel controller at
 * an interval, read the temperature screening settings and start the temperature monitor, and run
 * the gate notify work. The loops poll Opened, so clearing it ends them, whether Close does it or
 * a loop hits a fatal error. The time-setting thread sends through the communicator that the
 * listener thread creates. Close aborts the threads and closes the communicator, the temperature
 * monitor and the notify work.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using NORLALIX.Util;
using NORLALIX.BLL;
using NORLALIX.Packages;
using NORLALIX.Entity;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Communicate;
using MELTERIA.BLL;
using MELTERIA.Monitor.Monitor;
using NORLALIX.Business.Notify;
using MELTERIA.Entity;

namespace NORLALIX.Business.Monitor
{
    public class MonitorServer : IDisposable
    {
        #region field
        /// <summary>
        /// 用于侦听平台下发的线程
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// 用于每小时设置控制机时间的线程
        /// </summary>
        private Thread _setControllerDateTimeThread;
        /// <summary>
        /// Created by Process on the listener thread and used by the time-setting and temperature
        /// threads; Close closes it and sets it to null.
        /// </summary>
        private IMonitorCommunicator _monitorCommunicator;
        /// <summary>
        /// Cache for LocalPort: null until the first read, after which the stored value is returned
        /// without querying again.
        /// </summary>
        private static int? _localPort = null;
        public static int LocalPort
        {
            get
            {
                // The Gate/RemotePort settings item is read only once. Any exception, such as a
                // missing item or a value that is not an integer, falls back to 4569, and that
                // fallback is cached as well.
                if (!_localPort.HasValue)
                {
                    try
                    {
                        _localPort = int.Parse(MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("Gate", "RemotePort").ItemValue);
                    }
                    catch (Exception)
                    {
                        _localPort = 4569;
                    }
                }
                return _localPort.Value;
            }
        }
        /// <summary>
        /// The shared instance handed out by Instance, created on the first call.
        /// </summary>
        private static MonitorServer _monitorServer = null;
        /// <summary>
        /// Seconds between rounds of controller time setting, read from appSettings on each access.
        /// An empty, missing or non-integer value gives 3600 (60 * 60). For example, "1800" makes
        /// the time-setting loop sleep 1,800,000 ms after each round.
        /// </summary>
        public static int SetControllerDateTimeInterval 
        {
            get
            {
                string s_v = System.Configuration.ConfigurationManager.AppSettings["SetControllerDateTimeInterval"];
                int result;
                if(!string.IsNullOrEmpty(s_v))
                {
                    try
                    {
                        result = int.Parse(s_v);
                        return result;
                    }
                    catch(Exception)
                    {
                    }
                }

                return 60 * 60;
            }
        }
        #endregion

        #region property
        /// <summary>
        /// True from Start until Close, or until the listener or time-setting loop hits an error
        /// outside its per-pass handling; each worker loop checks it before every pass.
        /// </summary>
        public bool Opened
        {
            get;
            private set;
        }

        /// <summary>
        /// Stays false until StartTemperatureCheck reads the System/EnableTemperatureCheck item on
        /// its own thread. Close uses it to decide whether to close the temperature monitor.
        /// </summary>
        public bool EnableTemperatureCheck { get; private set; } 
        #endregion

        private GateNotifyWork _gateNotifyWork = null;
        private Thread _gateNotifyThread = null;


        #region public method

        /// <summary>
        /// 构造对象
        /// </summary>
        private MonitorServer()
        {

        }

        public static MonitorServer Instance()
        {
            if (_monitorServer == null)
            {
                _monitorServer = new MonitorServer();
            }

            return _monitorServer;
        }

        /// <summary>
        /// Opened is not checked here, so each call starts a new set of threads. The listener
        /// thread, which creates the communicator, is started before the time-setting thread that
        /// sends through it, but nothing waits for the communicator to exist.
        /// </summary>
        public void Start()
        {
            Opened = true;
            _thread = new Thread(Process);
            _thread.IsBackground = true;
            _thread.Start();

            _setControllerDateTimeThread = new Thread(SetControllerDateTime);
            _setControllerDateTimeThread.IsBackground = true;

            _setControllerDateTimeThread.Start();


           

            // Temperature setup runs on its own thread whose reference is not kept, so Close never
            // aborts it; the thread ends when StartTemperatureCheck returns.
            Thread thread = new Thread(StartTemperatureCheck);
            thread.Start();

            // The notify work object is kept so that Close can call its Close before aborting the
            // thread that runs it.
            _gateNotifyWork = new GateNotifyWork();
            _gateNotifyThread = new Thread(_gateNotifyWork.Work);
            _gateNotifyThread.IsBackground = true;
            _gateNotifyThread.Start();

          
        }

        /// <summary>
        /// Returns at once when Opened is already false, which covers repeated calls. Each thread
        /// is aborted only if it exists and is not already aborted, and exceptions from Abort are
        /// ignored.
        /// </summary>
        public void Close()
        {
            if (!Opened)
            {

                return;
            }

            Opened = false;
            if (_thread != null && _thread.ThreadState != System.Threading.ThreadState.Aborted)
            {
                try
                {
                    _thread.Abort();
                }
                catch
                {
                }
            }

            if (_setControllerDateTimeThread != null && _setControllerDateTimeThread.ThreadState != System.Threading.ThreadState.Aborted)
            {
                try
                {
                    _setControllerDateTimeThread.Abort();
                }
                catch
                {
                }
            }

            // Nulling the field after closing lets StartTemperatureCheck, which copies the field
            // before use, skip a communicator that has been closed.
            if (_monitorCommunicator != null)
            {
                _monitorCommunicator.Close();
                _monitorCommunicator = null;
            }

            // Mirrors StartTemperatureCheck, which starts the temperature monitor only when this
            // flag is set.
            if (this.EnableTemperatureCheck)
            {
                TemperatureCtrlMonitorServer.Instance().Close();
            }

            if (_gateNotifyWork != null)
            {
                _gateNotifyWork.Close();
            }

            if (_gateNotifyThread != null && _gateNotifyThread.ThreadState != System.Threading.ThreadState.Aborted)
            {
                try
                {
                    _gateNotifyThread.Abort();
                }
                catch
                {
                }
            }

        }

        public void Dispose()
        {
            Close();
        }

        #endregion

        #region private method
        private void Process()
        {
            try
            {
                // A missing or non-numeric ServerPort, or a failure while creating the
                // communicator, lands in the outer catch. That catch clears Opened, which also
                // stops the time-setting loop.
                string serverIp = ConfigurationManager.AppSettings["ServerIP"];
                int serverPort = int.Parse(ConfigurationManager.AppSettings["ServerPort"]);
              
                _monitorCommunicator = new MonitorCommunicator( serverIp,serverPort, LocalPort);
                // The flag is copied at creation. If StartTemperatureCheck sets it later, it also
                // updates the communicator.
                _monitorCommunicator.EnableTemperatureCheck = this.EnableTemperatureCheck;
                // An error in one receive pass is logged and the loop goes on; only a cleared
                // Opened or an abort ends it.
                while(Opened)
                {
                    try
                    {
                        _monitorCommunicator.ReceiveAndProcess();
                    }
                    catch(Exception e)
                    {
                        Logger.GetRoot().Error(e.Message);
                    }
                }
            }
            catch(Exception e)
            {
                Opened = false;
                Logger.GetRoot().Error(e.Message);
            }
        } 

        /// <summary>
        /// Each round loads all channel controllers, sends each one the current time, logs the
        /// outcome, then sleeps SetControllerDateTimeInterval seconds. Opened is checked only
        /// between rounds, so Close normally ends a sleeping thread by aborting it.
        /// </summary>
        private void SetControllerDateTime()
        {
            try
            {
                while(Opened)
                {
                    List<NORLALIX.Entity.Gat2_Controller> controllers;
                    try
                    {
                        controllers = NORLALIX.BLL.Gat2_Controller.Instance().GetModelList("");
                    }
                    catch (ThreadAbortException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("获取通道控制机列表时出现错误：", ex);
                        controllers = new List<NORLALIX.Entity.Gat2_Controller>();
                    }

                    foreach (NORLALIX.Entity.Gat2_Controller controller in controllers)
                    {
                        // Taken for each controller just before its request is built, so every
                        // controller receives its own send time rather than the round's start
                        // time.
                        DateTime now = DateTime.Now;
                        try
                        {
                            bool succ = SetControllerDateTime(controller.Addr, now);

                            if (succ)
                            {
                                Logger.GetRoot().Info(string.Format("{0}通道控制机设置时间:{1}成功!", controller.FullName, now));
                            }
                            else
                            {
                                Logger.GetRoot().Error(string.Format("{0}通道控制机设置时间:{1}失败!", controller.FullName, now));
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Error(string.Format("{0}通道控制机设置时间:{1}失败: ", controller.FullName, now), ex);

                        }
                    }

                    Thread.Sleep(SetControllerDateTimeInterval * 1000);
                }
            }
            catch (ThreadAbortException)
            { }
            catch (Exception e)
            {
                // Any other unexpected error outside the per-round handling stops the whole server.
                Opened = false;
                Logger.GetRoot().Error("通道控制机设置时间时出现错误：", e);
            }
        }

        /// <summary>
        /// Sends a time-setting request to the controller at addr and waits for the reply through
        /// SyncSend. Any non-null response counts as success, and its content is not examined.
        /// Exceptions from sending pass to the caller.
        /// </summary>
        public bool SetControllerDateTime(ushort addr, DateTime time)
        {
            X1201ReqPackage package = new X1201ReqPackage();
            package.DestAddr = addr;
            package.Time = time;

            ResPackage resPackage = _monitorCommunicator.SyncSend<ResPackage>(package);
            if (resPackage == null)
            {
                return false;
            }
            else
            {
                return true;
            }  
        }

        /// <summary>
        /// 启动体温检测
        /// </summary>
        private void StartTemperatureCheck()
        {
            // The feature is on only when the System/EnableTemperatureCheck item exists and its
            // value is exactly "1". If the query throws, the flag keeps its previous value, which
            // is false on the first start.
            try
            {
                var entity = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "EnableTemperatureCheck");
                EnableTemperatureCheck = entity != null && entity.ItemValue == "1";
            }
            catch (Exception e)
            {
                Logger.GetRoot().Warn("出现错误，无法确定是否启用体温筛查：", e);
            }

            // Copied to a local first because Close may set the field to null on another thread
            // between the null check and the assignment.
            var communicator = _monitorCommunicator;
            if (communicator != null)
            {
                communicator.EnableTemperatureCheck = EnableTemperatureCheck;
            }

            if (EnableTemperatureCheck)
            {
                // All four settings must exist and parse. A missing item or bad number throws, the
                // monitor is not started, and values assigned before the failure stay set. For
                // example, if TemperatureRecordExpireDay is not an integer, the two thresholds and
                // the photo path are set but Start is skipped.
                try
                {
                    var entity = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "MinTemperature");
                    TemperatureCtrlMonitorServer.Instance().MinAlarmTemperature = float.Parse(entity.ItemValue);

                    entity = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "MaxTemperature");
                    TemperatureCtrlMonitorServer.Instance().MaxAlarmTemperature = float.Parse(entity.ItemValue);

                    entity = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "TemperaturePhotoPath");
                    TemperatureCtrlMonitorServer.Instance().TemperaturePhotoPath = entity.ItemValue;

                    entity = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "TemperatureRecordExpireDay");
                    TemperatureCtrlMonitorServer.Instance().TemperatureRecordExpireDay = int.Parse(entity.ItemValue);

                    TemperatureCtrlMonitorServer.Instance().ModuleType = "150";
                    TemperatureCtrlMonitorServer.Instance().Start();
                } 
                catch(Exception e)
                {
                    Logger.GetRoot().Error("无法启动体温筛查：", e);
                }
            }

        }
        #endregion
    }
}
