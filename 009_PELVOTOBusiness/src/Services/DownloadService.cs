/*
 * Sends request packages one by one with SyncSend and reports progress after each send. A null
 * reply records the package's destination address as failed, and later packages to that address
 * are skipped. When failContinue is false, the first failure throws; otherwise the loop goes on.
 * ProgressChanged handlers receive the request package as sender and can set Cancel to stop the
 * loop.
 */
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELVOTO.Business.Services
{
    /// <summary>
    /// 下载及初始化服务
    /// </summary>
    public class DownloadService : IDownloadService
    {
        private int _progress;
        private IEnumerable<ReqPackage> _packages;
        public event EventHandler<DownloadProgressEventArgs> ProgressChanged;
        private bool _failContinue;

        /// <summary>
        /// Destination addresses that gave no reply, kept for the life of the instance, so a later
        /// Download call also skips them.
        /// </summary>
        private HashSet<int> _addrs;

        public DownloadService(IEnumerable<ReqPackage> packages, bool failContinue = false)
        {
            _packages = packages;
            _failContinue = failContinue;
            _addrs = new HashSet<int>();
        }

        public virtual void Download()
        {
            int total = _packages.Count();
            int step = 0;
            bool cancelled = false;

            foreach (var package in _packages)
            {
                if (_addrs.Contains(package.DestAddr))
                    continue;

                Package ack = package.SyncSend();

                if (ack == null)
                {
                    _addrs.Add(package.DestAddr);

                    // The address is recorded before the throw, so it stays skipped if Download is
                    // called again.
                    if (!_failContinue)
                        throw new Exception(string.Format("命令{0}发送到地址{1}失败", Convert.ToString(package.Command, 16), package.DestAddr));
                }

                step++;

                // This is a share of all packages, and the total includes skipped ones: 3 of 4
                // gives 75.
                _progress = (int)((float)step / total * 100);

                var arg = new DownloadProgressEventArgs
                {
                    Package = ack,
                    ProgressPercentage = _progress,
                    Success = !(ack == null)
                };

                OnProgressChanged(package, arg);

                cancelled = arg.Cancel;

                if (cancelled)
                {
                    break;
                }
            }
        }

        private void OnProgressChanged(Package p,DownloadProgressEventArgs args)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(p, args);
            }
        }
    }
}
