/*
 * Sends each request package once to the address it already carries and raises ProgressChanged
 * after every send. A failed send, one with no reply, marks its address so later packages for that
 * address are skipped; without failContinue it throws instead. Setting Cancel in a handler ends
 * the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.Web.Services
{
    public class DownloadService : IDownloadService
    {
        int _progress;
        IEnumerable<ReqPackage> _packages;
        bool _failContinue = false;
        /// <summary>
        /// Holds the addresses that failed to reply. They are kept for the instance's lifetime, so
        /// a second Download call also skips them.
        /// </summary>
        HashSet<int> _addrs;
        public event EventHandler<DownloadProgressEventArgs> ProgressChanged;

        public DownloadService(IEnumerable<ReqPackage> packages, bool failContinue = false)
        {
            _packages = packages;
            _failContinue = failContinue;
            _addrs = new HashSet<int>();
        }
        
        public virtual void Download()
        {
            int total = _packages.Count();
            int count = 0;
            
            bool cancel = false;

            foreach (var package in _packages)
            {
                //发送失败的将不进行第二次尝试
                if (_addrs.Contains(package.DestAddr)) continue;
                var ack = package.SyncSend();
                if (ack == null)
                {
                    _addrs.Add(package.DestAddr);
                    if (!_failContinue)
                        throw new Exception(string.Format("命令{0}发送到地址{1}失败", Convert.ToString(package.Command, 16), package.DestAddr));    
                }
                count++;
                // The percentage is truncated: the first of 3 packages gives (int)(1/3f*100) = 33.
                // Skipped packages are not counted.
                _progress = (int)((float)count / total * 100);

                //进度条
                var forwardArgs = new DownloadProgressEventArgs()
                {
                    Package = ack,
                    ProgressPercentage = _progress,
                    Success = ack!=null
                };
                // The sender passed to handlers is the request package, while the args carry the
                // reply.
                OnProgressChanged(package, forwardArgs);
                cancel = forwardArgs.Cancel;
                if (cancel) break;
            }
            
        }

        private void OnProgressChanged(Package p, DownloadProgressEventArgs args)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(p, args);
            }
        }
    }
}
