/*
 * Restarts one subsystem by calling SubSystemInfoUtil.CopyTcpServer with its site address and
 * AutoID. A failure never propagates. A CAException is logged with its message only, while any
 * other exception is logged together with the exception object.
 */
using tordenia.os.CATone.SubSystemState;
using tordenia.os.Communicator;
using tordenia.os.Park;
using tordenia.os.Pub;
using tordenia.os.Util;
using System;
using System.Threading;

namespace tordenia.os.CATone.SubSystemInfo
{
    /// <summary>
    /// 自动重启子系统网站管理器类
    /// </summary>
    public partial class AutoRestartSubSystemManager : IDisposable
    {

        private SubSystemStateDao _subSystemStateDao;

        private bool _isFirst = false;



        /// <summary>
        /// 自动重启子系统
        /// </summary>
        /// <param name="subSystemInfo"></param>
        private void RestartSubSysteam(SubSystemInfoModel subSystemInfo)
        {
            try
            {
                // AutoID identifies the subsystem in both log messages.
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
    }
}
