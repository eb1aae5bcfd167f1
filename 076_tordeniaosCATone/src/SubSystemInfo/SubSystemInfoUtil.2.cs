using tordenia.os.Util;
using System;
using System.IO;

namespace tordenia.os.CATone.SubSystemInfo
{
    public class SubSystemInfoUtil
    {
        /// <summary>复制TcpServer，复制子系统网站的bin目录
        /// </summary>
        public static bool CopyTcpServer(string siteAddress, long autoId)
        {
            try
            {
                #region 复制TcpServer

                // A missing site folder throws; the catch below turns it into false.
                if (!Directory.Exists(siteAddress))
                {
                    throw new CAException(3, "子系统网站物理地址：" + siteAddress + "不存在！");
                }
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TempSubSystemBin_" + autoId);
                // A temp folder left by an earlier run for the same ID is removed so stale files
                // are not copied back.
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }

                Directory.CreateDirectory(path);

                string copyFromPath = Path.Combine(siteAddress, "bin");
                FileUtil.CopyFolder(copyFromPath, path);

                FileUtil.CopyFolder(path, copyFromPath);

                #endregion
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("复制粘贴子系统BIN目录失败！子系统网站物理地址：{0},子系统ID：{1},{2}", siteAddress, autoId, ex.Message));
                return false;
            }
            return true;
        }
    }
}
