using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using tordenia.os.Util;
using tordenia.os.Park.Order;
using tordenia.os.Park.Invoice;
using tordenia.os.Park.Area;
using tordenia.os.CATone.LicensePlate;
using tordenia.os.CATone.Invoice;

namespace tordenia.os.CATone.Invoice
{
    /// <summary>
    /// 自动开票管理类。
    /// </summary>
    public partial class AutoOpenInvoiceManager : IDisposable
    {
        private static readonly Object _lockManager = new Object();

        /// <summary>
        /// The queue is locked on itself: Add, the worker thread and Stop all touch it, and
        /// Queue&lt;T&gt; is not thread-safe.
        /// </summary>
        private Queue<OrderModel> NoticeList { get; set; }

        private bool _isRunning = false;

        /// <summary>
        /// 停止管理器。
        /// </summary>
        public void Stop()
        {
            if (null == _manager)
            {
                return;
            }

            Logger.GetRoot().Info("自动开票管理器正在停止中......");

            _isRunning = false;
            // Orders still queued are dropped; they remain pending in the database and are
            // reloaded by the next Start.
            lock (NoticeList) { NoticeList.Clear(); }
        }

        /// <summary>
        /// 销毁自动开票管理器。
        /// </summary>
        public void Dispose()
        {
            this.Stop();
        }
    }
}
