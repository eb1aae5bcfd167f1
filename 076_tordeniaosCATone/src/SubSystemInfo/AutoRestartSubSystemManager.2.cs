using tordenia.os.CATone.SubSystemState;
using tordenia.os.Communicator;
using tordenia.os.Communicator.App;
using tordenia.os.CommunicatorV2;
using tordenia.os.Park;
using tordenia.os.Park.Project.Bindings;
using tordenia.os.Pub;
using tordenia.os.Util;
using System;
using System.Threading;

namespace tordenia.os.CATone.SubSystemInfo
{
    /// <summary>
    /// 自动重启子系统网站管理器类
    /// </summary>
    public class AutoRestartSubSystemManager : IDisposable
    {

        private SubSystemInfoDao _subSystemInfoDao;
        private SubSystemInfoDao SubSystemInfoDao
        {
            get
            {
                if (_subSystemInfoDao == null)
                {
                    _subSystemInfoDao = ObjectFactory.GetDao<SubSystemInfoDao>();
                }
                return _subSystemInfoDao;
            }
        }

        private SubSystemStateDao _subSystemStateDao;


        private static AutoRestartSubSystemManager _manager = null;

        private static string RestartTime = "03:00";
        private static DateTime? RestartDay = null;
        private static int RestInterval = 1;

        private static readonly SysInfoSet.SysInfoSetService SysService = ObjectFactory.GetService<SysInfoSet.SysInfoSetService>();

        /// <summary>
        /// 获取自动重启子系统网站管理器
        /// </summary>
        /// <returns></returns>
        public static AutoRestartSubSystemManager GetManager()
        {
            lock (_lockManager)
            {
                if (_manager == null)
                {
                    _manager = new AutoRestartSubSystemManager();
                }
                return _manager;
            }
        }

        private static object _lockManager = new object();

        private bool _isRunning = false;

        private bool _isFirst = false;

        private AutoRestartSubSystemManager()
        { }
        public void Start()
        {
            if (_isRunning)
            {
                return;
            }
            _isRunning = true;
            Thread thread = new Thread(AutoReStart);
            thread.Start();
            Logger.GetRoot().Info("自动重启子系统网站管理器已启动。");
        }

        private void AutoReStart()
        {
            while (_isRunning)
            {
                var temps = SubSystemInfoDao.GetNeedRestartSystem();
                RestartTime = SysService.GetMonRebootTimeForSubSite().ErrMsg;
                RestInterval = Convert.ToInt32(SysService.GetMonRebootIntervalForSubSite().ErrMsg);

                if (temps == null || temps.Count == 0 || RestartTime != DateTime.Now.ToString("HH:mm") || (RestartDay != null && RestartDay.Value.Date != DateTime.Now.Date))
                {
                    Thread.Sleep(1000);
                }
                else
                {
                    try
                    {
                        foreach (var deviceInfo in temps)
                        {
                            RestartSubSysteam(deviceInfo);
                            Logger.GetRoot().Info("重启子系统完成，子系统名称：" + deviceInfo.Name);
                        }
                        RestartDay = DateTime.Now.AddDays(RestInterval);
                        _isFirst = true;
                    }
                    catch (Exception e)
                    {
                        _isFirst = false;
                        Logger.GetRoot().Error("自动重启子系统网站时出现错误。", e);
                    }
                }
            }
            Logger.GetRoot().Info("自动重启子系统网站管理器已停止。");
        }



        /// <summary>
        /// 自动重启子系统
        /// </summary>
        /// <param name="subSystemInfo"></param>
        private void RestartSubSysteam(SubSystemInfoModel subSystemInfo)
        {
            try
            {
                SubSystemInfoUtil.CopyTcpServer(subSystemInfo.SiteAddress, subSystemInfo.AutoID);
            }
            catch (CAException e)
            {
                Logger.GetRoot().Error(string.Format("重启子系统失败-子系统ID: [{0}]时出现错误：{1}", subSystemInfo.AutoID, e.Message));
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("重启子系统失败-子系统ID: [{0}]时出现错误", subSystemInfo.AutoID), e);
            }
        }

        /// <summary>
        /// 停止自动重启子系统网站管理器工作。
        /// </summary>
        public void Stop()
        {
            if (_manager == null)
            {
                return;
            }
            Logger.GetRoot().Info("自动重启子系统网站管理器正在停止中......");
            _isRunning = false;
            _isFirst = false;
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            Stop();
        }
    }
}
