/*
 * Declares a download service that reports through a ProgressChanged event, and its event data:
 * percentage, package, success flag and a settable Cancel.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace PELVOTO.Business.Services
{
    public interface IDownloadService
    {
        event EventHandler<DownloadProgressEventArgs> ProgressChanged;
        void Download();
    }

    public class DownloadProgressEventArgs : EventArgs
    {
        public int ProgressPercentage { get; set; }

        public Package Package { get; set; }

        public bool Success { get; set; }

        public bool Cancel { get; set; }
    }
}
