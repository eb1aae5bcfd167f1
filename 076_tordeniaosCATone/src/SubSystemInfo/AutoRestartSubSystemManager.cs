/*
 * Runs a worker thread that, at a configured clock minute and day interval, calls
 * SubSystemInfoUtil.CopyTcpServer for each listed subsystem site. GetManager hands out one shared
 * instance, and Start launches AutoReStart on a new thread. The static Stop clears the running
 * flag and the singleton, so the loop exits. Each pass reloads the site list and both settings,
 * then either processes every site and records RestartDay, or sleeps one second.
 */
using System;
using System.Collections.Generic;
using System.Web.Security;
using System.Data.SqlClient;
using tordenia.os.Util;
using tordenia.os.WSModel;

namespace tordenia.os.CATone.SubSystemInfo
{
    /// <summary>
    /// 子系统信息管理
    /// </summary>
    public partial class AutoRestartSubSystemManager : IDisposable
    {
        /// <summary>
        /// 子系统网站管理器实例
        /// </summary>
        private static AutoRestartSubSystemManager _manager = null;
        /// <summary>
        /// 重启子系统网站时间 HH:mm 
        /// </summary>
        private static string RestartTime = "03:00";
        /// <summary>
        /// 最后重启子系统网站的时间
        /// </summary>
        private static DateTime? RestartDay = null;
        /// <summary>
        /// 重启子系统间隔时间，单位为天
        /// </summary>
        private static int RestInterval = 1;
        /// <summary>
        /// 系统信息业务实例
        /// </summary>
        private static readonly SysInfoSet.SysInfoSetService SysService = ObjectFactory.GetService<SysInfoSet.SysInfoSetService>();
        /// <summary>
        /// 子系统信息DAO
        /// </summary>
        private SubSystemInfoDao _subSystemInfoDao;
        /// <summary>
        /// 子系统信息DAO
        /// </summary>
        private SubSystemInfoDao SubSystemInfoDao
        {
            get
            {
                // Created on first access and reused afterwards; there is no lock around this
                // check.
                if (_subSystemInfoDao == null)
                {
                    _subSystemInfoDao = ObjectFactory.GetDao<SubSystemInfoDao>();
                }
                return _subSystemInfoDao;
            }
        }
        /// <summary>
        /// 互斥变量：防止多线程同时执行必须完整执行的代码段
        /// </summary>
        private static object _lockManager = new object();
        /// <summary>
        /// 获取自动重启子系统网站管理器的唯一实例
        /// </summary>
        public static AutoRestartSubSystemManager GetManager()
        {
            // The lock makes concurrent first calls share one instance instead of each creating
            // its own.
            lock (_lockManager)
            {
                if (_manager == null)
                {
                    _manager = new AutoRestartSubSystemManager();
                }
                return _manager;
            }
        }
        /// <summary>
        /// 是否运行.
        /// True=运行；False=停止.
        /// </summary>
        private bool _isRunning = false;
        /// <summary>
        /// 私有构造方法
        /// </summary>
        private AutoRestartSubSystemManager()
        {
        }

        /// <summary>
        /// 启动处理器
        /// </summary>
        public void Start()
        {
            // A second Start on the same instance returns without launching another thread.
            if (_isRunning)//已经运行，不能重复启动
            {
                return;
            }
            _isRunning = true;
            // A new Thread is a foreground thread by default, so the process stays alive until
            // Stop ends the loop.
            System.Threading.Thread thread = new System.Threading.Thread(AutoReStart);
            thread.Start();
            Logger.GetRoot().Info(string.Format("自动重启子系统网站管理器已启动。"));
        }

        /// <summary>
        /// 处理工作
        /// </summary>
        private void AutoReStart()
        {
            while (_isRunning)
            {
                List<SubSystemInfoModel> listModels;
                try
                {
                    // The list and both settings are reloaded on every pass, so configuration
                    // changes take effect without restarting the manager.
                    listModels = SubSystemInfoDao.GetNeedRestartSystem();
                    //获取服务器重启时间
                    RestartTime = SysService.GetMonRebootTimeForSubSite().ErrMsg;
                    // ErrMsg carries the setting's value; a non-numeric interval throws here,
                    // which logs the error, waits one second and retries the whole pass.
                    RestInterval = Convert.ToInt32(SysService.GetMonRebootIntervalForSubSite().ErrMsg);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("自动重启子系统网站时出现错误。"), ex);
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }
                // Restarts fire only when the clock shows exactly RestartTime, compared as a
                // zero-padded 24-hour "HH:mm" string. On the first run any matching day qualifies.
                // After that, the day must be on or after RestartDay plus RestInterval: last restart
                // on the 5th with interval 2 fires on the 7th.
                if (listModels != null && listModels.Count > 0 && RestartTime == DateTime.Now.ToString("HH:mm")&&(RestartDay == null ||RestartDay.Value.AddDays(RestInterval).Date<=DateTime.Now.Date))
                {
                    try
                    {
                        // A false return is logged and the loop moves on, and RestartDay is still
                        // set afterwards, so failed sites wait for the next interval; an exception
                        // instead skips setting RestartDay.
                        foreach (SubSystemInfoModel model in listModels)
                        {
                            //重启子系统网站
                            if (SubSystemInfoUtil.CopyTcpServer(model.SiteAddress, model.AutoID))
                            {
                                Logger.GetRoot().Info(string.Format("重启子系统完成，子系统名称：" + model.Name));
                            }
                            else
                            {
                                Logger.GetRoot().Error(string.Format("重启子系统失败，子系统名称：" + model.Name));
                            }
                        }
                        //记录本次重启服务器的日期
                        RestartDay = DateTime.Now;
                        Logger.GetRoot().Info(string.Format("下次自动重启子系统网站的时间为：{0} {1}", RestartDay.Value.AddDays(RestInterval).ToString("yyyy-MM-dd"), RestartTime));
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("自动重启子系统网站时出现错误。"), ex);
                    }
                }
                else
                {
                    // Without a match the loop sleeps one second, so the HH:mm check runs about
                    // sixty times a minute and reaches the target minute unless a single pass
                    // takes longer than that.
                    System.Threading.Thread.Sleep(1000);
                }
            }
            // Reached once Stop clears _isRunning; the loop notices only at its next check, so
            // shutdown can lag by one sleep or one full restart round.
            Logger.GetRoot().Info(string.Format("自动重启子系统网站管理器已停止。"));
        }

        /// <summary>
        /// 停止处理器，通常在系统退出时执行此方法
        /// </summary>
        public static void Stop()
        {
            // There is nothing to stop when no instance was created or Stop has already run.
            if (_manager == null)
            {
                return;
            }
            Logger.GetRoot().Info(string.Format("自动重启子系统网站管理器正在停止中......"));
            _manager._isRunning = false;//设置不用再运行
            // Dropping the singleton lets a later GetManager build a fresh, stopped instance; the
            // old thread keeps its own reference and exits by itself.
            _manager = null;
        }

        public void Dispose()
        {
            // Calls the static Stop, which acts on whatever instance GetManager currently holds
            // rather than on this object specifically.
            Stop();
        }
    }
}
