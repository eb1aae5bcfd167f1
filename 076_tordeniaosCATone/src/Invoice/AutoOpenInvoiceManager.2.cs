using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using tordenia.os.Util;
using tordenia.os.Park.Order;
using tordenia.os.Park.Order.Model;
using tordenia.os.Park.Invoice;
using tordenia.os.Common.CustomException;
using tordenia.os.Park.Area;
using tordenia.os.CATone.LicensePlate;
using tordenia.os.CATone.ParkingService;
using tordenia.os.CATone.Invoice;
using tordenia.os.CATone.Main;
using tordenia.os.CATone.TordeniaParking;
using tordenia.os.CATone.TordeniaParking.Model;
using tordenia.os.CATone.ParkingModel;

namespace tordenia.os.CATone.Invoice
{
    /// <summary>
    /// 自动开票管理类。
    /// </summary>
    public class AutoOpenInvoiceManager : IDisposable
    {
        /// <summary>
        /// This is the single instance for the process, created lazily under _lockManager.
        /// </summary>
        private static AutoOpenInvoiceManager _manager = null;
        private static readonly Object _lockManager = new Object();

        private OrderDao _orderDao;
        private OrderDao OrderDao
        {
            get
            {
                if (_orderDao == null)
                {
                    _orderDao = ObjectFactory.GetDao<OrderDao>();
                }

                return _orderDao;
            }
        }

        private LicensePlateDao _licensePlateDao;
        private LicensePlateDao LicensePlateDao
        {
            get
            {
                if (null == _licensePlateDao)
                {
                    _licensePlateDao = ObjectFactory.GetDao<LicensePlateDao>();
                }

                return _licensePlateDao;
            }
        }

        /// <summary>
        /// The queue has no lock: Add, the worker thread and Stop all touch it, and Queue&lt;T&gt;
        /// is not thread-safe.
        /// </summary>
        private Queue<OrderModel> NoticeList { get; set; }

        /// <summary>
        /// 获取自动开票管理器实例（全局单件）。
        /// </summary>
        /// <returns>自动开票管理器实例（全局单件）。</returns>
        public static AutoOpenInvoiceManager GetManager()
        {
            lock (_lockManager)
            {
                if (_manager == null)
                {
                    _manager = new AutoOpenInvoiceManager();
                }

                return _manager;
            }
        }

        /// <summary>
        /// 增加一个通知。
        /// </summary>
        /// <param name="order">订单对象。</param>
        public void Add(OrderModel order)
        {
            NoticeList.Enqueue(order);
        }

        private bool _isRunning = false;

        /// <summary>
        /// 构造专用。
        /// </summary>
        private AutoOpenInvoiceManager()
        {
            NoticeList = new Queue<OrderModel>();
        }

        /// <summary>
        /// 启动管理器。
        /// </summary>
        public void Start()
        {
            // The check and set happen under the lock, so only the first of several concurrent
            // Start calls continues.
            lock (_lockManager)
            {
                if (_isRunning)
                {
                    return;
                }

                _isRunning = true;
            }

            try
            {
                // Pending orders are loaded from the database before the worker starts. If loading
                // fails the manager resets and can be started again.
                List<OrderModel> orderList = OrderDao.GetNeedAutoOpenInvoiceList();
                if (null != orderList && orderList.Count > 0)
                {
                    foreach (OrderModel order in orderList)
                    {
                        NoticeList.Enqueue(order);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取需要自动开票的停车缴费记录时出现错误，自动开票管理器无法启动。", ex);
                _isRunning = false;
                return;
            }

            // The worker is a foreground thread, so it keeps the process alive until Stop sets
            // _isRunning to false.
            Thread th = new Thread(new ThreadStart(AutoOpen));
            th.Start();
            Logger.GetRoot().Info("自动开票管理器已启动。");
        }


        private void AutoOpen()
        {
            int totalCount = 0; //本线程的总数量
            int currentCount = 0;
            while (_isRunning)
            {
                if (0 == NoticeList.Count)
                {
                    Thread.Sleep(1000);
                    continue;
                }

                // A batch begins with the queue length at that moment; items added later raise the
                // count without resetting it.
                if (0 == totalCount)
                {
                    totalCount = NoticeList.Count;
                    currentCount = 0;
                }

                // Each order waits 10 seconds before it is opened, so a queue of N orders takes at
                // least 10×N seconds.
                Thread.Sleep(10000);
                currentCount++;

                try
                {
                    OrderModel order = NoticeList.Dequeue();
                    ResResult res = this.Open(order);
                    // Only ErrCode 0 counts as success. If updating the result throws, the
                    // exception is logged and the order is not queued again.
                    if (0 == res.ErrCode)
                    {
                        OrderDao.UpdateNoticeResult(order.AreaID, order.OrderNo, (int)AutoOpenInvoiceResult.开票成功);
                    }
                    else
                    {
                        OrderDao.UpdateNoticeResult(order.AreaID, order.OrderNo, (int)AutoOpenInvoiceResult.开票失败);
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("自动开票时出现错误。", ex);
                }
                finally
                {
                    //如果当前数量等于总数量的时候则休息2秒。
                    if (totalCount == currentCount)
                    {
                        Thread.Sleep(2000);
                        totalCount = 0;
                    }
                }
            }
            Logger.GetRoot().Info("自动开票管理器已停止。");
        }

        /// <summary>
        /// 开发票。
        /// </summary>
        /// <param name="order">订单对象。</param>
        /// <returns>开票结果。</returns>
        private ResResult Open(OrderModel order)
        {
            ResResult res = new ResResult();
            try
            {
                AreaParamsModel param = WSProxyFactory.GetAreaParams(order.AreaID);
                if (param == null)
                {
                    throw new Exception(string.Format("OrderNo = {0}，AreaID = {1}；该分区信息为空", order.OrderNo, order.AreaID));
                }

                InvoiceService service = ObjectFactory.GetService<InvoiceService>();
                EInvoiceModel em = new EInvoiceModel();
                em.Gfmc = order.LicensePlate;
                em.Xfnsrsbh = param.EInvoiceAccount.Account;
                em.OrderNos = order.OrderNo;
                em.Kpr = param.EInvoiceAccount.Kpr;
                em.Phone = param.AutoMobile;
                em.Email = param.AutoEmail;
                em.GoodsList = new List<EInvoiceGoodsModel>();
                EInvoiceGoodsModel egm = new EInvoiceGoodsModel();
                egm.Name = param.EInvoiceAccount.ParkGoodsName;
                egm.TaxRate = param.EInvoiceAccount.ParkTaxRate;
                egm.Amount = order.Amount;
                // Amount includes tax, so the tax portion is Amount/(1+rate)×rate; for example 106
                // at 0.06 gives 6.
                egm.TaxAmount = egm.Amount / (1m + egm.TaxRate) * egm.TaxRate;
                em.GoodsList.Add(egm);

                // The plate model fetched here is not used for the invoice.
                LicensePlateModel licensePlateModel = this.LicensePlateDao.GetLicensePlate(order.LicensePlate);

                res = service.OpenEInvoice(em);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("对订单进行统一退款【{0},{1}】时出现错误。", order.AreaID, order.OrderNo), ex);
            }

            return res;
        }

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
            NoticeList.Clear();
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
