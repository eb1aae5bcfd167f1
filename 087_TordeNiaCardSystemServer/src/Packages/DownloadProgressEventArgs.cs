/*
 * Event data for file download progress: a percentage, the current package, a success flag and a
 * settable Cancel flag.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 文件下载事件
    /// </summary>
    public class DownloadProgressEventArgs : EventArgs
    {
        public int ProgressPercentage { get; set; }
        public Package Package { get; set; }
        public bool Success { get; set; }
        public bool  Cancel { get; set; }
    }
}
