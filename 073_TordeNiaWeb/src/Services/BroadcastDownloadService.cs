/*
 * Sends every request package to every listed controller address, package by package, and reports
 * progress after each send through ProgressChanged. An address whose send gets no reply goes into
 * an exclusion set and is skipped for all later packages; without failContinue the first such
 * failure throws instead. A handler can stop the run by setting Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.Web.Services
{
    /// <summary>
    /// 广播下传
    /// 广播进度条会严重失真，因为不知道广播要发几次才能到达控制机
    /// </summary>
    public class BroadcastDownloadService : IDownloadService
    {
        int _progress;
        IEnumerable<ReqPackage> _packages;
        IEnumerable<ushort> _addrs;
        bool _failContinue = false;
        HashSet<int> _excludes;

        public event EventHandler<DownloadProgressEventArgs> ProgressChanged;

        public BroadcastDownloadService(IEnumerable<ReqPackage> packages, IEnumerable<ushort> addrs, bool failContinue=false)
        {
            // Both sequences are counted here and again in Download, so they must be enumerable
            // more than once.
            if (addrs == null || addrs.Count() == 0) throw new Exception("没有需要下传的控制机地址");
            if (packages == null || packages.Count() == 0) throw new Exception("没有需要下传的包");
            _packages = packages;
            _addrs = addrs;
            _excludes = new HashSet<int>();
            _failContinue = failContinue;
        }

        public virtual void Download()
        {
            int total = _packages.Count() * _addrs.Count();
            int count = 0;

            bool cancel = false;


            foreach (var package in _packages)
            {
                foreach (var rAddr in _addrs)
                {
                    //发送失败的将不进行第二次尝试
                    if (_excludes.Contains(rAddr)) continue;//原想不修改每个包地址记录，遍历包时再筛选，后来觉得有如下问题，第一个控制机响应后，包地址将会被修改为目的控制机地址，导致其他控制机地址不能下载
                    package.DestAddr = rAddr;
                    // The same package object is re-addressed for each controller before sending,
                    // so after Download it keeps the last address it was sent to.
                    var ack = package.SyncSend();
                    if (ack == null)
                    {
                        _excludes.Add(rAddr);
                        if (!_failContinue)
                            throw new Exception(string.Format("命令{0}发送到地址{1}失败", Convert.ToString(package.Command, 16), package.DestAddr));
                    }
                    count++;
                    // total counts every package-address pair: 3 packages to 4 addresses gives 12,
                    // and the sixth send reports 6/12*100 = 50. Skipped sends are not counted, so
                    // the last value can end below 100.
                    _progress = (int)((float)count / total * 100);

                    //进度条
                    var forwardArgs = new DownloadProgressEventArgs()
                    {
                        Package = ack,
                        ProgressPercentage = _progress,
                        Success = ack != null
                    };
                    OnProgressChanged(package, forwardArgs);
                    cancel = forwardArgs.Cancel;
                    if (cancel) return;

                }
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
