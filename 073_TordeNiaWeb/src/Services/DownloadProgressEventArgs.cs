/*
 * Carries one send's outcome to ProgressChanged handlers: Package holds the reply, which is null
 * when the send failed, and Cancel lets the handler stop the run.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.Web.Services
{
    public class DownloadProgressEventArgs : EventArgs
    {
        public int ProgressPercentage { get; set; }
        public Package Package { get; set; }
        public bool Success { get; set; }
        /// <summary>
        /// 从事件中设置取消,以取消下传
        /// </summary>
        public bool Cancel { get; set; }
    }
}
