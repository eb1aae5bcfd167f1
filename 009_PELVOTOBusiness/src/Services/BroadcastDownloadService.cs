/*
 * Sends each request package to every listed controller address, finishing one package across all
 * addresses before moving to the next. After each send a progress event reports the response, a
 * percentage and success, and the handler can cancel the rest of the run. An address that gives no
 * response is excluded from later sends on this instance. When failContinue is false, the first
 * failure also throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Server.Packages;

namespace PELVOTO.Business.Services
{
    /// <summary>
    /// 广播下传服务
    /// </summary>
    public class BroadcastDownloadService : IDownloadService
    {
        int _progress;
        IEnumerable<ReqPackage> _packages;
        IEnumerable<ushort> _addrs;
        bool _failContinue;
        /// <summary>
        /// 进度改变事件
        /// </summary>
        public event EventHandler<DownloadProgressEventArgs> ProgressChanged;
        /// <summary>
        /// Failed addresses are kept across Download calls, so a second run on the same instance
        /// skips them too.
        /// </summary>
        HashSet<int> _excludes = null;

        /// <summary>
        /// 广播下传服务
        /// </summary>
        /// <param name="packages">需要下传的包</param>
        /// <param name="failContinue">控制机不可字发送时是否跳过,下传当前区域的控制机</param>
        public BroadcastDownloadService(IEnumerable<ReqPackage> packages, IEnumerable<ushort> addrs, bool failContinue = false)
        {
            if(addrs == null || addrs.Count() == 0) throw new Exception("没有需要下传的控制机地址");
            if(packages == null || packages.Count() == 0) throw new Exception("没有需要下传的包");

            _packages = packages;
            _addrs = addrs;
            _excludes = new HashSet<int>();
            _failContinue = failContinue;
        }

        /// <summary>
        /// 下传
        /// </summary>
        public virtual void Download()
        {
            // The total assumes every package goes to every address. For 2 packages and 3
            // addresses, count is 6, and after the third send the progress is 50. Skipped
            // addresses never increment current, so progress can end below 100.
            int count = _packages.Count() * _addrs.Count();
            int current = 0;
            bool cancel = false;
            foreach(var pkg in _packages)
            {
                foreach(var addr in _addrs)
                {
                    if(_excludes.Contains(addr))
                        continue;

                    // The same package object is reused and its destination is rewritten for each
                    // address before the synchronous send.
                    pkg.DestAddr = addr;
                    var resPkg = pkg.SyncSend();
                    // A null response counts as a failure. The address is excluded first, so with
                    // failContinue set the loop reports the failure and carries on.
                    if(resPkg == null)
                    {
                        _excludes.Add(addr);
                        if(!_failContinue)
                            throw new Exception(string.Format("命令{0}发送到地址{1}失败", System.Convert.ToString((int)pkg.Command, 16), pkg.DestAddr));
                    }

                    current++;
                    _progress = (int)(((float)current / (float)count) * 100);

                    DownloadProgressEventArgs args = new DownloadProgressEventArgs()
                    {
                        Package = resPkg,
                        ProgressPercentage = _progress,
                        Success = resPkg != null
                    };
                    // The request package is passed as the event sender, and the response is
                    // carried in the args.
                    this.OnProgressChanged(pkg, args);
                    cancel = args.Cancel;

                    // Cancel stops the inner loop, and the check after it stops the outer loop, so
                    // no more packages are sent.
                    if(cancel)
                        break;
                }

                if(cancel)
                    break;
            }
        }   

        void OnProgressChanged(Package p, DownloadProgressEventArgs args)
        {
            var handler = this.ProgressChanged;
            if(handler != null)
            {
                handler(p, args);
            }
        } 
    }
}
