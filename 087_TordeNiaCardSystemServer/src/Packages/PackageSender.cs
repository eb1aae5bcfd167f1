/*
 * Sends a set of request packages in groups built by PackageUtility.CreateGroupPackages, one
 * MultiSendReply call per group, and reports each package's outcome through ProgressChanged. A
 * destination whose package got no reply is remembered, and its packages in later groups are
 * skipped. Depending on the failContinue flag, a failure either throws at once or is only
 * reported. An event handler can stop the run by setting Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TordeNia.CardSystem.Server.Communicate;

namespace TordeNia.CardSystem.Server.Packages
{
    public class PackageSender
    {
        public event EventHandler<DownloadProgressEventArgs> ProgressChanged;

        int _progress;
        IEnumerable<ReqPackage> _packages;
        bool _failContinue;
        /// <summary>
        /// Addresses that failed; the set lives as long as the sender, so a second Send call also
        /// skips them.
        /// </summary>
        HashSet<int> _addrs;
        ICommunicate _com;

        public PackageSender(IEnumerable<ReqPackage> packages)
            : this(packages, false, null)
        {
        }

        public PackageSender(IEnumerable<ReqPackage> packages, bool failContinue)
            : this(packages, failContinue, null)
        {
        }

        public PackageSender(IEnumerable<ReqPackage> packages, bool failContinue, ICommunicate com)
        {
            this._packages = packages;
            this._failContinue = failContinue;
            this._addrs = new HashSet<int>();

            // With no channel given, one comes from CommunicateFactory.Create().
            _com = com == null ? CommunicateFactory.Create() : com;
        }

        public virtual void Send()
        {
            IEnumerable<IEnumerable<ReqPackage>> groups = PackageUtility.CreateGroupPackages(_packages);

            int groupscount = groups.Count();
            int idx = 0;
            bool cancel = false;
            foreach (IEnumerable<ReqPackage> g in groups)
            {
                var ps = g.Where(p => !_addrs.Contains(p.DestAddr));

                IEnumerable<Package> rets;
                rets = _com.MultiSendReply(ps);
                // A null result counts as no reply for every package in the group.
                if (rets == null)
                    rets = Enumerable.Repeat<Package>(null, ps.Count());

                var pen = ps.GetEnumerator();
                var ren = rets.GetEnumerator();

                ++idx;
                // Progress is per group and is computed before that group's packages are reported:
                // with 3 groups it reads 33, 66, then 100.
                _progress = (int)((float)idx / groupscount * 100);

                // Requests and replies are paired by position, and pairing stops at the end of the
                // shorter sequence.
                while (pen.MoveNext() && ren.MoveNext())
                {
                    var p = pen.Current;
                    var r = ren.Current;
                    if (r == null)
                    {
                        _addrs.Add(p.DestAddr);

                        // Without failContinue, the exception ends Send at the first failed
                        // package, before its event is raised.
                        if (!_failContinue)
                            throw new Exception(string.Format("命令{0}发送到地址{1}失败", Convert.ToString(p.Command, 16), p.DestAddr));
                    }
                    DownloadProgressEventArgs args = new DownloadProgressEventArgs
                    {
                        Package = r,
                        ProgressPercentage = _progress,
                        Success = (r != null),
                    };
                    OnProgressChanged(p, args);
                    cancel = args.Cancel;

                    // Cancel leaves the current group, and the outer loop then stops sending
                    // later groups.
                    if (cancel)
                    {
                        break;
                    }

                }
                if (cancel)
                    break;
            }
        }

        void OnProgressChanged(Package p, DownloadProgressEventArgs args)
        {
            if (ProgressChanged != null)
            {
                // The event's sender is the request package, while args.Package carries the reply
                // or null.
                ProgressChanged(p, args);
            }
        }
    }
}
