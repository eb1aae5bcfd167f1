/*
 * Upgrades an installed Web site or console service in place. It finds files in the new build
 * whose last-write time differs from the installed copy, runs a SQL script, backs up the old
 * folder and copies the changed files over it. It then merges config entries that the installed
 * config lacks and checks the result over HTTP and through a TCP operation log. Upgrade drives
 * these steps in a fixed order, checking the cancel flag between early steps and calling Restore
 * once files start changing. CompareProgram must run first, because it fills the file and config
 * lists and reads the connection string that later steps use. Progress goes out through
 * ProgressBarLength, ProgressBarValue and the Upgraded and Restored events.
 */
using tordenia.os.CATone;
using tordenia.os.CATone.Log;
using tordenia.os.Util;
using FileUtil = tordenia.Util.FileUtil;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;

namespace tordenia.CATone.UpGrade.Models
{
    /// <summary>
    /// 升级程序
    /// </summary>
    public class UpgradeProgram
    {
        #region 升级事件

        /// <summary>
        /// 升级事件
        /// </summary>
        public event EventHandler<UpgradeEventArgs> Upgraded;

        /// <summary>
        /// 回退事件
        /// </summary>
        public event EventHandler<UpgradeEventArgs> Restored;

        #endregion

        #region 程序信息

        /// <summary>
        /// Set only by GetDbConfig. Because it is static, it is shared by every instance.
        /// AddUpgradelog, CheckTcp, UpdateUpgradeLog and Restore read its Value, which throws while
        /// it is still null, so a config read must come first.
        /// </summary>
        private static DataProvider? _currentDBType = null;

        /// <summary>
        /// 是否禁止升级
        /// </summary>
        private bool _cancel = false;

        /// <summary>
        /// 域名
        /// </summary>
        private string _serviceDomain = null;

        /// <summary>
        /// 系统升级日志编号
        /// </summary>
        private long _upgradeLogNo = 0;

        /// <summary>
        /// 数据库连接
        /// </summary>
        private string _dbConnectionString = null;

        /// <summary>
        /// 更新前需升级的文件列表
        /// </summary>
        private List<UpgradeFileInfo> _upgradedFileInfos = null;

        /// <summary>
        /// 更新前需升级的bin文件列表
        /// </summary>
        private List<UpgradeFileInfo> _upgradedBinFileInfos = null;

        /// <summary>
        /// 更新前需添加的配置节点列表
        /// </summary>
        private List<XNode> _newConfigItems = null;

        /// <summary>
        /// 更新前需添加的绑定配置列表
        /// </summary>
        private List<XElement> _newBindingItems = null;

        /// <summary>
        /// 更新前需添加的服务项列表
        /// </summary>
        private List<XElement> _newServiceItems = null;

        /// <summary>
        /// 更新前需添加的终端配置列表
        /// </summary>
        private List<XElement> _newEndpointItems = null;

        /// <summary>
        /// 新版程序目录
        /// </summary>
        public string NewProgramPath { get; set; }

        /// <summary>
        /// 旧版程序目录
        /// </summary>
        public string OldProgramPath { get; set; }

        /// <summary>
        /// 新版程序版本
        /// </summary>
        public string NewProgramVersion { get; private set; }

        /// <summary>
        /// 旧版程序版本
        /// </summary>
        public string OldProgramVersion { get; private set; }

        /// <summary>
        /// 配置文件名称
        /// </summary>
        public string ConfigFileName
        {
            get
            {
                // The same name is skipped by the file comparison and the backup, because the
                // config is merged entry by entry in UpdateConfig instead of being copied.
                return ProgramType == UpgradeProgramType.Web ? "Web.config" : "tordenia.WSConsole.exe.config";
            }
        }

        /// <summary>
        /// 升级程序的类型
        /// </summary>
        public UpgradeProgramType ProgramType { get; set; }

        /// <summary>
        /// 升级程序的名称
        /// </summary>
        public string ProgramName { get; set; }

        /// <summary>
        /// 车安通网站域名
        /// </summary>
        public string SiteDomain { get; set; }

        /// <summary>
        /// 车安通WebService域名
        /// </summary>
        protected string ServiceDomain
        {
            get
            {
                // Loaded lazily from the first client element of the installed config when nothing
                // is cached. Reading it can also fill SiteDomain as a side effect.
                if (string.IsNullOrEmpty(_serviceDomain))
                {
                    _serviceDomain = GetServiceDomain();
                }
                return _serviceDomain;
            }
            set
            {
                // Setting a value here bypasses the config lookup. An empty value makes the next
                // read load it again.
                _serviceDomain = value;
            }
        }

        /// <summary>
        /// 测试地址
        /// </summary>
        protected string TestUrl
        {
            get
            {
                // CheckHttp reads this inside its retry loop, so a missing domain shows up there
                // as a failed HTTP check.
                if (string.IsNullOrEmpty(SiteDomain))
                {
                    throw new Exception("需要指定车安通网站域名");
                }
                // The HTTP check only needs this page to answer a GET, so its path is fixed
                // relative to the site domain.
                return HttpHelper.CombinePath(SiteDomain, "error.aspx");
            }
        }

        /// <summary>
        /// 升级开始时间
        /// </summary>
        public DateTime StartTime { get; private set; }

        /// <summary>
        /// 是否需要升级
        /// </summary>
        protected bool NeedUpgrade { get; set; }

        /// <summary>
        /// 启用Tcp服务
        /// </summary>
        public bool TcpEnabled { get; private set; }

        #endregion

        #region 显示相关

        /// <summary>
        /// 进度条
        /// </summary>
        public double ProgressBarLength { get; set; }

        /// <summary>
        /// 进度条当前位置
        /// </summary>
        public double ProgressBarValue { get; set; }

        /// <summary>
        /// 程序版本显示Label
        /// </summary>
        public Label VersionLabel { get; set; }

        /// <summary>
        /// 进度信息显示TextBlock
        /// </summary>
        public TextBlock TextBlock { get; set; }

        /// <summary>
        /// 进度条显示ProgressBar
        /// </summary>
        public ProgressBar ProgressBar { get; set; }

        /// <summary>
        /// 升级按钮
        /// </summary>
        public Button UpgradeButton { get; set; }

        /// <summary>
        /// 其他按钮
        /// </summary>
        public Button OtherButton { get; set; }

        #endregion

        #region 升级日志

        /// <summary>
        /// 输出的升级日志文件
        /// </summary>
        public string UpgradeLogFile { get; set; }

        /// <summary>
        /// 内部通知输出升级日志到文件
        /// </summary>
        public bool NeedWriteUpgradeLogFile { get; set; }

        #endregion

        #region 可选步骤

        /// <summary>
        /// 无需备份
        /// </summary>
        public bool NoNeedBackup { get; set; }

        /// <summary>
        /// 无需检测Http连接
        /// </summary>
        public bool NoNeedCheckHttp { get; set; }

        /// <summary>
        /// 无需检测Tcp连接
        /// </summary>
        public bool NoNeedCheckTcp { get; set; }

        #endregion

        #region 升级选项

        /// <summary>
        /// 无需检测Http连接结果
        /// </summary>
        public bool IgnoreCheckHttpResult { get; set; }

        /// <summary>
        /// 无需检测Tcp连接结果
        /// </summary>
        public bool IgnoreCheckTcpResult { get; set; }

        /// <summary>
        /// 静默升级
        /// </summary>
        public bool SilentUpgrade { get; set; }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public UpgradeProgram()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="newProgramPath">新的程序路径</param>
        /// <param name="oldProgramPath">旧的程序路径</param>
        /// <param name="programType">程序类型</param>
        /// <param name="programName">程序名称</param>
        /// <param name="siteDomain">域名</param>
        public UpgradeProgram(string newProgramPath, string oldProgramPath, UpgradeProgramType programType, string programName, string siteDomain)
        {
            // The paths are stored as given. Version files and the log path below are built by
            // combining them with fixed names.
            NewProgramPath = newProgramPath;
            OldProgramPath = oldProgramPath;
            ProgramType = programType;
            ProgramName = programName;
            SiteDomain = siteDomain;

            // Web builds take their version from the site assembly under bin, while other builds
            // use the console executable. Both versions are read before anything is changed.
            if (ProgramType == UpgradeProgramType.Web)
            {
                NewProgramVersion = FileUtil.GetVersion(Path.Combine(NewProgramPath, "bin", @"tordenia.CATone.Web.dll"));
                OldProgramVersion = FileUtil.GetVersion(Path.Combine(OldProgramPath, "bin", @"tordenia.CATone.Web.dll"));

            }
            else
            {
                NewProgramVersion = FileUtil.GetVersion(Path.Combine(NewProgramPath, @"tordenia.WSConsole.exe"));
                OldProgramVersion = FileUtil.GetVersion(Path.Combine(OldProgramPath, @"tordenia.WSConsole.exe"));
            }

            // Each program gets its own log file under the updater's own log folder. For example,
            // ProgramName "Web1" gives log\Upgrade_Web1.txt, and Upgrade deletes it at the start
            // of each run.
            UpgradeLogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log", string.Format("Upgrade_{0}.txt", ProgramName));

            if (ProgramType == UpgradeProgramType.Web && string.IsNullOrEmpty(SiteDomain))
            {
                // The return value is not kept. The call matters because it caches the service
                // domain and copies it into the empty SiteDomain, so TestUrl works later.
                GetServiceDomain();
            }
        }

        /// <summary>
        /// 获取旧程序进程
        /// </summary>
        /// <returns>旧程序进程</returns>
        public Process GetRunningApp()
        {
            // A Web program runs inside a web server rather than as its own process, so there is
            // nothing to find.
            if (ProgramType == UpgradeProgramType.Web)
            {
                return null;
            }
            // Separators and case are normalised on both sides, so the same executable matches
            // even when the paths differ only in slash direction or letter case.
            string appPath = Path.Combine(OldProgramPath, "tordenia.WSConsole.exe").Replace("/", "\\").ToLower();
            // Process names carry no extension, so this searches for "tordenia.WSConsole".
            Process[] runningProcesses = Process.GetProcessesByName(("tordenia.WSConsole.exe").Substring(0, ("tordenia.WSConsole.exe").LastIndexOf(".")));
            foreach (Process process in runningProcesses)
            {
                // Only an instance started from the old program folder matches. A copy of the same
                // executable running from another folder is ignored.
                if (process.MainModule.FileName.Replace("/", "\\").ToLower() == appPath)
                {

                    return process;
                }
            }
            return null;
        }

        /// <summary>
        /// 杀掉正在运行的旧程序进程
        /// </summary>
        /// <param name="process">旧程序进程</param>
        public void KillRunningApp(Process process)
        {
            // A missing or already-exited process is left alone, so this can be called with the
            // result of GetRunningApp either way.
            if (process == null || process.HasExited)
            {
                return;
            }
            process.Kill();
        }

        /// <summary>
        /// 启动程序
        /// </summary>
        /// <returns>结果</returns>
        public bool StartApp()
        {
            try
            {
                // This starts the executable in OldProgramPath, which after a successful upgrade
                // holds the new files.
                string appPath = Path.Combine(OldProgramPath, "tordenia.WSConsole.exe");
                System.Diagnostics.Process.Start(appPath);
                return true;
            }
            catch (Exception e)
            {
                // Start errors are logged and turned into false instead of escaping to the caller.
                Logger.GetRoot().Error("升级之后启动旧程序时出现错误：", e);
                return false;
            }
        }

        /// <summary>
        /// 升级程序
        /// </summary>
        /// <returns>true：是否升级成功</returns>
        public bool Upgrade()
        {
            // Resetting the flag means a Cancel from an earlier run does not stop this one.
            this._cancel = false;

            // StartTime is written to the upgrade record and bounds the operation-log query in
            // CheckTcp.
            StartTime = DateTime.Now;

            // CompareProgram first clears this and then sets it again only when it finds
            // differences.
            NeedUpgrade = true;

            #region 比较新旧程序，检查是否需要升级

            // This is enabled before the old log file is deleted, so every message of this run
            // lands in a fresh file.
            NeedWriteUpgradeLogFile = true;     // 通知输出升级日志到文件

            try
            {
                // Failing to delete the old log is ignored. New lines are then appended to the
                // existing file.
                if (File.Exists(UpgradeLogFile))
                {
                    File.Delete(UpgradeLogFile);
                }
            }
            catch (Exception ex)
            { }
            try
            {
                Logger.GetRoot().Info(string.Format("{0}-正在比较新旧程序，检查程序是否需要升级......", ProgramName));

                // The comparison also reads the installed config, which supplies the connection
                // string, database type and TCP flag that every later step depends on.
                CompareProgram();

                // Nothing to copy or merge counts as a failed upgrade with its own code. The bar
                // length is set to 1 so the caller has a non-zero length to show.
                if (!NeedUpgrade)
                {
                    WriteUpgradeLog("不需要升级");
                    ProgressBarLength = 1;
                    if (Upgraded != null)
                        Upgraded(this, new UpgradeEventArgs(UpgradeStatus.UpgradeFailed, 311, "不需要升级"));
                    return false;
                }
            }
            catch (Exception ex)
            {
                WriteUpgradeLog("比较新旧程序失败");

                Logger.GetRoot().Error(string.Format("{0}-比较新旧程序失败：", ProgramName), ex);

                ProgressBarLength = 1;

                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.UpgradeFailed, 310, "比较新旧程序失败：" + ex.Message));

                return false;
            }

            // Up to the point where files are copied, a cancel only returns. Nothing has been
            // changed on disk yet.
            if (_cancel)
            {
                WriteUpgradeLog("升级取消");
                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Cancel));
                return false;
            }

            #endregion

            #region 更新数据库

            // The database runs before the backup. A script failure rolls back inside UpdateDB and
            // stops here with no files touched.
            try
            {
                Logger.GetRoot().Info(string.Format("{0}-正在更新数据库......", ProgramName));

                UpdateDB();
            }
            catch (Exception ex)
            {
                WriteUpgradeLog("更新数据库失败");

                Logger.GetRoot().Error(string.Format("{0}-更新数据库失败：", ProgramName), ex);

                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.UpgradeFailed, 320, "更新数据库失败：" + ex.Message));

                return false;
            }

            if (_cancel)
            {
                WriteUpgradeLog("升级取消");
                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Cancel));
                return false;
            }

            #endregion

            #region 备份程序

            // With NoNeedBackup set, no UpgradeBak folder may exist, and a later Restore then
            // reports that the backup is missing instead of rolling back.
            try
            {
                if (NoNeedBackup)
                {
                    Logger.GetRoot().Warn(string.Format("{0}-未备份程序", ProgramName));
                }
                else
                {
                    Logger.GetRoot().Info(string.Format("{0}-正在备份程序......", ProgramName));

                    BackupProgram();
                }
            }
            catch (Exception ex)
            {
                WriteUpgradeLog("备份程序失败");

                Logger.GetRoot().Error(string.Format("{0}-备份程序失败：", ProgramName), ex);

                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.UpgradeFailed, 330, "备份程序失败：" + ex.Message));

                return false;
            }

            if (_cancel)
            {
                WriteUpgradeLog("升级取消");
                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Cancel));
                return false;
            }

            #endregion

            #region 添加升级日志

            // The record id kept here is what UpdateUpgradeLog marks later. A failure at this
            // point returns without a restore because no program file has changed yet.
            try
            {
                AddUpgradelog();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}-添加系统升级日志（升级中）失败：", ProgramName), ex);

                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.UpgradeFailed, 340, "添加系统升级日志（升级中）失败：" + ex.Message));

                return false;
            }

            #endregion

            #region 更新一般程序文件

            // From this step on, every failure marks the upgrade record as failed and calls
            // Restore to copy the backup back.
            try
            {
                Logger.GetRoot().Info(string.Format("{0}-正在更新一般程序文件......", ProgramName));

                UpdateNormalFile();
            }
            catch (Exception ex)
            {
                WriteUpgradeLog("更新一般程序文件失败");

                Logger.GetRoot().Error(string.Format("{0}-更新一般程序文件失败：", ProgramName), ex);

                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.UpgradeFailed, 350, "更新一般程序文件失败：" + ex.Message));

                UpdateUpgradeLog(UpgradeStatus.UpgradeFailed);

                Restore();

                return false;
            }

            // Cancelling after files are copied marks the log failed and restores the backup.
            if (_cancel)
            {
                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Cancel));

                UpdateUpgradeLog(UpgradeStatus.UpgradeFailed);

                Restore();

                return false;
            }

            #endregion

            #region 更新配置文件

            try
            {
                Logger.GetRoot().Info(string.Format("{0}-正在更新配置文件......", ProgramName));

                UpdateConfig();
            }
            catch (Exception ex)
            {
                WriteUpgradeLog("更新配置文件失败：" + Path.Combine(OldProgramPath, ConfigFileName));

                Logger.GetRoot().Error(string.Format("{0}-更新配置文件失败：", ProgramName), ex);

                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.UpgradeFailed, 360, "更新配置文件失败：" + ex.Message));

                UpdateUpgradeLog(UpgradeStatus.UpgradeFailed);

                Restore();

                return false;
            }

            #endregion

            #region 更新bin目录

            try
            {
                Logger.GetRoot().Info(string.Format("{0}-正在更新bin目录......", ProgramName));

                UpdateBinFile();
            }
            catch (Exception ex)
            {
                WriteUpgradeLog("更新bin目录失败。");

                Logger.GetRoot().Error(string.Format("{0}-更新bin目录失败：", ProgramName), ex);

                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.UpgradeFailed, 370, "更新bin目录失败：" + ex.Message));

                UpdateUpgradeLog(UpgradeStatus.UpgradeFailed);

                Restore();

                return false;
            }

            #endregion

            #region 检测Http服务

            // Only Web programs are probed over HTTP. With IgnoreCheckHttpResult set, a failure is
            // reported with status Upgrading and the upgrade goes on to the TCP check.
            try
            {
                if (ProgramType == UpgradeProgramType.Web)
                {
                    if (NoNeedCheckHttp)
                    {
                        Logger.GetRoot().Warn(string.Format("{0}-未检测Http服务", ProgramName));
                    }
                    else
                    {
                        CheckHttp();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteUpgradeLog("检测Http服务失败");
                Logger.GetRoot().Error(string.Format("{0}-检测Http服务失败：", ProgramName), ex);
                if (IgnoreCheckHttpResult)
                {
                    if (Upgraded != null)
                        Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 380, "检测Http服务失败：" + ex.Message));
                }
                else
                {
                    if (Upgraded != null)
                        Upgraded(this, new UpgradeEventArgs(UpgradeStatus.UpgradeFailed, 380, "检测Http服务失败：" + ex.Message));

                    UpdateUpgradeLog(UpgradeStatus.UpgradeFailed);

                    Restore();

                    return false;
                }
            }

            #endregion

            #region 检测Tcp服务

            // The TCP check needs both the Web type and TcpEnabled, which was read from the
            // installed config. IgnoreCheckTcpResult lets a failure pass in the same way as the
            // HTTP check.
            try
            {
                if (TcpEnabled && ProgramType == UpgradeProgramType.Web)
                {
                    if (NoNeedCheckTcp)
                    {
                        Logger.GetRoot().Warn(string.Format("{0}-未检测TCP服务", ProgramName));
                    }
                    else
                    {
                        CheckTcp();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteUpgradeLog("检测TCP服务失败：" + ex.Message);
                Logger.GetRoot().Error(string.Format("{0}-检测TCP服务失败：", ProgramName), ex);
                if (IgnoreCheckTcpResult)
                {
                    if (Upgraded != null)
                        Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 310, "检测TCP服务失败：" + ex.Message));
                }
                else
                {
                    if (Upgraded != null)
                        Upgraded(this, new UpgradeEventArgs(UpgradeStatus.UpgradeFailed, 310, "检测TCP服务失败：" + ex.Message));

                    UpdateUpgradeLog(UpgradeStatus.UpgradeFailed);

                    Restore();

                    return false;
                }
            }

            #endregion

            // The installed version now equals the new one, so the caller can show it and a second
            // Upgrade compares against it.
            OldProgramVersion = NewProgramVersion;

            UpdateUpgradeLog(UpgradeStatus.UpgradeSuccess);

            Thread.Sleep(500);
            // This fills the bar to its full length even if some steps did not add their counted
            // units.
            ProgressBarValue = ProgressBarLength;

            WriteUpgradeLog("升级完成");

            Logger.GetRoot().Info(string.Format("{0}-升级完成", ProgramName));

            if (Upgraded != null)
                Upgraded(this, new UpgradeEventArgs(UpgradeStatus.UpgradeSuccess, 0, "升级完成"));

            return true;
        }

        /// <summary>
        /// 比较新旧程序
        /// </summary>
        public void CompareProgram()
        {
            // Every call starts from empty lists and a zero bar, so results of an earlier
            // comparison never mix into this one.
            WriteUpgradeLog("正在比较新旧程序，检查程序是否需要升级......");

            NeedUpgrade = false;
            ProgressBarLength = 0;
            ProgressBarValue = 0;

            _upgradedFileInfos = new List<UpgradeFileInfo>();
            _upgradedBinFileInfos = new List<UpgradeFileInfo>();
            _newConfigItems = new List<XNode>();
            _newBindingItems = new List<XElement>();
            _newServiceItems = new List<XElement>();
            _newEndpointItems = new List<XElement>();

            // The walk starts at the new root with an empty relative path, which makes the private
            // overload map it straight onto OldProgramPath.
            CompareProgram(NewProgramPath, string.Empty);

            // This must follow the file walk. Besides filling the config lists, it sets the
            // connection string and TcpEnabled that later steps read.
            CompareConfigFile();

            #region 计算总长度

            // Each unit matches one progress step. Example: 3 normal files, 2 bin files, one new
            // appSetting, Web type and TCP enabled give 1+1+3+2+1+1+1 = 10. The two fixed units
            // are consumed by UpdateDB and BackupProgram.
            if (_upgradedFileInfos.Count > 0 || _upgradedBinFileInfos.Count > 0 || _newConfigItems.Count > 0 ||
                _newBindingItems.Count > 0 || _newServiceItems.Count > 0 || _newEndpointItems.Count > 0)
            {
                NeedUpgrade = true;

                ProgressBarLength += 1;
                ProgressBarLength += 1;
                ProgressBarLength += _upgradedFileInfos.Count;
                ProgressBarLength += _upgradedBinFileInfos.Count;
                if (_newConfigItems.Count > 0 || _newBindingItems.Count > 0 || _newServiceItems.Count > 0 || _newEndpointItems.Count > 0)
                {
                    ProgressBarLength += 1;
                }
                if (ProgramType == UpgradeProgramType.Web)
                {
                    ProgressBarLength += 1;
                }
                if (TcpEnabled)
                {
                    ProgressBarLength += 1;
                }
            }

            #endregion
        }

        /// <summary>
        /// 比较新旧程序
        /// </summary>
        /// <param name="currPath">当前目录</param>
        /// <param name="relativePath">相对目录</param>
        private void CompareProgram(string currPath, string relativePath)
        {
            // The relative path has the form "\a\b" and is joined to OldProgramPath by plain
            // concatenation. For example, NewProgramPath\images\x.png yields relativePath
            // "\images" and the old file OldProgramPath\images\x.png.
            DirectoryInfo root = new DirectoryInfo(currPath);

            string oldRelativePath = null;
            if (string.IsNullOrEmpty(relativePath))
            {
                oldRelativePath = OldProgramPath;
            }
            else
            {
                oldRelativePath = OldProgramPath + relativePath;
            }

            FileInfo[] files = root.GetFiles();
            foreach (FileInfo file in files)
            {
                // A cancel stops the scan with partial lists. Upgrade sees the same flag right
                // after the comparison and returns before using them.
                if (_cancel)
                {
                    break;
                }

                // 没有扩展名的不是程序文件
                if (string.IsNullOrEmpty(file.Extension) || file.Extension == ".pem" || file.Extension == ".p12" || file.Name == ConfigFileName)
                {
                    // The extension test is case-sensitive, so only lowercase ".pem" and ".p12"
                    // are skipped.
                    continue;
                }

                string oldFileName = Path.Combine(oldRelativePath, file.Name);

                // A file is listed when it is missing from the old folder or its last-write time
                // differs in either direction. File contents are not compared.
                if (!File.Exists(oldFileName) || File.GetLastWriteTime(oldFileName) != file.LastWriteTime)
                {
                    // Only the immediate folder name counts, ignoring case. A file in bin\x64 goes
                    // to the normal list because its folder is named x64.
                    if (file.Directory != null && file.Directory.Name.ToLower() == "bin")
                    {
                        // Judging by the copy steps, the arguments are the target file, the target
                        // folder and the source file.
                        _upgradedBinFileInfos.Add(new UpgradeFileInfo(oldFileName, oldRelativePath, file.FullName));
                    }
                    else
                    {
                        _upgradedFileInfos.Add(new UpgradeFileInfo(oldFileName, oldRelativePath, file.FullName));
                    }
                }
            }

            DirectoryInfo[] directories = root.GetDirectories();
            foreach (DirectoryInfo directory in directories)
            {
                if (_cancel)
                {
                    break;
                }

                // UpgradeBak is the backup folder that BackupProgram creates inside the program
                // folder. It and AbcCerts are never compared or copied.
                if (directory.Name == "AbcCerts" || directory.Name == "UpgradeBak")
                {
                    continue;
                }

                // The leading backslash in the format keeps the relative path ready for
                // concatenation with OldProgramPath at the next level.
                CompareProgram(directory.FullName, string.Format(@"{0}\{1}", relativePath, directory.Name));
            }
        }

        /// <summary>
        /// 获取数据库配置
        /// </summary>
        /// <param name="addList">数据节点集合</param>
        private void GetDbConfig(IEnumerable<XElement> addList)
        {
            // This looks up appSettings add elements by key. An add element without a key
            // attribute makes this lookup throw. A missing SQL Server entry stops the comparison
            // with a message that names the key.
            XElement item = addList.FirstOrDefault(i => i.Attribute("key").Value == "db.connection.string.sqlserver");
            if (item == null)
            {
                throw new Exception("无法获取数据库连接配置：db.connection.string.sqlserver");
            }
            _dbConnectionString = item.Attribute("value").Value;

            // dbTypeItem may be null. That case and a non-numeric value both land in the catch and
            // fall back to SqlServer. For example, value "1" is cast to (DataProvider)1.
            XElement dbTypeItem = addList.FirstOrDefault(i => i.Attribute("key").Value == "db.type");

            try
            {
                _currentDBType = (DataProvider)int.Parse(dbTypeItem.Attribute("value").Value);
            }
            catch (Exception)
            {
                _currentDBType = DataProvider.SqlServer;
            }
        }

        /// <summary>
        /// 比较新旧配置文件
        /// </summary>
        private void CompareConfigFile()
        {
            // Both configs must have an appSettings section. Otherwise Descendants runs on null
            // and the comparison fails.
            XDocument newDoc = XDocument.Load(Path.Combine(NewProgramPath, ConfigFileName));
            XElement newAppSettingsRoot = newDoc.Descendants("appSettings").FirstOrDefault();
            IEnumerable<XElement> newAppSettingsList = newAppSettingsRoot.Descendants("add");

            XDocument oldDoc = XDocument.Load(Path.Combine(OldProgramPath, ConfigFileName));
            XElement oldAppSettingsRoot = oldDoc.Descendants("appSettings").FirstOrDefault();
            IEnumerable<XElement> oldAppSettingsList = oldAppSettingsRoot.Descendants("add");

            // Connection settings come from the installed config, not the new one, so the upgrade
            // targets the live database.
            GetDbConfig(oldAppSettingsList);

            XElement tcpServerItem = oldAppSettingsList.FirstOrDefault(i => i.Attribute("key").Value == "server.tcp.enabled");
            // TCP counts as enabled only when the value is exactly lowercase "true". A missing key
            // means disabled.
            TcpEnabled = tcpServerItem != null && tcpServerItem.Attribute("value").Value == "true";

            #region appSettings

            // Only keys absent from the installed config are added. Values of existing keys are
            // left as the site has them.
            foreach (XElement newItem in newAppSettingsList)
            {
                XElement oldItem = oldAppSettingsList.FirstOrDefault(i => i.Attribute("key").Value == newItem.Attribute("key").Value);

                if (oldItem == null)
                {
                    // A comment placed directly before a new entry is queued ahead of it, so
                    // UpdateConfig adds both in the same order.
                    if (newItem.PreviousNode != null && newItem.PreviousNode.NodeType == XmlNodeType.Comment)
                    {
                        _newConfigItems.Add(newItem.PreviousNode);
                    }

                    _newConfigItems.Add(newItem);
                }
            }

            #endregion

            #region system.serviceModel

            // Both configs must contain system.serviceModel with a basicHttpBinding section.
            // Otherwise the lines below throw and the comparison fails.
            XElement newservicemodelRoot = newDoc.Descendants("system.serviceModel").FirstOrDefault();
            XElement oldservicemodelRoot = oldDoc.Descendants("system.serviceModel").FirstOrDefault();

            XElement newbindingsRoot = newservicemodelRoot.Descendants("basicHttpBinding").FirstOrDefault();
            IEnumerable<XElement> newbindingItems = newbindingsRoot.Descendants("binding");

            XElement oldbindingsRoot = oldservicemodelRoot.Descendants("basicHttpBinding").FirstOrDefault();
            IEnumerable<XElement> oldbindingItems = oldbindingsRoot.Descendants("binding");

            foreach (XElement newItem in newbindingItems)
            {
                // Nameless bindings cannot be matched by name, so they are only logged for a
                // manual check and never added.
                if (newItem.Attribute("name") == null || newItem.Attribute("name").Value == "")
                {
                    Logger.GetRoot().Warn(string.Format("新配置文件中system.serviceModel的bindings下存在无名称的配置项目，需要手动确认：\r\n{0}", newItem));
                    WriteUpgradeLog(string.Format("新配置文件中system.serviceModel的bindings下存在无名称的配置项目，需要手动确认：\r\n{0}", newItem));
                    continue;
                }
                try
                {
                    XElement oldItem = oldbindingItems.FirstOrDefault(i => i.Attribute("name") != null && i.Attribute("name").Value == newItem.Attribute("name").Value);

                    if (oldItem == null)
                    {
                        _newBindingItems.Add(newItem);
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取system.serviceModel的bindings的新配置时出现错误：", ex);
                }
            }

            // Endpoints are compared only when at least one binding is new. A new endpoint whose
            // binding already exists is not picked up.
            if (_newBindingItems.Count > 0)
            {
                XElement newclientRoot = newservicemodelRoot.Descendants("client").FirstOrDefault();
                IEnumerable<XElement> newendpointsItems = newclientRoot.Descendants("endpoint");

                XElement oldclientRoot = oldservicemodelRoot.Descendants("client").FirstOrDefault();
                IEnumerable<XElement> oldendpointsItems = oldclientRoot.Descendants("endpoint");

                // The first installed endpoint sets the cached service domain that UpdateConfig
                // later writes into new endpoint addresses.
                GetServiceDomain(oldendpointsItems.FirstOrDefault());

                foreach (XElement newItem in newendpointsItems)
                {
                    XElement oldItem = oldendpointsItems.FirstOrDefault(i => i.Attribute("name") != null && i.Attribute("name").Value == newItem.Attribute("name").Value);

                    if (oldItem == null)
                    {
                        _newEndpointItems.Add(newItem);
                    }
                }
            }

            #endregion

            #region services

            XElement newservicesRoot = newservicemodelRoot.Descendants("services").FirstOrDefault();
            // A new config without a services section adds no services.
            if (newservicesRoot != null)
            {
                IEnumerable<XElement> newservicesItems = newservicesRoot.Descendants("service");

                XElement oldservicesRoot = oldservicemodelRoot.Descendants("services").FirstOrDefault();
                if (oldservicesRoot == null)
                {
                    // When the installed config has no services section at all, every new service
                    // is queued and UpdateConfig creates the section.
                    _newServiceItems = newservicesItems.ToList();
                }
                else
                {
                    IEnumerable<XElement> oldservicesItems = oldservicesRoot.Descendants("service");

                    foreach (XElement newItem in newservicesItems)
                    {
                        // Service elements are matched by name, so each service in either config
                        // needs a name attribute or this lookup throws.
                        XElement oldItem = oldservicesItems.FirstOrDefault(i => i.Attribute("name").Value == newItem.Attribute("name").Value);

                        if (oldItem == null)
                        {
                            _newServiceItems.Add(newItem);
                        }
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// 从终点中获取域名
        /// </summary>
        /// <param name="item">终点</param>
        /// <returns>域名</returns>
        private string GetDomainFromEndpoint(XElement item)
        {
            // The endpoint must carry an address attribute. The domain is its text up to the
            // "Services" segment.
            string uri = item.Attribute("address").Value;

            return GetDomain(uri);
        }

        /// <summary>
        /// 从终点中获取域名
        /// </summary>
        /// <param name="item">终点</param>
        private void GetServiceDomain(XElement item)
        {
            // The cache is overwritten on every call, while SiteDomain is set only when empty, so
            // an explicit site domain from the caller is kept.
            _serviceDomain = GetDomainFromEndpoint(item);

            // An empty SiteDomain takes the service domain, so TestUrl then points at error.aspx
            // under the service host.
            if (string.IsNullOrEmpty(SiteDomain))
            {
                SiteDomain = _serviceDomain;
            }
        }

        /// <summary>
        /// 从旧配置文件中获取域名
        /// </summary>
        /// <returns>域名</returns>
        private string GetServiceDomain()
        {
            // This reloads the installed config on each call. The first child element of client is
            // used, and comments are skipped because they are not elements.
            XDocument oldDoc = XDocument.Load(Path.Combine(OldProgramPath, ConfigFileName));
            XElement oldservicemodelRoot = oldDoc.Descendants("system.serviceModel").FirstOrDefault();
            XElement oldclientRoot = oldservicemodelRoot.Descendants("client").FirstOrDefault();

            GetServiceDomain(oldclientRoot.Elements().FirstOrDefault());

            return _serviceDomain;
        }

        /// <summary>
        /// 升级数据库
        /// </summary>
        public void UpdateDB()
        {
            // The SQL script lives outside the program folder. For example, pkg\Web gives
            // pkg\sql\车安通APP_数据库更新.sql, while a console build one level deeper, such as
            // pkg\Service\App, reaches the same pkg\sql.
            DirectoryInfo vDir = new DirectoryInfo(NewProgramPath);
            if (vDir.Parent == null)
            {
                throw new Exception("数据库脚本存放地址不明确");
            }
            string sqlFilePath = null;
            if (ProgramType == UpgradeProgramType.Web)
            {
                sqlFilePath = Path.Combine(vDir.Parent.FullName, "sql", "车安通APP_数据库更新.sql");
            }
            else
            {
                if (vDir.Parent.Parent == null)
                {
                    throw new Exception("数据库脚本存放地址不明确");
                }
                sqlFilePath = Path.Combine(vDir.Parent.Parent.FullName, "sql", "车安通APP_数据库更新.sql");
            }
            // The script is required on every upgrade. A missing file fails the database step even
            // when no schema change is needed.
            if (!File.Exists(sqlFilePath))
            {
                throw new Exception(string.Format("请确保存在数据库脚本：{0}", sqlFilePath));
            }

            List<string> commands = new List<string>();
            string commandString = string.Empty;
            using (StreamReader reader = new StreamReader(File.OpenRead(sqlFilePath)))
            {
                commandString = String.Empty;
                // The script is split into batches at GO lines. Batches that are only whitespace,
                // such as the gap between two consecutive GO lines, are dropped.
                while ((commandString = ReadSqlCommandFromStream(reader)) != null)
                {
                    if (!String.IsNullOrWhiteSpace(commandString)) commands.Add(commandString);
                }
            }

            // The SQL Server accessor is used whatever db.type says. The database type is only
            // passed to the log service.
            DBAccessorSqlServer da = new DBAccessorSqlServer(_dbConnectionString);
            da.Open();
            // All batches share one transaction. Any failing batch rolls back every earlier one
            // and rethrows, so Upgrade reports the database step as failed.
            da.BeginTransaction();
            try
            {
                foreach (string command in commands)
                {
                    da.ExecuteNonQuery(command);
                }
                da.CommitTransaction();
                da.Close();
            }
            catch (Exception ex)
            {
                da.RollbackTransaction();
                da.Close();

                throw ex;
            }

            // This consumes the first of the two fixed progress units counted in CompareProgram.
            ProgressBarValue += 1;

            WriteUpgradeLog("更新数据库完成");

            if (Upgraded != null)
                Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "更新数据库完成"));
        }

        /// <summary>
        /// 从流中读取sql命令文本
        /// </summary>
        /// <param name="reader">输入流</param>
        /// <returns>sql命令</returns>
        private String ReadSqlCommandFromStream(StreamReader reader)
        {
            // Lines are collected until a separator line. That line is left out and each kept line
            // gets a newline appended.
            StringBuilder sqlCommand = new StringBuilder();

            while (true)
            {
                String lineText = reader.ReadLine();
                // At end of file, leftover text is returned as the last batch. Null is returned
                // only when nothing was read, which is what ends the loop in UpdateDB.
                if (lineText == null)
                {
                    if (sqlCommand.Length > 0)
                        return sqlCommand.ToString();
                    else
                        return null;
                }

                // Only a line that trims to GO, in any letter case, separates batches. "GO 2" or
                // GO followed by a comment stays inside the batch text. Example: lines A, GO, B
                // give "A", then "B", then null.
                if (lineText.Trim().ToUpper() == "GO") break;

                sqlCommand.Append(lineText + Environment.NewLine);
            }

            return sqlCommand.ToString();
        }

        /// <summary>
        /// 备份程序
        /// </summary>
        private void BackupProgram()
        {
            if (Upgraded != null)
                Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "正在备份程序......"));

            // The backup sits inside the program folder itself. This is why CompareProgram skips
            // UpgradeBak and Restore copies from this exact path.
            string oldUpgradePath = Path.Combine(OldProgramPath, "UpgradeBak");

            // The folder names UpgradeBak, images and log and the config file name are handed to
            // the copy. A successful upgrade leaves this folder in place, so the next backup is
            // written into it again.
            FileUtil.CopyFolder(OldProgramPath, oldUpgradePath, new string[] { "UpgradeBak", "images", "log" }, new string[]{ConfigFileName});

            ProgressBarValue += 1;

            WriteUpgradeLog("备份程序完成");

            if (Upgraded != null)
                Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "备份程序完成"));
        }

        /// <summary>
        /// 添加升级日志
        /// </summary>
        private void AddUpgradelog()
        {
            UpgradeLogModel model = new UpgradeLogModel();
            model.ProgramName = ProgramName;
            model.StartTime = StartTime;
            // Status 0 marks a record still in progress. UpdateUpgradeLog later writes the final
            // status. Type 1 is an upgrade, and Restore writes type 2.
            model.UpgradeStatus = 0;
            model.UpgradeType = 1;
            model.NewVersion = NewProgramVersion;
            model.OldVersion = OldProgramVersion;


            // This needs GetDbConfig to have run, because Value on a null database type throws.
            LogService logSvc = ObjectFactory.GetService<LogService>(_currentDBType.Value, _dbConnectionString);

            logSvc.AddUpgradeLog(model);

            // The id is read from the model after the call and kept so UpdateUpgradeLog can update
            // this same record.
            _upgradeLogNo = model.AutoID;
        }

        /// <summary>
        /// 更新一般程序文件
        /// </summary>
        public void UpdateNormalFile()
        {
            // Before any comparison the list is null, and that is treated like an empty list.
            if (_upgradedFileInfos == null || _upgradedFileInfos.Count == 0)
            {
                return;
            }

            WriteUpgradeLog(string.Format("正在更新一般程序文件......[{0}]", _upgradedFileInfos.Count));

            string folder = null;
            int totalCount = 0;

            foreach (UpgradeFileInfo fileInfo in _upgradedFileInfos)
            {
                // CompareProgram lists each folder's files together, so the target folder
                // existence check runs once per folder rather than once per file.
                if (folder == null || folder != fileInfo.OldFullPath)
                {
                    if (!Directory.Exists(fileInfo.OldFullPath))
                    {
                        Directory.CreateDirectory(fileInfo.OldFullPath);
                    }

                    folder = fileInfo.OldFullPath;
                }

                // Existing files are overwritten. Each copy adds one progress unit, matching the
                // count added in CompareProgram.
                File.Copy(fileInfo.NewFullName, fileInfo.OldFullName, true);

                ProgressBarValue += 1;
                totalCount++;
                WriteUpgradeLog(string.Format("{0}. {1}", totalCount, fileInfo.OldFullName));

                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "已更新程序文件：" + fileInfo.OldFullName));
            }

            WriteUpgradeLog("更新一般程序文件完成");

            if (Upgraded != null)
                Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "更新一般程序文件完成"));
        }

        /// <summary>
        /// 更新配置文件
        /// </summary>
        public void UpdateConfig()
        {
            // With nothing to merge, the config file is neither loaded nor saved. The lists must
            // already exist, so CompareProgram has to run first.
            if (_newConfigItems.Count == 0 && _newBindingItems.Count == 0 && _newServiceItems.Count == 0 && _newEndpointItems.Count == 0)
            {
                return;
            }

            string confgFilePath = Path.Combine(OldProgramPath, ConfigFileName);
            // The installed config is edited in memory. Nothing reaches disk until the Save at the
            // end, so an exception before it leaves the file unchanged.
            XDocument doc = XDocument.Load(confgFilePath);

            WriteUpgradeLog("开始更新配置文件......" + confgFilePath);

            XElement appSettingsRoot = null;
            if (_newConfigItems.Count > 0)
            {
                appSettingsRoot = doc.Descendants("appSettings").FirstOrDefault();

                foreach (XNode item in _newConfigItems)
                {
                    // New entries and their leading comments are appended at the end of
                    // appSettings.
                    appSettingsRoot.Add(item);

                    WriteUpgradeLog(item.ToString());
                }
            }

            XElement servicemodelRoot = doc.Descendants("system.serviceModel").FirstOrDefault();

            XElement bindingsRoot = null;
            XElement xe = null;
            if (_newBindingItems.Count > 0)
            {
                // New bindings go under the installed basicHttpBinding, which must exist because
                // CompareConfigFile read it.
                bindingsRoot = servicemodelRoot.Descendants("basicHttpBinding").FirstOrDefault();
                foreach (XElement bindingItem in _newBindingItems)
                {
                    xe = bindingItem;
                    bindingsRoot.Add(xe);

                    WriteUpgradeLog(xe.ToString());
                }
            }

            if (_newEndpointItems.Count > 0)
            {
                XElement clientRoot = servicemodelRoot.Descendants("client").FirstOrDefault();
                // The domain of the first new endpoint is taken as the new package's domain. In
                // every new endpoint it is replaced by the installed ServiceDomain. Example:
                // "a/Services/X" with service domain "b/" becomes "b/Services/X".
                string oldDomain = GetDomainFromEndpoint(_newEndpointItems.FirstOrDefault());
                foreach (XElement item in _newEndpointItems)
                {
                    xe = item;
                    if (xe.NodeType != XmlNodeType.Comment)
                    {
                        xe.Attribute("address").Value = xe.Attribute("address").Value.Replace(oldDomain, ServiceDomain);
                    }

                    clientRoot.Add(xe);

                    WriteUpgradeLog(xe.ToString());
                }
            }

            if (_newServiceItems.Count > 0)
            {
                XElement serviceRoot = servicemodelRoot.Descendants("services").FirstOrDefault();

                string wcfDomain = null;
                // A services section is created when missing. In that case wcfDomain stays null
                // and SetWCFDomain leaves the new addresses as they are.
                if (serviceRoot == null)
                {
                    serviceRoot = new XElement("services");
                    servicemodelRoot.Add(serviceRoot);
                }
                else if (ProgramType == UpgradeProgramType.App)
                {
                    // For App programs, the base address host of the first installed service is
                    // reused for every new service.
                    wcfDomain = GetWCFDomain(serviceRoot.Descendants("service").FirstOrDefault());
                }

                foreach (XElement item in _newServiceItems)
                {
                    xe = item;

                    if (ProgramType == UpgradeProgramType.App)
                    {
                        SetWCFDomain(xe, wcfDomain);
                    }

                    serviceRoot.Add(xe);

                    WriteUpgradeLog(xe.ToString());
                }
            }

            // This saves over the installed config.
            doc.Save(confgFilePath);

            WriteUpgradeLog("更新配置文件完成：" + confgFilePath);

            // One unit covers the whole config merge, matching the single unit CompareProgram adds
            // when any config item is queued.
            ProgressBarValue += 1;

            if (Upgraded != null)
                Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "更新配置文件完成"));
        }

        /// <summary>
        /// 从WCF服务节点中获取域名
        /// </summary>
        /// <param name="item">WCF服务节点</param>
        /// <returns>域名</returns>
        private string GetWCFDomain(XElement item)
        {
            // This follows host, then baseAddresses, then the first add element. A service lacking
            // any of these makes the chain throw.
            string uri = item.Descendants("host").FirstOrDefault().Descendants("baseAddresses").FirstOrDefault().Descendants("add").FirstOrDefault().Attribute("baseAddress").Value;
            return GetDomain(uri);
        }

        /// <summary>
        /// 从Uri中获取域名
        /// </summary>
        /// <param name="uri">地址</param>
        /// <returns>域名</returns>
        private string GetDomain(string uri)
        {
            // The match ignores case. Example: "abc/services/x.svc" gives "abc/". An address
            // without the word gives null.
            int index = uri.IndexOf("Services", StringComparison.OrdinalIgnoreCase);
            if (index < 0)
            {
                return null;
            }
            return uri.Substring(0, index);
        }

        /// <summary>
        /// 替换WCF配置文件的域名
        /// </summary>
        /// <param name="item">WCF服务节点</param>
        /// <param name="newDomain">新域名</param>
        private void SetWCFDomain(XElement item, string newDomain)
        {
            // An empty target domain or a base address without a "Services" segment leaves the
            // service unchanged.
            if (string.IsNullOrEmpty(newDomain))
            {
                return;
            }
            if (item.NodeType == XmlNodeType.Comment)
            {
                return;
            }
            XAttribute xa = item.Descendants("host").FirstOrDefault().Descendants("baseAddresses").FirstOrDefault().Descendants("add").FirstOrDefault().Attribute("baseAddress");
            string oldDomain = GetDomain(xa.Value);
            if (oldDomain == null)
            {
                return;
            }
            // Replace changes every occurrence of the old domain text in the base address, not
            // just the first.
            xa.Value = xa.Value.Replace(oldDomain, newDomain);
        }

        /// <summary>
        /// 更新Bin文件
        /// </summary>
        public void UpdateBinFile()
        {
            // Only Web programs have their bin list copied. Bin files are copied without creating
            // folders, so the target bin folder must already exist.
            if (ProgramType == UpgradeProgramType.App || _upgradedBinFileInfos.Count == 0)
            {
                return;
            }

            WriteUpgradeLog(string.Format("正在更新bin目录......[{0}]", _upgradedBinFileInfos.Count));

            int totalCount = 0;

            foreach (UpgradeFileInfo fileInfo in _upgradedBinFileInfos)
            {
                File.Copy(fileInfo.NewFullName, fileInfo.OldFullName, true);

                ProgressBarValue += 1;
                totalCount++;
                WriteUpgradeLog(string.Format("{0}. {1}", totalCount, fileInfo.OldFullName));

                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "已更新程序文件：" + fileInfo.OldFullName));
            }

            WriteUpgradeLog("更新bin目录完成。");

            if (Upgraded != null)
                Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "更新bin目录完成"));
        }

        /// <summary>
        /// 检测Http服务
        /// </summary>
        public void CheckHttp()
        {
            Logger.GetRoot().Info(string.Format("{0}-正在检测Http服务......", ProgramName));

            if (Upgraded != null)
                Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "正在检测Http服务......"));

            // The counter moves only in the catch, so a success breaks at once. At most three
            // requests are made, with 5-second waits between them.
            for (int i = 1; i <= 3; )
            {
                try
                {
                    // 10000 is the timeout handed to HttpHelper. Only whether the GET throws is
                    // used, and the response itself is discarded.
                    HttpHelper.CreateGetHttpResponse(TestUrl, 10000, null, null);
                    break;
                }
                catch (Exception ex)
                {
                    // The third failure wraps the last error with the test URL, and Upgrade treats
                    // it as a failed HTTP check.
                    if (i >= 3)
                    {
                        throw new Exception(string.Format("无法打开Http服务测试页：{0}", TestUrl), ex);
                    }
                    else
                    {
                        i++;
                        Thread.Sleep(5000);

                        Logger.GetRoot().Info(string.Format("{0}-正在进行第{1}次检测Http服务......", ProgramName, i));

                        if (Upgraded != null)
                            Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, string.Format("正在进行第{0}次检测Http服务......", i)));
                    }
                }
            }

            ProgressBarValue += 1;

            WriteUpgradeLog("检测：Http服务启动成功");

            if (Upgraded != null)
                Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "检测：Http服务启动成功"));
        }

        /// <summary>
        /// 检测Tcp服务
        /// </summary>
        /// <returns>结果</returns>
        public bool CheckTcp()
        {
            // An unknown version skips the check but still consumes its progress unit. Upgrade
            // ignores the false result, so a skip counts as a pass.
            if (string.IsNullOrEmpty(NewProgramVersion))
            {
                ProgressBarValue += 1;

                Logger.GetRoot().Warn(string.Format("{0}-无法检测TCP服务：程序版本不明确", ProgramName));

                WriteUpgradeLog("无法检测TCP服务：程序版本不明确");

                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "无法检测TCP服务：程序版本不明确"));

                return false;
            }
            // The fourth dot-separated part of the new version is compared with 279, and lower
            // values skip the check. A version with fewer than four parts throws here, which
            // Upgrade treats as a failed TCP check.
            if (int.Parse(NewProgramVersion.Split('.')[3]) < 279)
            {
                ProgressBarValue += 1;

                Logger.GetRoot().Warn(string.Format("{0}-无法检测TCP服务：程序版本太低", ProgramName));

                WriteUpgradeLog("无法检测TCP服务：程序版本太低");

                if (Upgraded != null)
                    Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "无法检测TCP服务：程序版本太低"));

                return false;
            }

            Logger.GetRoot().Info(string.Format("{0}-正在检测TCP服务......", ProgramName));

            if (Upgraded != null)
                Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "正在检测TCP服务......"));

            // The log is queried at most twice. After a miss with i at 0, there is a 5-second
            // wait. After a miss with i at 1, the loop ends and the exception below is thrown.
            for (int i = 0; i <= 1; )
            {
                LogService logSvc = ObjectFactory.GetService<LogService>(_currentDBType.Value, _dbConnectionString);
                ResResult result = logSvc.GetLastOperLog(StartTime, "10000000", 1, 0);
                // Success needs an operation log entry after StartTime whose result is 1. A
                // missing result or missing data counts as a miss.
                if (result != null && result.Data2 != null && (result.Data2 as OperLogModel).OperResult == 1)
                {
                    ProgressBarValue += 1;

                    WriteUpgradeLog("检测：TCP服务启动成功");

                    if (Upgraded != null)
                        Upgraded(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "检测：TCP服务启动成功"));

                    return true;
                }

                if (i == 0)
                {
                    Thread.Sleep(5000);
                    i++;
                }
                else
                {
                    i++;
                }
            }

            throw new Exception("未检测到TCP服务启动的日志");
        }

        /// <summary>
        /// 更新系统升级日志的状态
        /// </summary>
        /// <param name="status">新的状态</param>
        /// <returns>是否成功</returns>
        public bool UpdateUpgradeLog(UpgradeStatus status)
        {
            // Errors are only logged as warnings, so a failure here never stops the upgrade or the
            // restore that follows it.
            try
            {
                Logger.GetRoot().Info(string.Format("{0}-正在更新系统升级日志......", ProgramName));

                LogService logSvc = ObjectFactory.GetService<LogService>(_currentDBType.Value, _dbConnectionString);
                // The status enum is stored as its integer value on the record created by
                // AddUpgradelog.
                logSvc.UpdateUpgradeStatus(_upgradeLogNo, (int)status, null);

                return true;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Warn("更新系统升级日志时出现错误：", ex);
                return false;
            }
        }

        /// <summary>
        /// 回退
        /// </summary>
        /// <returns>结果</returns>
        public bool Restore()
        {
            string oldUpgradePath = Path.Combine(OldProgramPath, "UpgradeBak");

            // With no UpgradeBak folder, for example when NoNeedBackup was set, the failure is
            // reported and false is returned.
            if (!Directory.Exists(oldUpgradePath))
            {
                Logger.GetRoot().Error("还原系统时出现错误：备份文件不存在");

                WriteUpgradeLog("还原系统时出现错误：备份文件不存在");

                if (Restored != null)
                    Restored(this, new UpgradeEventArgs(UpgradeStatus.UpgradeFailed, 0, "还原系统时出现错误：备份文件不存在"));

                return false;
            }
            LogService logSvc = null;

            // Restore can run on its own, so it resets the cancel flag and the log switch before
            // doing anything else.
            _cancel = false;

            NeedWriteUpgradeLogFile = true;

            StartTime = DateTime.Now;

            // The record is of type 2, meaning a restore. NewVersion is the version in the backup
            // being put back, and OldVersion is the version now installed.
            UpgradeLogModel logModel = new UpgradeLogModel();
            logModel.ProgramName = ProgramName;
            logModel.StartTime = DateTime.Now;
            logModel.EndTime = logModel.StartTime;
            logModel.UpgradeType = 2;
            logModel.UpgradeStatus = 0;

            try
            {
                // When Restore is called without a prior comparison, the connection settings are
                // read from the installed config here.
                if (string.IsNullOrEmpty(_dbConnectionString))
                {
                    XDocument oldDoc = XDocument.Load(Path.Combine(OldProgramPath, ConfigFileName));
                    XElement oldAppSettingsRoot = oldDoc.Descendants("appSettings").FirstOrDefault();
                    IEnumerable<XElement> oldAppSettingsList = oldAppSettingsRoot.Descendants("add");

                    GetDbConfig(oldAppSettingsList);
                }
                if (ProgramType == UpgradeProgramType.Web)
                {
                    logModel.NewVersion = FileUtil.GetVersion(Path.Combine(oldUpgradePath, "bin", @"tordenia.CATone.Web.dll"));
                    logModel.OldVersion = FileUtil.GetVersion(Path.Combine(OldProgramPath, "bin", @"tordenia.CATone.Web.dll"));

                }
                else
                {
                    logModel.NewVersion = FileUtil.GetVersion(Path.Combine(oldUpgradePath, @"tordenia.WSConsole.exe"));
                    logModel.OldVersion = FileUtil.GetVersion(Path.Combine(OldProgramPath, "tordenia.WSConsole.exe"));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("还原系统时出现错误：", ex);

                WriteUpgradeLog(string.Format("还原系统时出现错误：{0}", ex.Message));

                if (Restored != null)
                    Restored(this, new UpgradeEventArgs(UpgradeStatus.UpgradeFailed, 0, string.Format("还原系统时出现错误：{0}", ex.Message)));

                return false;
            }
            try
            {
                // A failure to write the restore record is only logged. logSvc then stays null,
                // and the status update below fails inside its own try, so the file restore still
                // runs.
                logSvc = ObjectFactory.GetService<LogService>(_currentDBType.Value, _dbConnectionString);

                logSvc.AddUpgradeLog(logModel);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("添加系统升级日志（还原中）时出现错误：", ex);
            }
            // Two units: one for copying the backup back and one for deleting it.
            ProgressBarLength = 2;
            ProgressBarValue = 0;
            WriteUpgradeLog("正在还原......");

            if (Restored != null)
                Restored(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "正在还原......"));
            try
            {
                // The backup is copied back over the program folder. If the copy fails, the backup
                // is kept and false is returned.
                FileUtil.CopyFolder(oldUpgradePath, OldProgramPath, null, null);

                try
                {
                    logSvc.UpdateUpgradeStatus(logModel.AutoID, 1, "还原成功");
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("更新系统升级状态（还原成功）时出现错误：", ex);
                }

                ProgressBarValue = 1;
                WriteUpgradeLog("还原成功");

                if (Restored != null)
                    Restored(this, new UpgradeEventArgs(UpgradeStatus.Upgrading, 0, "还原成功"));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("还原系统时出现错误：", ex);

                ProgressBarValue = 2;
                WriteUpgradeLog(string.Format("还原系统时出现错误：{0}", ex.Message));

                if (Restored != null)
                    Restored(this, new UpgradeEventArgs(UpgradeStatus.UpgradeFailed, 0, string.Format("还原系统时出现错误：{0}", ex.Message)));

                return false;
            }
            try
            {
                // The backup is deleted only after a successful copy. A failed delete is reported
                // but Restore still returns true.
                Directory.Delete(oldUpgradePath, true);

                ProgressBarValue = 2;
                WriteUpgradeLog("删除备份程序");

                if (Restored != null)
                    Restored(this, new UpgradeEventArgs(UpgradeStatus.UpgradeSuccess, 0, "删除备份程序"));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("删除备份程序时出现错误：{0}", oldUpgradePath), ex);

                ProgressBarValue = 2;
                WriteUpgradeLog(string.Format("删除备份程序时出现错误：{0}", ex.Message));

                if (Restored != null)
                    Restored(this, new UpgradeEventArgs(UpgradeStatus.UpgradeFailed, 0, string.Format("删除备份程序时出现错误：{0}", ex.Message)));
            }
            // The installed version is now the one read from the backup, or null if it could not
            // be read.
            OldProgramVersion = logModel.NewVersion;

            return true;
        }

        public virtual bool CheckTcpEnabled()
        {
            // This re-reads the installed config on its own, using the same exact "true" rule as
            // CompareConfigFile. It does not need a prior comparison.
            XDocument oldDoc = XDocument.Load(Path.Combine(OldProgramPath, ConfigFileName));
            XElement oldAppSettingsRoot = oldDoc.Descendants("appSettings").FirstOrDefault();
            IEnumerable<XElement> oldAppSettingsList = oldAppSettingsRoot.Descendants("add");

            XElement tcpServerItem = oldAppSettingsList.FirstOrDefault(i => i.Attribute("key").Value == "server.tcp.enabled");
            TcpEnabled = tcpServerItem != null && tcpServerItem.Attribute("value").Value == "true";

            return TcpEnabled;
        }

        /// <summary>
        /// 取消升级过程
        /// </summary>
        public virtual void Cancel()
        {
            // Only a flag is set. It takes effect at the next check in Upgrade or in the
            // comparison loops. Copy loops do not check it, so a cancel during file copying is
            // acted on after they finish.
            _cancel = true;
        }

        public virtual void ClearProgressBar()
        {
            // Only the length is cleared. ProgressBarValue keeps its last value until the next
            // comparison or restore resets it.
            ProgressBarLength = 0;
        }

        /// <summary>
        /// 写升级日志文件
        /// </summary>
        /// <param name="message">日志</param>
        private void WriteUpgradeLog(string message)
        {
            try
            {
                // Each line starts with a millisecond timestamp and ends in CRLF, written as
                // UTF-8. Nothing is written while the switch is off or the path is empty.
                if (NeedWriteUpgradeLogFile && !string.IsNullOrEmpty(UpgradeLogFile))
                {
                    // Any write error is swallowed, so logging never interrupts an upgrade or
                    // restore step.
                    File.AppendAllText(UpgradeLogFile, string.Format("{0} {1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), message), Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
