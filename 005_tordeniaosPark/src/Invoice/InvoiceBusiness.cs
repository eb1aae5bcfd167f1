/*
 * Runs the invoice business operations over five data-access objects, each fetched lazily from
 * ObjectFactory. Most methods wrap one DAO call in a ResResult: on success the data goes in Data2
 * or List, and any exception becomes error code 1 with a message plus a log entry. The
 * pass-through methods at the top and GetUnNoticeData return DAO results directly and let
 * exceptions reach the caller. AddEInvoice first refuses orders that already have an invoice. It
 * then saves the buyer title history on a separate thread and writes the invoice, its goods and
 * the order links inside transactions it begins on three DAOs, committing all of them or rolling
 * all of them back.
 */
using tordenia.os.Park.Order;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Threading;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// 发票相关
    /// </summary>
    public class InvoiceBusiness:InvoiceService
    {
        /// <summary>
        /// Each backing field stays null until its property is first read, then keeps the same DAO
        /// for this instance's lifetime.
        /// </summary>
        private InvoiceDao _invoiceDao;
        private EInvoiceDao _einvoiceDao;
        private EInvoiceGoodsDao _einvoiceGoodsDao;
        private OrderDao _orderDao;
        private EInvoiceBuyerHistoryDao _einvoiceBuyerHistoryDao;

        /// <summary>
        /// Because the DAO is cached, the transaction begun on it in AddEInvoice covers the later
        /// calls made through this same property.
        /// </summary>
        private InvoiceDao InvoiceDao
        {
            get
            {
                if (_invoiceDao == null)
                {
                    _invoiceDao = ObjectFactory.GetDao<InvoiceDao>();
                }
                return _invoiceDao;
            }
        }

        private EInvoiceDao EInvoiceDao
        {
            get
            {
                if (_einvoiceDao == null)
                {
                    _einvoiceDao = ObjectFactory.GetDao<EInvoiceDao>();
                }
                return _einvoiceDao;
            }
        }

        private EInvoiceGoodsDao EInvoiceGoodsDao
        {
            get
            {
                if (_einvoiceGoodsDao == null)
                {
                    _einvoiceGoodsDao = ObjectFactory.GetDao<EInvoiceGoodsDao>();
                }
                return _einvoiceGoodsDao;
            }
        }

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

        private EInvoiceBuyerHistoryDao EInvoiceBuyerHistoryDao
        {
            get
            {
                if (_einvoiceBuyerHistoryDao == null)
                {
                    _einvoiceBuyerHistoryDao = ObjectFactory.GetDao<EInvoiceBuyerHistoryDao>();
                }
                return _einvoiceBuyerHistoryDao;
            }
        }

        /// <summary>
        /// 更新已经红冲的发票状态为1
        /// </summary>
        /// <param name="einvoiceId"></param>
        /// <returns></returns>
        public bool UpdateEInvoiceRed(long einvoiceId)
        {
            // Returns the DAO's result unchanged with no catch, so a database exception
            // propagates, unlike the ResResult methods below.
            return InvoiceDao.UpdateEInvoiceRed(einvoiceId);
        }

        /// <summary>
        /// 获取申领发票记录
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public InvoiceModel GetInvoiceInfoByOrderID(string orderId)
        {
            return InvoiceDao.GetInvoiceInfoByOrderID(orderId);
        }

        /// <summary>
        /// 获取当查询时间段取的发票记录
        /// </summary>
        /// <param name="takeStartDate"></param>
        /// <param name="takeEndDate"></param>
        /// <returns></returns>
        public List<InvoiceModel> GetInvoiceInfoListByTakeAwayDate(string takeStartDate, string takeEndDate)
        {
            return InvoiceDao.GetInvoiceInfoListByTakeAwayDate(takeStartDate, takeEndDate);
        }

        /// <summary>
        /// 修改发票申领状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public bool UpdateInvoiceInfoStatusByAutoId(string autoId)
        {
            return InvoiceDao.UpdateInvoiceInfoStatusByAutoId(autoId);
        }

        /// <summary>
        /// 更新无响应上传的开票记录
        /// </summary>
        /// <param name="eInvoiceId"></param>
        /// <param name="noticeResult"></param>
        /// <returns></returns>
        public bool UpdateNoticeResult(long eInvoiceId, int noticeResult)
        {
            return InvoiceDao.UpdateNoticeResult(eInvoiceId, noticeResult);
        }

        /// <summary>
        /// 获取电子发票记录
        /// </summary>
        /// <param name="einvoiceId"></param>
        /// <returns></returns>
        public ResResult GetEInvoice(long einvoiceId)
        {
            // A freshly constructed ResResult counts as success, since AddEInvoice tests ErrCode
            // == 0 on one built the same way.
            var result = new ResResult();
            try
            {
                result.Data2 = EInvoiceDao.GetEInvoice(einvoiceId);
            }
            catch (Exception e)
            {
                // The result is replaced rather than amended, so the caller gets only the error
                // code and message, never partial data.
                result = new ResResult(1, "获取电子发票记录时出现错误");
                Logger.GetRoot().Error(string.Format("获取电子发票记录【{0}】时出现错误", einvoiceId), e);
            }
            return result;
        }

        /// <summary>
        /// 根据电票发票号码获取电子发票记录
        /// </summary>
        /// <param name="ienvoiceNo"></param>
        /// <returns></returns>
        public ResResult GetEInvoiceByEInvoiceNo(string ienvoiceNo)
        {
            var result = new ResResult();
            try
            {
                result.Data2 = EInvoiceDao.GetEInvoiceByEInvoiceNo(ienvoiceNo);
            }
            catch (Exception e)
            {
                result = new ResResult(1, "获取电子发票记录时出现错误");
                Logger.GetRoot().Error(string.Format("获取电子发票记录【{0}】时出现错误", ienvoiceNo), e);
            }
            return result;
        }

        /// <summary>
        /// 获取电子发票记录列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        public ResResult GetEInvoiceList(EInvoiceModel condition, DBQueryFormat queryFormat)
        {
            var result = new ResResult();
            try
            {
                // The DAO applies the filter in condition and the paging in queryFormat; this
                // method only reshapes the DAO's answer.
                DBQueryResult<EInvoiceModel> dres = EInvoiceDao.GetEInvoiceList(condition, queryFormat);
                // A null query result leaves the default success result, with no list, row index
                // or total.
                if (dres != null)
                {
                    // An empty page leaves List at its default, but RowIndex and Total are still
                    // copied, so a caller can see the total while the page is empty.
                    if (dres.List != null && dres.List.Count > 0)
                    {
                        // The copy works because EInvoiceModel items are accepted as ResultData,
                        // so the sequence converts to the base element type.
                        result.List = new List<ResultData>(dres.List);
                    }
                    result.RowIndex = dres.RowIndex;
                    result.Total = dres.Total;
                }
            }
            catch (Exception e)
            {
                result = new ResResult(1, "获取电子发票记录列表时出现错误");
                Logger.GetRoot().Error("获取电子发票记录列表时出现错误", e);
            }
            return result;
        }

        /// <summary>
        /// 获取红冲的电子发票记录列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        public ResResult GetRedEInvoiceList(RedEInvoiceModel condition, DBQueryFormat queryFormat)
        {
            var result = new ResResult();
            try
            {
                // Same reshaping as GetEInvoiceList, applied to red-reversal records.
                DBQueryResult<RedEInvoiceModel> dres = EInvoiceDao.GetRedEInvoiceList(condition, queryFormat);
                if (dres != null)
                {
                    if (dres.List != null && dres.List.Count > 0)
                    {
                        result.List = new List<ResultData>(dres.List);
                    }
                    result.RowIndex = dres.RowIndex;
                    result.Total = dres.Total;
                }
            }
            catch (Exception e)
            {
                result = new ResResult(1, "获取电子发票记录列表时出现错误");
                Logger.GetRoot().Error("获取电子发票记录列表时出现错误", e);
            }
            return result;
        }


        /// <summary>
        /// 添加电子发票记录
        /// </summary>
        /// <param name="einvoice"></param>
        /// <returns></returns>
        public ResResult AddEInvoice(EInvoiceModel einvoice)
        {
            #region 检查是否已开票
            try
            {
                // OrderNos is a comma-separated list; for "A1,A2" A1 is checked and then A2, and
                // the first order that already has an invoice ID ends the call before anything is
                // written.
                if (!string.IsNullOrEmpty(einvoice.OrderNos))
                {
                    string[] orders = einvoice.OrderNos.Split(new[] { ',' });
                    foreach (string order in orders)
                    {
                        string _order = order;
                        // The lookup is keyed by both area and order number, so the same order
                        // number in another area does not block this one.
                        if (OrderDao.ExistsEInvoiceID(einvoice.AreaID, _order))
                        {
                            return new ResResult(1, string.Format("订单{0}已开票，请耐心等待结果", _order));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failed check also returns before the history thread starts and before any
                // transaction begins.
                Logger.GetRoot().Error("检查订单开票记录时出现错误", e);
                return new ResResult(1, "检查订单开票记录时出现错误");
            }
            #endregion

            // The buyer history save runs outside the transactions and is never joined. It happens
            // even when the invoice insert below fails, and its ResResult is discarded, so its
            // errors reach only the log.
            Thread thsave = new Thread(() => SaveEInvoiceBuyerHistory(einvoice));
            thsave.Start();

            #region 保存电子发票记录
            // Stays at success unless a step below replaces it, and that single value decides
            // between commit and rollback.
            var result = new ResResult();

            //开启事务
            ((DaoBase)EInvoiceDao).BeginTransaction();
            ((DaoBase)EInvoiceGoodsDao).BeginTransaction();
            ((DaoBase)OrderDao).BeginTransaction();
            try
            {
                // The goods and order steps below read einvoice.EInvoiceID after this call returns
                // true, so that ID must be set by the time it returns.
                var res = EInvoiceDao.AddEInvoice(einvoice);
                // A false return does not throw; it marks failure, and the res guards on the next
                // two steps skip them, so the rollback runs with nothing further written.
                if (!res)
                {
                    result = new ResResult(1, "无法添加电子发票记录");
                }

                //保存发票商品列表
                if (res && einvoice.GoodsList != null && einvoice.GoodsList.Count > 0)
                {
                    // Each goods row is stamped with the parent invoice ID before insert. Return
                    // values of AddEInvoiceGoods are not inspected, so only an exception here
                    // leads to rollback.
                    foreach (EInvoiceGoodsModel goods in einvoice.GoodsList)
                    {
                        goods.EInvoiceID = einvoice.EInvoiceID;
                        EInvoiceGoodsDao.AddEInvoiceGoods(goods);
                    }
                }

                //更新订单的电子发票ID
                if (res && !string.IsNullOrEmpty(einvoice.OrderNos))
                {
                    // The same comma split as the check above, so every order that passed the
                    // check is linked to the new invoice ID within the area.
                    string[] orders = einvoice.OrderNos.Split(new[] { ',' });
                    foreach (string order in orders)
                    {
                        OrderDao.UpdateEInvoiceID(einvoice.AreaID, order, einvoice.EInvoiceID);
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from any of the three writes marks failure, which sends all three
                // DAOs to rollback below.
                result = new ResResult(1, "添加电子发票记录时出现错误");
                Logger.GetRoot().Error("添加电子发票记录时出现错误", e);
            }

            // On success the model is returned in Data2, carrying the ID used for the goods and
            // order links, and the three transactions are committed in the order they were begun.
            if (result.ErrCode == 0)
            {
                result.Data2 = einvoice;
                ((DaoBase)EInvoiceDao).CommitTransaction();
                ((DaoBase)EInvoiceGoodsDao).CommitTransaction();
                ((DaoBase)OrderDao).CommitTransaction();
            }
            else
            {
                ((DaoBase)EInvoiceDao).RollbackTransaction();
                ((DaoBase)EInvoiceGoodsDao).RollbackTransaction();
                ((DaoBase)OrderDao).RollbackTransaction();
            }
            return result;
            #endregion
        }

        /// <summary>
        /// 添加红冲的电子发票记录
        /// </summary>
        /// <param name="einvoice"></param>
        /// <returns></returns>
        public ResResult AddRedEInvoice(RedEInvoiceModel einvoice)
        {
            // Only the invoice DAO takes part here, so a single transaction is begun and then
            // committed or rolled back.
            var result = new ResResult();

            //开启事务
            ((DaoBase)EInvoiceDao).BeginTransaction();
            try
            {
                // A false return rolls back through the ErrCode check just as an exception does,
                // and the caller gets error code 1 either way.
                var res = EInvoiceDao.AddRedEInvoice(einvoice);
                if (!res)
                {
                    result = new ResResult(1, "无法添加电子发票记录");
                }
            }
            catch (Exception e)
            {
                result = new ResResult(1, "添加电子发票记录时出现错误");
                Logger.GetRoot().Error("添加电子发票记录时出现错误", e);
            }

            if (result.ErrCode == 0)
            {
                result.Data2 = einvoice;
                ((DaoBase)EInvoiceDao).CommitTransaction();
            }
            else
            {
                ((DaoBase)EInvoiceDao).RollbackTransaction();
            }
            return result;

        }

        /// <summary>
        /// 更新电子发票记录
        /// </summary>
        /// <param name="einvoice"></param>
        /// <returns></returns>
        public ResResult UpdateEInvoice(EInvoiceModel einvoice)
        {
            // No transaction is used; the update's own boolean decides between success and error
            // code 1.
            var result = new ResResult();
            try
            {
                var res = EInvoiceDao.UpdateEInvoice(einvoice);
                if (!res)
                {
                    result = new ResResult(1, "无法更新电子发票记录");
                }
            }
            catch (Exception e)
            {
                result = new ResResult(1, "更新电子发票记录时出现错误");
                Logger.GetRoot().Error("更新电子发票记录时出现错误", e);
            }
            return result;
        }

        /// <summary>
        /// 更新电子发票红冲记录
        /// </summary>
        /// <param name="einvoiceId"></param>
        /// <param name="areaId"></param>
        /// <param name="status"></param>
        /// <param name="billNo"></param>
        /// <param name="billUuid"></param>
        /// <returns></returns>
        public ResResult UpdateRedEInvoice(long einvoiceId, int areaId, int status, string billNo, string billUuid)
        {
            var result = new ResResult();
            try
            {
                // The red-reversal record is picked by invoice ID and area together, and status,
                // bill number and bill UUID are written to it.
                var res = EInvoiceDao.UpdateRedEInvoice(einvoiceId, areaId, status, billNo, billUuid);
                if (!res)
                {
                    result = new ResResult(1, "无法更新电子发票红冲记录");
                }
            }
            catch (Exception e)
            {
                result = new ResResult(1, "更新电子发票红冲记录时出现错误");
                Logger.GetRoot().Error("更新电子发票红冲记录时出现错误", e);
            }
            return result;
        }


        /// <summary>
        /// 更新电子发票所需信息
        /// </summary>
        /// <param name="einvoiceId"></param>
        /// <param name="einvoiceCode"></param>
        /// <param name="einvoiceNumber"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public ResResult UpdateEInvoiceNumber(long einvoiceId, string einvoiceCode, string einvoiceNumber, int status)
        {
            var result = new ResResult();
            try
            {
                // Writes the invoice code, invoice number and status for the record; a false
                // return becomes error code 1.
                var res = EInvoiceDao.UpdateEInvoiceNumber(einvoiceId, einvoiceCode, einvoiceNumber, status);
                if (!res)
                {
                    result = new ResResult(1, "无法更新电子发票号码");
                }
            }
            catch (Exception e)
            {
                result = new ResResult(1, "更新电子发票号码时出现错误");
                Logger.GetRoot().Error("更新电子发票号码时出现错误", e);
            }
            return result;
        }


        /// <summary>
        /// 删除电子发票记录
        /// </summary>
        /// <param name="einvoiceId"></param>
        /// <returns></returns>
        public ResResult DeleteEInvoice(long einvoiceId)
        {
            var result = new ResResult();
            try
            {
                // Deletes run in order: invoice, goods, then clearing order links. No return value
                // is checked and no transaction is begun, so the result is success unless one of
                // them throws.
                EInvoiceDao.DeleteEInvoice(einvoiceId);
                EInvoiceGoodsDao.DeleteEInvoiceGoods(einvoiceId);
                OrderDao.ClearEInvoiceID(einvoiceId);
            }
            catch (Exception e)
            {
                result = new ResResult(1, "删除电子发票记录时出现错误");
                Logger.GetRoot().Error("删除电子发票记录时出现错误", e);
            }
            return result;
        }

        #region 通知表
        /// <summary>
        /// 获取未响应通知的电子发票记录
        /// </summary>
        /// <returns></returns>
        public List<EInvoiceModel> GetUnNoticeData()
        {
            // Returns the DAO list directly with no error wrapping.
            return EInvoiceDao.GetUnNoticeData();
        }
        #endregion

        #region 开票历史抬头

        /// <summary>
        /// 获取开票历史抬头记录
        /// </summary>
        /// <returns></returns>
        public ResResult GetEInvoiceBuyerHistory(long autoId)
        {
            var result = new ResResult();
            try
            {
                // Data2 receives whatever the DAO returns for this auto ID.
                result.Data2 = EInvoiceBuyerHistoryDao.GetEInvoiceBuyerHistory(autoId);
            }
            catch (Exception e)
            {
                result = new ResResult(1, "获取开票历史抬头时出现错误");
                Logger.GetRoot().Error(string.Format("获取开票历史抬头时出现错误 => 【{0}】", autoId), e);
            }
            return result;
        }

        /// <summary>
        /// 获取用户开票历史抬头记录
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        public ResResult GetEInvoiceBuyerHistoryListByUserID(int userId)
        {
            var result = new ResResult();
            try
            {
                // As in the list methods above, List is filled only when the DAO returns at least
                // one entry.
                var value = EInvoiceBuyerHistoryDao.GetEInvoiceBuyerHistoryList(userId);
                if (value != null && value.Count > 0)
                {
                    result.List = new List<ResultData>(value);
                }
            }
            catch (Exception e)
            {
                result = new ResResult(1, "获取用户的开票历史抬头时出现错误");
                Logger.GetRoot().Error("获取用户的开票历史抬头时出现错误", e);
            }
            return result;
        }

        /// <summary>
        /// 保存开票历史抬头，
        /// 默认保存3个，超过3个时将根据自动ID升序的情况下删除
        /// </summary>
        /// <param name="einvoice"></param>
        /// <returns></returns>
        public ResResult SaveEInvoiceBuyerHistory(EInvoiceModel einvoice)
        {
            var result = new ResResult();
            // A user ID of zero or below returns the default success result without reading or
            // writing any history.
            if (einvoice.UserID <= 0) return result;
            try
            {
                var buyerHisList = EInvoiceBuyerHistoryDao.GetEInvoiceBuyerHistoryList(einvoice.UserID);
                // The history entry is built from the invoice before the stored list is checked,
                // so it holds the current buyer details whichever branch runs.
                var buyerHis = EInvoiceBuyerHistoryModel.From(einvoice);
                if (buyerHisList == null || buyerHisList.Count == 0)
                {
                    EInvoiceBuyerHistoryDao.AddEInvoiceBuyerHistory(buyerHis);
                }
                else
                {
                    // An existing entry whose Gfmc equals the new one is overwritten in place with
                    // its own AutoID, so the number of stored entries does not grow.
                    var temp = buyerHisList.Find(a => a.Gfmc == buyerHis.Gfmc);
                    if (temp != null)
                    {
                        buyerHis.AutoID = temp.AutoID;
                        EInvoiceBuyerHistoryDao.UpdateEInvoiceBuyerHistory(buyerHis);
                    }
                    else if (buyerHisList.Count >= 3)
                    {
                        // Deletes indices Count-3 down to 0, which is Count-2 entries counted from
                        // the front of the DAO's list, before adding one. With 3 stored it deletes
                        // 1 and ends at 3; with 5 it deletes 3, leaving 2, and ends at 3.
                        for (int i = buyerHisList.Count - 3; i >= 0; i--)
                        {
                            EInvoiceBuyerHistoryDao.DeleteEInvoiceBuyerHistory(buyerHisList[i].AutoID);
                        }
                        EInvoiceBuyerHistoryDao.AddEInvoiceBuyerHistory(buyerHis);
                    }
                    else
                    {
                        // Fewer than 3 entries and no name match, so the new entry is added
                        // without removing any.
                        EInvoiceBuyerHistoryDao.AddEInvoiceBuyerHistory(buyerHis);
                    }
                }

            }
            catch (Exception e)
            {
                // Logged as a warning rather than an error. When this runs on AddEInvoice's
                // thread, the log is the only place the failure shows, because that ResResult is
                // discarded.
                result = new ResResult(1, "保存开票历史抬头时出现错误");
                Logger.GetRoot().Warn("保存开票历史抬头时出现错误", e);
            }
            return result;
        }
        #endregion 开票历史抬头
    }
}
