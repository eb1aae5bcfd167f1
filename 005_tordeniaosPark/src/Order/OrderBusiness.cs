/*
 * Wraps the order data-access object for parking payments: it computes fees for a plate or a card,
 * creates and numbers orders, and passes lookups, status changes, payments and cancellations
 * through to that object. Card-based calls first turn a short card code into a card record through
 * the card DAO, then ask the order DAO for fees using the full card ID; plate-based calls go
 * straight to the order DAO with the plate. Order creation fills in source, payment and voucher
 * fields, and inserts the order only when the amount is positive, taking the next number from the
 * current maximum. Most wrappers log a failure and rethrow it wrapped in a message naming the
 * workstation, plate, card or order. SubmitOrder and CancelOrder instead report errors in a
 * returned result, and UpdateCloudOrderInfo returns false.
 */
using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Park.Card;
using tordenia.os.Util;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// Each instance creates its own order and card DAOs on first use and reuses them, so the key
    /// passed to the constructor fixes which order DAO that instance talks to.
    /// </summary>
    public class OrderBusiness : OrderService
    {
        /// <summary>
        /// Key handed to the object factory when the order DAO is first created; it stays "1" when
        /// the parameterless constructor is used.
        /// </summary>
        private string _yktType = "1";

        public OrderBusiness()
        {
        }

        public OrderBusiness(string yktType)
        {
            // Setting the key here takes effect because the order DAO is only created later, on
            // first access.
            _yktType = yktType;
        }

        private OrderDao _orderDao;
        /// <summary>
        /// Fetched from the factory with _yktType on first access, then reused for every later call
        /// on this instance.
        /// </summary>
        private OrderDao OrderDao
        {
            get
            {
                if (_orderDao == null)
                {
                    _orderDao = ObjectFactory.GetDao<OrderDao>(_yktType);
                }
                return _orderDao;
            }
        }

        private CardDao _cardDao;

        /// <summary>
        /// Unlike the order DAO, the card DAO is requested without the type key.
        /// </summary>
        private CardDao CardDao
        {
            get
            {
                if (_cardDao == null)
                {
                    _cardDao = ObjectFactory.GetDao<CardDao>();
                }
                return _cardDao;
            }
        }

        // 未创建订单，重新计算停车缴费信息
        public OrderModel CalcOrderByLicencePlate(PayType payType, string workStationNo, string licencePlate)
        {
            try
            {
                // Computes fees without saving anything; the plate goes into the DAO's card-ID
                // argument and is tagged with the 代金卷 material, the same material
                // CreateOrderByLicencePlate uses.
                return OrderDao.CalcOrderByCardID(payType, workStationNo, licencePlate, CardMaterial.代金卷);
            }
            catch (System.Exception ex)
            {
                // Only the message is logged here; the original exception travels on as the inner
                // exception of the rethrown one.
                Logger.GetRoot().Error(string.Format("【{0}】计算车牌【{1}】的缴费订单信息时出现错误。", workStationNo, licencePlate));
                throw new System.Exception(string.Format("【{0}】计算车牌【{1}】的缴费订单信息时出现错误。", workStationNo, licencePlate), ex);
            }
        }

        // 未创建订单，重新计算停车缴费信息
        public OrderModel CalcOrderByCardID(PayType payType, string workStationNo, string cardID)
        {
            try
            {
                // The caller supplies a short card code; the full card ID used for the fee lookup
                // comes from the card record.
                CardModel card = CardDao.GetCardByShortCardCode(cardID);
                // An unknown card yields null rather than an exception, so callers must check for
                // null.
                if (card == null) return null;

                return OrderDao.CalcOrderByCardID(payType, workStationNo, card.CardID, CardMaterial.时租卡);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("【{0}】计算卡号【{1}】的缴费订单信息时出现错误。", workStationNo, cardID));
                throw new System.Exception(string.Format("【{0}】计算卡号【{1}】的缴费订单信息时出现错误。", workStationNo, cardID), ex);
            }
        }

        // 创建订单
        public OrderModel CreateOrderByLicencePlate(PayType payType, string workStationNo, string licencePlate)
        {
            try
            {
                // Passes the plate in the card-ID slot and no card record, so CardNo and CardID
                // stay as the DAO returned them.
                return CreateOrder(payType, workStationNo, licencePlate, CardMaterial.代金卷);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("【{0}】创建车牌【{1}】的缴费订单信息时出现错误。", workStationNo, licencePlate));
                throw new System.Exception(string.Format("【{0}】创建车牌【{1}】的缴费订单信息时出现错误。", workStationNo, licencePlate), ex);
            }
        }

        // 创建订单
        public OrderModel CreateOrderByCardID(PayType payType, string workStationNo, string cardID)
        {
            try
            {
                CardModel card = CardDao.GetCardByShortCardCode(cardID);
                if (card == null) return null;

                // The short code goes in as cardID, so it becomes the order's BarCode, while the
                // card record supplies the full ID for the fee lookup and the CardNo and CardID
                // fields.
                return CreateOrder(payType, workStationNo, cardID, CardMaterial.时租卡, card);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("【{0}】创建卡号【{1}】的缴费订单信息时出现错误。", workStationNo, cardID));
                throw new System.Exception(string.Format("【{0}】创建卡号【{1}】的缴费订单信息时出现错误。", workStationNo, cardID), ex);
            }
        }

        /// <summary>
        /// Computes an order, stamps it as a client-side payment and saves it if money is owed; it
        /// returns null when no order or no entry time is found. Example: a card with short code S
        /// and full ID F gives a fee lookup on F, BarCode S and VoucherType 4, and it is inserted
        /// only if Amount is above zero.
        /// </summary>
        private OrderModel CreateOrder(PayType payType, string workStationNo, string cardID, CardMaterial cardMaterial, CardModel card = null)
        {
            // A supplied card record takes precedence over the raw cardID for the fee lookup.
            OrderModel order = OrderDao.CalcOrderByCardID(payType, workStationNo, (card != null ? card.CardID : cardID), cardMaterial);
            // An order with an empty entry date is treated the same as no order: nothing is
            // stamped or inserted.
            if (order == null || DateUtil.IsEmpty(order.InDate))
            {
                return null;
            }
            else
            {
                // BarCode keeps the identifier the caller passed in (a plate or a short card
                // code), not the resolved card ID.
                order.BarCode = cardID;
                switch (cardMaterial)
                {
                    case CardMaterial.时租卡:
                        order.VoucherType = 4; //时租卡
                        break;
                    case CardMaterial.月居民卡和员工卡:
                        order.VoucherType = 3; //月居民卡和员工卡
                        break;
                    case CardMaterial.代金卷:
                        order.VoucherType = 1; //代金卷
                        // Only the plate path copies the identifier into LicensePlate.
                        order.LicensePlate = cardID;
                        break;
                    case CardMaterial.支付码:
                        order.VoucherType = 0; //支付码
                        break;
                    default:
                        // The public callers only pass 时租卡 or 代金卷, so this branch is reached only
                        // if a caller passes another material; the wrappers then wrap the
                        // exception.
                        throw new System.ArgumentOutOfRangeException("cardMaterial");
                }
                order.PayType = payType;
                order.SourceFlag = -3; //走客户端缴费
                order.WorkStationNo = workStationNo;
                // The material is stored as its integer enum value.
                order.CardMaterial = (int)cardMaterial;
                if (card != null)
                {
                    order.CardNo = card.CardNo;
                    order.CardID = card.CardID;
                }

                // Orders with a zero amount are returned to the caller with no order number and
                // are not saved, so free orders use up no number.
                if (order.Amount > 0)
                {
                    order.OrderNo = NextOrderNo();
                    OrderDao.InsertOrder(order);
                }
                return order;
            }
        }

        /// <summary>
        /// Builds the next number from the DAO's current maximum: it drops the first two
        /// characters, adds one, pads the digits to 15 with zeros and prefixes CA. Example: a
        /// maximum of CA000000000000041 gives CA000000000000042, and no existing order gives
        /// CA000000000000001. long.Parse throws if the characters after the first two are not
        /// digits.
        /// </summary>
        public string NextOrderNo()
        {
            string maxOrderNo = OrderDao.GetMaxOrderNo();
            return "CA" + (string.IsNullOrEmpty(maxOrderNo) ? 1 : (long.Parse(maxOrderNo.Substring(2)) + 1)).ToString().PadLeft(15, '0');
        }

        public int InsertOrder(OrderModel order)
        {
            try
            {
                return OrderDao.InsertOrder(order);
            }
            catch (System.Exception ex)
            {
                // This wrapper and the list and order lookups pass the exception to the logger;
                // several other wrappers log only the message.
                Logger.GetRoot().Error(string.Format("插入缴费订单信息【{0}】时出现错误。", order.OrderNo), ex);
                throw new System.Exception(string.Format("插入缴费订单信息【{0}】时出现错误。", order.OrderNo), ex);
            }
        }

        public List<SimpleOrderModel> GetSimpleOrderList(PayType payType, string workStationNo)
        {
            try
            {
                return OrderDao.GetSimpleOrderList(payType, workStationNo);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("【{0}】获取所有概要缴费订单记录时出现错误。", workStationNo), ex);
                throw new System.Exception(string.Format("【{0}】获取所有概要缴费订单记录时出现错误。", workStationNo), ex);
            }
        }

        public List<OrderModel> GetOrderList(int userId, OrderModel condition)
        {
            try
            {
                // userId and the condition model reach the DAO unchanged; all filtering happens
                // there.
                return OrderDao.GetOrderList(userId, condition);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取指定缴费订单记录时出现错误。"), ex);
                throw new System.Exception(string.Format("获取指定缴费订单记录时出现错误。"), ex);
            }
        }

        public OrderModel GetOrder(string orderNo)
        {
            try
            {
                return OrderDao.GetOrder(orderNo);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取用户缴费订单记录【{0}】时出现错误。", orderNo), ex);
                throw new System.Exception(string.Format("获取用户缴费订单记录【{0}】时出现错误。", orderNo), ex);
            }
        }

        public OrderModel GetOrderByArea(int areaId, string orderNo)
        {
            try
            {
                // Same as GetOrder, but the area ID selects the DAO's two-argument GetOrder
                // overload.
                return OrderDao.GetOrder(areaId, orderNo);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取用户缴费订单记录【{0}】时出现错误。", orderNo), ex);
                throw new System.Exception(string.Format("获取用户缴费订单记录【{0}】时出现错误。", orderNo), ex);
            }
        }

        public OrderModel GetLastOrder(PayType payType, string workStationNo)
        {
            try
            {
                return OrderDao.GetLastOrder(payType, workStationNo);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("【{0}】获取最近的缴费订单记录时出现错误。", workStationNo));
                throw new System.Exception(string.Format("【{0}】获取最近的缴费订单记录时出现错误。", workStationNo), ex);
            }
        }

        public OrderModel GetCurrOrderByLicensePlate(string licensePlate)
        {
            try
            {
                return OrderDao.GetCurrOrderByLicensePlate(licensePlate);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取指定车牌【{0}】当前的缴费订单记录时出现错误。", licensePlate));
                throw new System.Exception(string.Format("获取指定车牌【{0}】当前的缴费订单记录时出现错误。", licensePlate), ex);
            }
        }

        public OrderModel GetCurrDispaidOrder(int payType, string licensePlate, long cardInId, string workstationNo)
        {
            try
            {
                return OrderDao.GetCurrDispaidOrder(payType, licensePlate, cardInId, workstationNo);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取指定车牌【{0}】当前的待缴费订单时出现错误。", licensePlate));
                throw new System.Exception(string.Format("获取指定车牌【{0}】当前的待缴费订单时出现错误。", licensePlate), ex);
            }
        }

        public OrderModel GetOrderByCardInId(long cardInId)
        {
            try
            {
                return OrderDao.GetOrderByCardInId(cardInId);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取指定入场序号【{0}】的订单时出现错误。", cardInId));
                throw new System.Exception(string.Format("获取指定入场序号【{0}】的订单时出现错误。", cardInId), ex);
            }
        }

        public int UpdateOrderStatus(string orderNo, OrderStatus status)
        {
            try
            {
                // Passes 0 as the DAO's first argument, as SubmitOrder and CancelOrder also do.
                return OrderDao.UpdateOrderStatus(0, orderNo, status);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新订单状态【{0}, {1}】时出现错误。", orderNo, status));
                throw new System.Exception(string.Format("更新订单状态【{0}, {1}】时出现错误。", orderNo, status), ex);
            }
        }

        /// <summary>
        /// Writes cloud payment details for one entry record to both the order data and the entry
        /// data, each through its own DAO and its own transaction. It returns true only if both
        /// updates and both commits finish without an exception; otherwise both are rolled back and
        /// it returns false.
        /// </summary>
        public bool UpdateCloudOrderInfo(long cardInId, string parkOrderNo, string cloudOrderNo, System.DateTime cloudPayTime, string tempPayName)
        {
            // New DAOs are fetched here instead of the cached OrderDao, and the order DAO is
            // requested without _yktType; both are cast to DaoBase for the transaction calls.
            var orderDao = ObjectFactory.GetDao<tordenia.os.Park.Order.OrderDao>();
            var inChargeDao = ObjectFactory.GetDao<tordenia.os.Park.Deal.InChargeCenterDao>();

            ((DaoBase)orderDao).BeginTransaction();
            ((DaoBase)inChargeDao).BeginTransaction();
            // Stays false unless every step in the try block completes.
            var rtn = false;
            try
            {
                //更改停车订单表信息
                orderDao.UpdateCloudOrderInfo(cardInId, parkOrderNo, cloudOrderNo, cloudPayTime, tempPayName);
                //更改入场信息表
                inChargeDao.UpdateCloudOrderInfo(cardInId, parkOrderNo, cloudOrderNo, cloudPayTime, tempPayName);

                ((DaoBase)orderDao).CommitTransaction();
                ((DaoBase)inChargeDao).CommitTransaction();
                rtn = true;
            }
            catch (System.Exception ex)
            {
                ((DaoBase)orderDao).RollbackTransaction();
                ((DaoBase)inChargeDao).RollbackTransaction();

                // The failure is logged with the original exception message appended and is not
                // rethrown; the caller sees only the false result.
                var message = string.Format("更新订单状态{0}云缴费交易流水号{1}时出现错误。{2}", parkOrderNo, cloudOrderNo, ex.Message);

                Logger.GetRoot().Error(message, ex);
            }

            return rtn;
        }

        public int DeleteOrder(string orderNo)
        {
            try
            {
                return OrderDao.DeleteOrder(orderNo);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("删除订单【{0}】时出现错误。", orderNo));
                throw new System.Exception(string.Format("删除订单【{0}】时出现错误。", orderNo), ex);
            }
        }

        public int Pay(OrderModel order)
        {
            try
            {
                return OrderDao.Pay(order);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("【{0}】缴费（更新订单状态、确认收费）【{1}】时出现错误。", order.WorkStationNo, order.OrderNo));
                throw new System.Exception(string.Format("【{0}】缴费（更新订单状态、确认收费）【{1}】时出现错误。", order.WorkStationNo, order.OrderNo), ex);
            }
        }

        public int CancelPay(PayType payType, string orderNo, string cardID)
        {
            try
            {
                return OrderDao.CancelPay(payType, orderNo, cardID);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error(string.Format("取消订单【{0}】时出现错误。", orderNo));
                throw new System.Exception(string.Format("取消订单【{0}】时出现错误。", orderNo), ex);
            }
        }

        /// <summary>
        /// Reports the outcome through ResResult instead of exceptions: ErrCode 1 means either that
        /// no order matched or that the DAO threw. On success res is returned as constructed.
        /// </summary>
        public tordenia.os.Util.ResResult SubmitOrder(tordenia.os.Common.PayType payType, string orderNo, double aeceivable, double amount, string sign, string inTime, System.DateTime chargeStartTime, System.DateTime chargeEndTime, string tradeNo = "", System.DateTime? tradeTime = null)
        {
            ResResult res = new ResResult();
            try
            {
                // A return of zero is read as no matching order number.
                int rst = OrderDao.SubmitOrder(0, payType, orderNo, aeceivable, amount, chargeStartTime, chargeEndTime, tradeNo, tradeTime, "", 0);
                if (rst == 0)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = "不存在订单信息";
                }
            }
            catch (System.Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = "更新订单信息时出现错误。";
                Logger.GetRoot().Error(string.Format("更新订单信息【{0}】时出现错误。", orderNo), ex);
            }
            return res;
        }

        public tordenia.os.Util.ResResult CancelOrder(string orderNo, string sign, string inTime)
        {
            ResResult res = new ResResult();
            try
            {
                // As in SubmitOrder, a zero result is reported as a missing order, and exceptions
                // become ErrCode 1 with a log entry.
                int rst = OrderDao.CancelOrder(0, orderNo);
                if (rst == 0)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = "不存在订单信息";
                }
            }
            catch (System.Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = "取消订单时出现错误。";
                Logger.GetRoot().Error(string.Format("取消订单(不向一卡通系统提交信息)【{0}】时出现错误。", orderNo), ex);
            }
            return res;
        }


        public int PayResultZenrerio(ZenrerioPayResultModel payResult)
        {
            try
            {
                return OrderDao.PayResultZenrerio(payResult);
            }
            catch (System.Exception ex)
            {
                // The log labels the bill ID as the order number and the order code as the
                // third-party bill number.
                Logger.GetRoot().Error(string.Format("记录MQ缴费结果下发时出现错误，orderNo={0},第三方账单号={1}", payResult.billID, payResult.orderCode));
                throw new System.Exception(string.Format("记录MQ缴费结果下发时出现错误，orderNo={0},第三方账单号={1}", payResult.billID, payResult.orderCode), ex);
            }
        }


        public int PayResultStatusUpdateZenrerio(ZenrerioPayResultModel payResult)
        {
            // This method and the two below have no try block, so DAO exceptions reach the caller
            // unwrapped and unlogged.
            return OrderDao.PayResultStatusUpdateZenrerio(payResult);
        }

        public ZenrerioWaitPost GetWaitPost(string orderNo)
        {
            return OrderDao.GetWaitPost(orderNo);
        }

        public string GetOrderNoByEinvoiceId(int areaId, long einvoiceId)
        {
            return OrderDao.GetOrderNoByEinvoiceId(areaId, einvoiceId);
        }
    }
}
