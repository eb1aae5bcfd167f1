/*
 * Issues electronic invoices for parking orders automatically from a shared background queue.
 * GetManager returns the single instance. Start loads pending orders from OrderDao, filters them
 * by each area's recharge-card invoice setting, enqueues them and starts a worker thread that runs
 * AutoOpen. AutoOpen takes one order per second, puts back orders whose NextOpenEInvoiceTime is
 * still ahead, and calls Open. Open either submits a new invoice or, when the order already has an
 * EInvoiceID, only syncs that invoice's result. Failed orders that hold an invoice ID are retried
 * an hour later; other failed orders are marked and dropped.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using tordenia.os.Park.Order;
using tordenia.os.Util;
using tordenia.os.Common;
using tordenia.os.CATone.LicensePlate;
using tordenia.os.CATone.Area;

namespace tordenia.os.CATone.Invoice
{
    public partial class AutoOpenInvoiceManager:IDisposable
    {
        /// <summary>
        /// Created on first use by GetManager while holding _lockManager.
        /// </summary>
        private static AutoOpenInvoiceManager _manager = null;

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
                if (_licensePlateDao == null)
                {
                    _licensePlateDao = ObjectFactory.GetDao<LicensePlateDao>();
                }
                return _licensePlateDao;
            }
        }

        /// <summary>
        /// The constructor is private, so instances come only from GetManager, and each one starts
        /// with an empty queue.
        /// </summary>
        private AutoOpenInvoiceManager()
        {
            NoticeList = new Queue<OrderModel>();
        }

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
        /// Enqueues under the queue's own lock. Start calls this, and so does the worker thread
        /// when it defers or retries an order, so both sides share that lock.
        /// </summary>
        public void Add(OrderModel order)
        {
            lock (NoticeList) { NoticeList.Enqueue(order); }
        }

        /// <summary>
        /// Checking and setting _isRunning under _lockManager makes any later call return before
        /// loading orders or starting a second thread.
        /// </summary>
        public void Start()
        {
            lock (_lockManager)
            {
                if (_isRunning)
                    return;
                
                _isRunning = true;
            }

            try
            {
                // Pending orders are read only once, here; orders that arrive later come in only
                // through Add.
                var needAutoOpenInvoiceList = OrderDao.GetNeedAutoOpenInvoiceList();
				if (needAutoOpenInvoiceList != null && needAutoOpenInvoiceList.Count > 0) {
					foreach (var order in needAutoOpenInvoiceList) {

						var areaDao = ObjectFactory.GetDao<AreaDao>();
						var area = areaDao.GetAreaParams(order.AreaID);
						// When the area's RechargeCardInvoiceType is 0, card-account payments with
						// a CardInId are skipped. With any other value, recharge orders whose
						// CardInId is 0 are skipped instead. All remaining orders are enqueued.
						if (area.RechargeCardInvoiceType == 0) {
							if (order.PayType == PayType.CardAccount && order.CardInId > 0)
								continue;
						}else {
							if (order.ChargeType == ChargeType.Recharge && order.CardInId==0)
								continue;
						}

						Add(order);
					}
				}
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取需要自动开票的停车缴费记录时出现错误，自动开票管理器无法启动。", ex);
                // No thread has been started at this point, so clearing the flag lets a later
                // Start call try again.
                _isRunning = false;
                return;
            }

            var thread = new Thread(AutoOpen);
            thread.Start();

            Logger.GetRoot().Info("自动开票管理器已启动。");
        }

        private void AutoOpen()
        {
            var noticeCount = 0;
            var noticeTime = 0;
            while (_isRunning)
            {
                Thread.Sleep(1000);
                if (NoticeList.Count == 0)
                    continue;

                if (noticeCount == 0)
                {
                    noticeCount = NoticeList.Count;
                    noticeTime = 0;
                }
                noticeTime++;
                OrderModel order = null;
                try
                {
                    lock (NoticeList) { order = NoticeList.Dequeue(); }

                    // An order whose retry time has not yet come goes back to the tail of the
                    // queue untouched.
                    if (order.NextOpenEInvoiceTime != null && order.NextOpenEInvoiceTime.Value > DateTime.Now)
                    {
                        Add(order);
                        continue;
                    }

                    var result = Open(order);
                    if (result.ErrCode == (int)ResCode.Success)
                    {
                        Logger.GetRoot().Info(string.Format("自动开票成功【{0},{1}】", order.AreaID, order.OrderNo));
                    }
                    else
                    {
                        // A 518 result clears the invoice ID, so the order goes down the no-retry
                        // branch below.
                        if (result.ErrCode == 518)
                            order.EInvoiceID = 0;
                        // An order that still has an invoice ID already exists on the platform. It
                        // is marked 开票异常 and requeued with a one-hour delay, and on that pass Open
                        // only syncs the result. Without an ID, the order is marked 暂无需开票 and is
                        // not queued again.
                        if (order.EInvoiceID > 0)
                        {
                            Logger.GetRoot().Error(string.Format("自动开票失败【{0},{1},{2}】，1小时后到发票平台同步开票结果：{3}", order.AreaID, order.OrderNo, order.EInvoiceID, result.ErrMsg));
                            order.NextOpenEInvoiceTime = DateTime.Now.AddHours(1);
                            OrderDao.UpdateNoticeResult(order.AreaID, order.OrderNo, (int)OpenInvoiceResult.开票异常);
                            Add(order);
                        }
                        else
                        {
                            OrderDao.UpdateNoticeResult(order.AreaID, order.OrderNo, (int)OpenInvoiceResult.暂无需开票);
                            Logger.GetRoot().Error(string.Format("自动开票失败【{0},{1}】：{2}", order.AreaID, order.OrderNo, result.ErrMsg));
                        }
                    }
                }
                catch (Exception ex)
                {
					// An order that throws here has already been dequeued and is not added back.
					if (order == null)
						Logger.GetRoot().Error("自动开票时出现错误。", ex);
					else
						Logger.GetRoot().Error(string.Format("自动开票时出现错误【{0},{1}】。",order.AreaID,order.OrderNo), ex);
                }

                // noticeCount holds the queue size seen at the start of a batch, and noticeTime
                // counts the items handled since then. For example, with 3 orders queued, the
                // thread pauses an extra 10 seconds after the third order, and the next batch size
                // is then read again. Requeued orders count toward the next batch.
                if (noticeCount == noticeTime)
                {
                    Thread.Sleep(10000);
                    noticeCount = 0;
                }
            }

            Logger.GetRoot().Info("自动开票管理器已停止。");
        }

        /// <summary>
        /// Returns ErrCode 1 with the exception message if anything throws. In that case
        /// order.EInvoiceID is left as it was.
        /// </summary>
        private ResResult Open(OrderModel order)
        {
            var result = new ResResult();

            try
            {
                var area = WSProxyFactory.GetAreaParams(order.AreaID);
                if (area == null)
                    throw new Exception(string.Format("OrderNo = {0}，AreaID = {1}；该分区信息为空", order.OrderNo, order.AreaID));

                var invoiceService = ObjectFactory.GetService<InvoiceService>();

                // 先判断是否自动开票成功，但因其他原因导致状态未刷新，则只更新状态
                if (order.EInvoiceID > 0)
                    return invoiceService.UpdateEInvoiceOpenResult(order.EInvoiceID);

                //如果是车牌用户，则抬头取车牌，如果未绑定车牌则直接区车卡号
                var einvoice = new Park.Invoice.EInvoiceModel();
                einvoice.AreaID = order.AreaID;
				// The buyer name is the licence plate, or BarCode when the plate is blank.
				einvoice.Gfmc = string.IsNullOrWhiteSpace(order.LicensePlate) ? order.BarCode : order.LicensePlate;
				einvoice.Xfnsrsbh = area.EInvoiceAccount.Account;
                einvoice.OrderNos = order.OrderNo;
                einvoice.Kpr = area.EInvoiceAccount.Kpr;
                einvoice.Phone = area.AutoMobile;
                einvoice.Email = area.AutoEmail;
				einvoice.GoodsList = new List<Park.Invoice.EInvoiceGoodsModel>();
				var goods = new Park.Invoice.EInvoiceGoodsModel();
				goods.OrderNo = order.OrderNo;
				goods.Model = order.BarCode;
                goods.Name = area.EInvoiceAccount.ParkGoodsName;
				goods.TaxRate = area.EInvoiceAccount.ParkTaxRate;
				goods.Amount = order.Amount;
				// The tax is taken out of a tax-inclusive amount. For example, Amount 106 at
				// TaxRate 0.06 gives 106 / 1.06 × 0.06 = 6.
				goods.TaxAmount = goods.Amount / (1+goods.TaxRate) * goods.TaxRate;
				einvoice.GoodsList.Add(goods);
                result = invoiceService.OpenEinvoiceAndNotify(einvoice);

                // If the platform reports the order as already invoiced, the stored order is read
                // again. When it has an EInvoiceID, that ID is kept and the platform result is
                // synced.
                if (result.ErrCode == (int)ResCode.Error_TheOrderInvoiceIsOpened)
                {
                    var o = OrderDao.GetOrder(order.AreaID, order.OrderNo);
                    if (o != null && o.EInvoiceID > 0)
                    {
                        order.EInvoiceID = o.EInvoiceID;
                        Logger.GetRoot().Info(string.Format("订单已开过票，准备到发票平台把开票结果同步到系统中【{0},{1}】......", order.AreaID, order.OrderNo));
                        result = invoiceService.UpdateEInvoiceOpenResult(order.EInvoiceID);
                    }
                }
                else if (einvoice.Status == (int)EInvoiceStatus.开票失败)
                {
                    // This reads the status that OpenEinvoiceAndNotify left on einvoice. 开票失败
                    // clears the ID so AutoOpen drops the order. 用户自行查询 keeps the new ID so the
                    // hourly retry syncs it.
                    order.EInvoiceID = 0;
                }
                else if (einvoice.Status == (int)EInvoiceStatus.用户自行查询)
                {
                    order.EInvoiceID = einvoice.EInvoiceID;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("自动开票时出现错误【{0},{1}】。",order.AreaID,order.OrderNo), ex);
            }

            return result;
        }

#region IDisposable 成员

        #endregion
    }
}
