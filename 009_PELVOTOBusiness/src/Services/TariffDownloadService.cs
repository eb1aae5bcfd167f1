/*
 * Sends a tariff table to a set of controllers. The constructor rejects a table with no rows.
 * Download packs the rows into packages and sends each package to every controller in turn, one
 * synchronous call at a time. A null reply aborts the whole run. After each package, the
 * percentage of packages finished is raised through ProgressChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server;
using PELVOTO.Business.Models.Tariff;

namespace PELVOTO.Business.Services
{
    /// <summary>
    /// 费率表下载服务
    /// </summary>
    public class TariffDownloadService
    {
        /// <summary>
        /// 要下载的数据表
        /// </summary>
        TariffTable _table;

        /// <summary>
        /// 要下载的控制器
        /// </summary>
        IEnumerable<UInt16> _controllers;

        /// <summary>
        /// 下载进度
        /// </summary>
        int progress;

        /// <summary>
        /// 表示下载执行进度的事件.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// 构造函数.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="controllers">要下载的控制器</param>
        public TariffDownloadService(TariffTable table, IEnumerable<UInt16> controllers)
        {
            // A null table, a null Rows collection and an empty Rows collection all throw here.
            if (table == null || table.Rows == null || table.Rows.Count == 0)
                throw new Exception("TariffTable can not be null");
            _table = table;
            // The controllers are stored as given and enumerated again for every package in
            // Download.
            _controllers = controllers;
        }

        /// <summary>
        /// 执行下载
        /// </summary>
        public void Download()
        {
            var packages = _table.PackRows();
            // Count() and the foreach below each enumerate packages.
            var total = packages.Count();
            int completed = 0;
            foreach (var pkg in packages)
            {
                foreach (var controllerID in _controllers)
                {
                    // The same package object is reused for every controller, and only its
                    // destination address changes before each send.
                    pkg.DestAddr = controllerID;
                    var response = (Package)pkg.SyncSend();
                    if (response == null)
                    {
                        // Packages already sent stay sent, and no further progress event is raised
                        // after this.
                        throw new Exception("x2142 send failed");
                    }
                }
                completed++;
                // Progress counts whole packages, not individual sends, and is truncated; for
                // example, 1 of 3 gives 33 and 3 of 3 gives 100.
                progress = (int)((float)completed / total * 100);
                OnProgressChanges(progress);
            }
        }

        /// <summary>
        /// 激发进度改变事件。
        /// </summary>
        /// <param name="percent">进度。</param>
        private void OnProgressChanges(int percent)
        {
            // The event is raised synchronously on the thread running Download, and nothing
            // happens when there are no subscribers.
            if (ProgressChanged != null)
            {
                ProgressChanged(this, new ProgressChangedEventArgs(percent, null));
            }
        }
    }
}
