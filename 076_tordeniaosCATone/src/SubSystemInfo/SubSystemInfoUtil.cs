/*
 * Copies a subsystem site's bin folder into a per-ID temporary folder under the application base
 * directory, then copies that copy back over the original bin. Any failure is logged and reported
 * as false, so callers never see an exception.
 */
using System;
using System.IO;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemInfo
{
    public class SubSystemInfoUtil
    {
        /// <summary>
        /// 复制粘贴子系统BIN文件夹
        /// </summary>
        /// <param name="siteAddress">站点物理路径</param>
        /// <param name="autoId">子系统ID</param>
        /// <returns></returns>
        public static bool CopyTcpServer(string siteAddress, long autoId)
        {
            bool result = false;
            try
            {
                if (!Directory.Exists(siteAddress))
                {
                    // Caught below, where only its message is logged.
                    throw new CAException(3, $"子系统网站物理地址：{siteAddress}不存在！");
                }
                string tempBinFolderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TempSubSystemBin_" + autoId);
                // A leftover folder from an earlier call with the same autoId is removed first, so
                // the round trip starts from an empty copy.
                if (Directory.Exists(tempBinFolderPath))
                {
                    Directory.Delete(tempBinFolderPath, true);
                }
                Directory.CreateDirectory(tempBinFolderPath);

                string subsystemBinPath = Path.Combine(siteAddress, "bin");
                FileUtil.CopyFolder(subsystemBinPath, tempBinFolderPath, null, null);
                // The temp folder is not removed afterwards; it is cleared on the next call for
                // that autoId.
                FileUtil.CopyFolder(tempBinFolderPath, subsystemBinPath, null, null);
                result = true;
            }
            catch (CAException caex)
            {
                Logger.GetRoot().Error($"复制粘贴子系统BIN目录失败！子系统网站物理地址：{siteAddress},子系统ID：{autoId},{caex.Message}");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"复制粘贴子系统BIN目录失败！子系统网站物理地址：{siteAddress},子系统ID：{autoId}", ex);
            }
            return result;
        }
    }
}
