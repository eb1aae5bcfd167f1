/*
 * Singleton that sends parks the invoicing result of e-invoice records whose earlier notification
 * failed. Start launches a background thread. The thread first reloads the failed records from
 * InvoiceService into the queue, then drains the queue in batches, calling NotifyParkOpenResult
 * for each item. Add can queue more records at any time, but Start replaces the queue, so records
 * added before Start are lost. Stop and Dispose abort the thread and clear the queue.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.os.Park.Invoice; 

namespace tordenia.os.CATone.Invoice
{
    /// <summary>
    /// 异常电子发票管理器
    /// </summary>
    public class AbnomalEInvoiceManager : IDisposable
    {
        /// <summary>
        /// 单例的电子发票管理器实例
        /// </summary>
        private static AbnomalEInvoiceManager _manager = null;

        /// <summary>
        /// 单实例锁定对象
        /// </summary>
        private static object _lockSingle = new object();

        /// <summary>
        /// 标记当前异常电子发票协同服务线程是否还在运行
        /// </summary>
        private bool _isRunning = false;

        /// <summary>
        /// 异常电子发票协同服务线程
        /// </summary>
        private Thread _thread = null;

        /// <summary>
        /// 线程最小执行间隔,默认10s
        /// </summary>
        public int MangeInterval
        {
            get
            {
                try
                {
                    // The config value is read in seconds and turned into milliseconds, so "5"
                    // gives 5000. A missing or non-numeric value falls back to 10000.
                    return int.Parse(Config.Get("notice.parkeinvoice.interval")) * 1000;
                }
                catch (Exception)
                {
                    return 10 * 1000;
                }
            }
        }

        /// <summary>
        /// 电子发票开具信息队列
        /// </summary>
        private Queue<EInvoiceModel> _list = new Queue<EInvoiceModel>();

        /// <summary>
        /// 队列访问锁定对象
        /// </summary>
        private readonly object _listLock = new object();

        /// <summary>
        /// 构造函数
        /// </summary>
        private AbnomalEInvoiceManager()
        {
        }

        /// <summary>
        /// 获取一个新的异常电子发票管理器
        /// </summary>
        /// <returns></returns>
        public static AbnomalEInvoiceManager GetManage()
        {
            // The null check is inside the lock, so two threads calling at once still get the same
            // instance.
            lock (_lockSingle)
            {
                if(_manager==null)
                    _manager = new AbnomalEInvoiceManager();
            }
            return _manager;
        }

        /// <summary>
        /// 启动异常发票管理线程
        /// </summary>
        /// <returns></returns>
        public void Start()
        {
            // A second Start while running does nothing.
            if (_isRunning) return;
            _isRunning = true;
            _list = new Queue<EInvoiceModel>();
            _thread = new Thread(Manage);
            _thread.IsBackground = true;
            _thread.Start();
            Logger.GetRoot().Info("异常发票管理器已启动。");
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        public void Stop()
        {
            if (_manager == null)
                return;
             // This disposes the singleton, which is not necessarily the instance Stop was called
             // on.
             _manager.Dispose();
            
        }

        /// <summary>
        ///  添加一个待处理的异常电子发票记录
        /// </summary>
        public void Add(EInvoiceModel item)
        {
            lock (_listLock)
                _list.Enqueue(item);
        }

        /// <summary>
        /// 异常电子发票协同线程
        /// </summary>
        private void Manage()
        {
            try
            {
                // Records whose notification failed earlier are loaded once, at thread start,
                // before the main loop.
                InvoiceService invoiceService = ObjectFactory.GetService<InvoiceService>(); 
                //获取缓存中通知车场失败的记录
                List<EInvoiceModel> listNoticeFailed = invoiceService.GetUnNoticeData();
                if (listNoticeFailed != null && listNoticeFailed.Count > 0)
                {
                    foreach (EInvoiceModel item in listNoticeFailed)
                    {
                        var itemToAdd = item;
                        Add(itemToAdd);
                    }
                }
            } 
            catch (Exception ex)
            {
                Logger.Log.Error("获取通知车场开票结果失败的电子发票记录时出现错误：", ex);
            }
            int itemCount = 0;
            while (_isRunning)
            {
                // itemCount is a snapshot of the queue size taken before the interval sleep. That
                // many items are then processed 100 ms apart, and only then is the queue size read
                // again. For example, 3 queued items give one long wait, then three notifications,
                // then a new snapshot.
                if (itemCount == 0)
                {
                    lock (_listLock)
                        itemCount = _list.Count;
                    Thread.Sleep(MangeInterval);
                }
                else Thread.Sleep(100);
                try
                {
                    if (itemCount == 0)
                        continue;
                    EInvoiceModel item;
                    lock (_listLock)
                        item = _list.Dequeue();
                    InvoiceService service = ObjectFactory.GetService<InvoiceService>();
                    service.NotifyParkOpenResult(item);
                }
                catch (Exception ex)
                {
                    Logger.Log.Error("通知车场电子发票开票结果时出现错误：", ex);
                }
                // This also runs after a failed notification, so a failed item is consumed and is
                // not put back on the queue.
                itemCount--;
            }
        }

        #region IDisposable 成员

        public void Dispose()
        {
            // Returns early when the manager is not running, so repeated Stop or Dispose calls
            // have no effect.
            if (!_isRunning)
                return; 
            if (_thread != null&&_thread.ThreadState!=ThreadState.Aborted)
            {
                try
                {
                    // Any exception from the abort is swallowed, so the log and the state reset
                    // below still run.
                    _thread.Abort();
                }
                catch (Exception){}
            }
            Logger.GetRoot().Info("异常发票管理器已停止。");
            _isRunning = false;
            lock (_listLock)
                _list.Clear();
        }

        #endregion
    }
}
