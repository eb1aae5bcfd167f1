/*
 * Handles parking payment orders: fee lookups, month-card and store-card orders, dodging-toll
 * orders, coupon and shopping-bill edits, payments, cancellations, refunds, reports and red
 * envelopes. Each area's parameters come from WSProxyFactory, calls go to the remote center
 * through CaCenterUtil, and results are written to local order, coupon and shopping-bill tables
 * through DAOs created on first use. Most public methods turn a failed center packet into ErrCode
 * (a center Code of 0 usually becomes 1), put a built model into Data2 or List, and turn any
 * exception into ErrCode 1 plus a log entry. Fee queries and coupon or bill edits all end in
 * UpdateOrderModel, which rewrites the local order and its child rows together. Payment runs
 * PayOrder2, then SubmitChargeInfoToPark with notice-state updates and background queues, then
 * statistics and messages once per order.
 */
using tordenia.os.CATone.Ad;
using tordenia.os.CATone.DodgingToll;
using tordenia.os.CATone.Invoice;
using tordenia.os.CATone.Msg;

using tordenia.os.Common;
using tordenia.os.Park;
using tordenia.os.Park.Area;
using tordenia.os.Park.Order;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;

using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.CATone.LicensePlate;
using tordenia.os.CATone.Booking;
using System.Transactions;
using tordenia.os.CATone.Car;
using tordenia.os.CATone.Area;
using AreaDao = tordenia.os.CATone.Area.AreaDao;
using tordenia.os.CATone.TotalInfo;
using tordenia.os.CATone.Card;

namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// 缴费订单处理
    /// </summary>
    public class OrderBusiness : OrderService
    {
        #region 服务定义
        /// <summary>
        /// Backing fields for the DAO properties below. Each stays null until its property is first
        /// read, then holds the instance that every later call on this object reuses. The class
        /// keeps no other instance state.
        /// </summary>
        OrderDao _orderDao;
        BillOrderDao _billOrderDao;
        ShoppingBillOrderDao _shoppingBillOrderDao;
        BookingOrderDao _bookingOrderDao;
        MsgDao _msgDao;
        LicensePlateDao _licensePlateDao;
        CarInOutDao _carInOutDao;
        AreaDao _areaDao;
        TotalInfoDao _totalInfoDao;
        RefundOrderDao _payOrderRefundDao;
        DodgingTollDao _dodgingTollDao;
        PayLockDao _payLockDao;

        /// <summary>
        /// Resolves the DAO from ObjectFactory on first read and caches it in the field. Every DAO
        /// property in this region uses the same pattern. This one is used by the dodging-toll
        /// lookup and by the dodging-toll branch of PayOrder2.
        /// </summary>
        DodgingTollDao DodgingTollDao
        {
            get
            {
                if (_dodgingTollDao == null)
                {
                    _dodgingTollDao = ObjectFactory.GetDao<DodgingTollDao>();
                }
                return _dodgingTollDao;
            }
        }

        /// <summary>
        /// 服务实例
        /// </summary>
        RefundOrderDao PayOrderRefundDao
        {
            // Used only by the refund methods in the 支付退款 region.
            get
            {
                if (_payOrderRefundDao == null)
                {
                    _payOrderRefundDao = ObjectFactory.GetDao<RefundOrderDao>();
                }
                return _payOrderRefundDao;
            }
        }

        /// <summary>
        /// 服务实例
        /// </summary>
        OrderDao OrderDao
        {
            // Caching matters here. UpdateOrderModel and SubmitBookingFeePayResult call
            // BeginTransaction, then CommitTransaction or RollbackTransaction through this
            // property. Each pair must reach the same DAO instance, and the cached field ensures
            // that within one OrderBusiness object.
            get
            {
                if (_orderDao == null)
                {
                    _orderDao = ObjectFactory.GetDao<OrderDao>();
                }
                return _orderDao;
            }
        }

        /// <summary>
        /// 服务实例
        /// </summary>
        BillOrderDao BillOrderDao
        {
            // Takes part in the three-DAO transaction opened in UpdateOrderModel, where it deletes
            // and re-inserts the coupon rows of an order. GetOrder and GetOrderByTradeNo also read
            // it to attach those rows.
            get
            {
                if (_billOrderDao == null)
                {
                    _billOrderDao = ObjectFactory.GetDao<BillOrderDao>();
                }
                return _billOrderDao;
            }
        }

        /// <summary>
        /// 服务实例
        /// </summary>
        ShoppingBillOrderDao ShoppingBillOrderDao
        {
            // Third member of the UpdateOrderModel transaction. It holds the shopping-bill rows,
            // which are rewritten together with the coupon rows on every save.
            get
            {
                if (_shoppingBillOrderDao == null)
                {
                    _shoppingBillOrderDao = ObjectFactory.GetDao<ShoppingBillOrderDao>();
                }
                return _shoppingBillOrderDao;
            }
        }

        /// <summary>
        /// 服务实例
        /// </summary>
        BookingOrderDao BookingOrderDao
        {
            // Used only by the Complete branch of SubmitBookingFeePayResult. There its transaction
            // is opened after the order DAO's transaction, and it is committed or rolled back
            // together with that one.
            get
            {
                if (_bookingOrderDao == null)
                {
                    _bookingOrderDao = ObjectFactory.GetDao<BookingOrderDao>();
                }
                return _bookingOrderDao;
            }
        }

        /// <summary>
        /// 服务实例
        /// </summary>
        MsgDao MsgDao
        {
            // The message table is also the once-only guard. ExistMsg is checked before statistics
            // and a success message are added, so repeated payment notifications for one order add
            // them a single time.
            get
            {
                if (_msgDao == null)
                {
                    _msgDao = ObjectFactory.GetDao<MsgDao>();
                }
                return _msgDao;
            }
        }

        /// <summary>
        /// 服务实例
        /// </summary>
        LicensePlateDao LicensePlateDao
        {
            // Written by GetParkChargeInfo (plate history) and read by SyncWithoutCatOrder (bound
            // plates).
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
        /// 服务实例
        /// </summary>
        CarInOutDao CarInOutDao
        {
            // Read only by GetParkChargeInfo, to move the query to the area where the car
            // currently is.
            get
            {
                if (_carInOutDao == null)
                {
                    _carInOutDao = ObjectFactory.GetDao<CarInOutDao>();
                }
                return _carInOutDao;
            }
        }

        /// <summary>
        /// 服务实例
        /// </summary>
        AreaDao AreaDao
        {
            // Used only to store the user's history or default area after a successful fee query.
            get
            {
                if (_areaDao == null)
                {
                    _areaDao = ObjectFactory.GetDao<AreaDao>();
                }
                return _areaDao;
            }
        }

        /// <summary>
        /// 服务实例
        /// </summary>
        TotalInfoDao TotalInfoDao
        {
            // Statistics counters. They are incremented only inside the ExistMsg guards, so each
            // paid order is counted once per message type.
            get
            {
                if (_totalInfoDao == null)
                {
                    _totalInfoDao = ObjectFactory.GetDao<TotalInfoDao>();
                }
                return _totalInfoDao;
            }
        }

        /// <summary>
        /// 服务实例
        /// </summary>
        PayLockDao PayLockDao
        {
            // Used only by LockPay.
            get
            {
                if (_payLockDao == null)
                {
                    _payLockDao = ObjectFactory.GetDao<PayLockDao>();
                }
                return _payLockDao;
            }
        }

        #endregion

        #region 业务方法

        /// <summary>
        /// 向车场获取逃费追缴信息
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="payOrder">支付订单号</param>
        /// <returns></returns>
        public ResResult GetParkDodgingTollInfo(int parkId, string payOrder, string plate)
        {
            // Reads the pending toll record from the local DodgingTollDao rather than asking the
            // center. The plate argument only appears in the error log.
            var retVal = new ResResult();
            Logger.GetRoot().Debug($"正在从车场【{parkId}】获取用户逃费订单记录【{payOrder}】...");

            try
            {
                // The filter is order number plus area with PayStatus 0. A record in the same area
                // with a different PayStatus is not returned.
                var DodgingTolls = DodgingTollDao.GetDodgingTolls(new DodgingToll.DodgingTollModel() { PayOrder = payOrder, AreaID = parkId,PayStatus = 0});
                // An empty result is thrown as an exception, so it shares the catch with DAO
                // failures and the caller gets ErrCode 1 and the fixed message.
                if (!DodgingTolls.Any())
                {
                    throw new Exception("根据订单号和场区编号获取逃费记录失败");
                }
                // If several rows match, the first in the DAO's returned order is converted and
                // returned. The others are ignored.
                var order = DodgingTolls[0].ToOrderModel();
                retVal.Data2 = order;
            }
            catch (Exception ex)
            {
                // The caller gets a fixed message. The exception detail and the plate go only to
                // the log.
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法获取用户逃费追缴信息记录";
                Logger.GetRoot().Error($"从车场【{parkId}】获取用户逃费追缴信息记录【{payOrder},{plate}】时出现错误...", ex);
            }
            return retVal;
        }

        /// <summary>
        /// 向车场获取缴费信息
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="voucher">凭证（与voucherType对应，如车牌、卡号）</param>
        /// <param name="voucherType">凭证类型</param>
        /// <param name="mobile">手机号</param>
        /// <param name="monthlyCardNo">月卡卡号</param>
        /// <returns></returns>
        public ResResult GetParkChargeInfo(int parkId, string userId, string voucher, ParkVoucherType voucherType, string mobile, string monthlyCardNo)
        {
            // Success is signalled by leaving ErrCode untouched. Every failure path below sets it
            // explicitly.
            ResResult retVal = new ResResult();
            // A parkId of -1 marks a request without a chosen area. It is captured before parkId
            // is overwritten, so the history insert at the end can still tell the DAO that this
            // was a default-area request.
            bool isDefaultArea = (parkId == -1);
            // Null, empty or "0" user ids count as anonymous. Anonymous users skip both plate
            // history and area history.
            bool isAnonymousUser = string.IsNullOrEmpty(userId) || userId == "0";

            // Plate history is best effort. A failure is logged as a warning and never blocks the
            // fee query. Card-number vouchers are never stored as history plates.
            if (voucherType == ParkVoucherType.License_Plate && !isAnonymousUser)
            {
                try
                {
                    LicensePlateDao.AddHistoryLP(userId, voucher);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn($"无法把车牌【{voucher}】保存为历史车牌", ex);
                }
            }

            try
            {
                #region 查询当前所在场区
                // The car's current in/out record overrides the requested area, so the fee comes
                // from where the car actually is. For example, a request for area 3 with the plate
                // currently recorded in area 7 queries area 7. Plate vouchers are looked up by
                // plate; every other voucher type is treated as a card number.
                if (voucherType == ParkVoucherType.License_Plate)
                {
                    CarInOutModel model = CarInOutDao.GetCurrCarInOutByLicensePlate(voucher);
                    if (model != null)
                    {
                        parkId = model.AreaID;
                    }
                }
                else
                {
                    var thisCarInOutModel = new CarInOutModel();
                    thisCarInOutModel.CardNo = voucher;//卡号
                    List<CarInOutModel> carInOutModels = CarInOutDao.GetCurrCarInOutList(thisCarInOutModel);
                    if (carInOutModels != null && carInOutModels.Count > 0)
                    {
                        // With several current records for the same card, only the first one's
                        // area is used.
                        parkId = carInOutModels[0].AreaID;
                    }
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Failing to correct the area is not fatal. The query continues with parkId as it
                // stood, which may still be -1.
                Logger.GetRoot().Warn($"修正当前车场【{parkId}】时出现错误", ex);
            }

            Logger.GetRoot().Debug($"用户【{userId}】正在从车场【{parkId}】获取缴费信息...【{mobile}, {voucher}】");
            try
            {
                // parkId here is the corrected area. Area params give the center URL, secret,
                // protocol and the area id sent to the center.
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(parkId);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // Plate vouchers are sent as type 1 and every other voucher type as 2. Voucher and
                // userId pass through RemoveSqlKey first, so the center receives the cleaned
                // strings.
                ResJsonPacket result = CaCenterUtil.CalcParkChargeInfo(url, areaParams.AppSecret, voucherType == ParkVoucherType.License_Plate ? 1 : 2, voucher.RemoveSqlKey(), userId.RemoveSqlKey(), areaParams.Protocol, areaParams.AreaID, 0);
                if (!result.Status)
                {
                    // A center failure with Code 0 is reported as 1, so callers testing ErrCode !=
                    // 0 still see an error. For example, Code 0 gives ErrCode 1, and Code 7 stays
                    // 7.
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                }
                else
                {
                    var chargeInfo = new ParkChargeInfo(voucherType, result.Data);
                    // A non-negative area from the center wins and is used for saving and history.
                    // A negative one is replaced by the area already in hand; for example, center
                    // -1 with parkId 12 gives chargeInfo.AreaID 12.
                    if (chargeInfo.AreaID > -1)
                    {
                        parkId = chargeInfo.AreaID;
                    }
                    else
                    {
                        chargeInfo.AreaID = parkId;
                    }
                    retVal.Data2 = chargeInfo;

                    var order = chargeInfo.ToOrderModel();
                    // Only a charge with something to pay (Receivable > 0) is saved locally, and
                    // ToOrderModel may return null. If UpdateOrderModel throws, for a missing save
                    // or an unsupported voucher type, the catch sets ErrCode 1 while Data2 keeps
                    // the charge info already set.
                    if (order != null && order.Receivable > 0)
                    {
                        UpdateOrderModel(order, PayType.AutoPay, parkId, userId, (ParkVoucherType)order.VoucherType); 
                    }
                }

                // Logs the final area, the URL and only the center's Status, not the amount.
                Logger.GetRoot().Info($"用户【{userId}】从车场【{parkId}: {url}】获取缴费信息：{result.Status}");
            }
            catch (Exception ex)
            {
                // Unlike a center failure, an exception passes its own message to the caller.
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;
                Logger.GetRoot().Error($"用户【{userId}】从车场【{parkId}】获取缴费信息【{mobile}, {voucher}】时出现错误：", ex);
            }
            // Area history is written only when a charge info was produced, the area is known (not
            // -1) and the user is not anonymous. Because Data2 survives a save failure, history
            // can still be written after one.
            if (retVal.Data2 != null && parkId != -1 && !isAnonymousUser)
            {
                try
                {
                    // Int32.Parse throws for a non-numeric user id. The catch below logs that as a
                    // warning like any DAO failure and does not change the result.
                    AreaDao.InsertHistoryArea(Int32.Parse(userId), parkId, isDefaultArea);
                }
                catch (Exception ex)
                {
                    if (isDefaultArea)
                    {
                        Logger.GetRoot().Warn($"无法为用户设置默认场区【用户={userId}，场区={parkId}】", ex);
                    }
                    else
                    {
                        Logger.GetRoot().Warn($"无法为用户保存历史场区【用户={userId}，场区={parkId}】", ex);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// 复制缴费订单
        /// </summary>
        /// <param name="areaId">车场ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        public ResResult CloneOrder(int areaId, string orderNo, string userId)
        {
            // Fetches fresh charge info for an existing order and saves it locally the same way a
            // fee query does. There is no area correction and no history step.
            ResResult retVal = new ResResult();

            Logger.GetRoot().Debug($"用户【{userId}】正在从车场【{areaId}】克隆缴费信息...【{orderNo}】");
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // The order number goes in the voucher slot with type 3 instead of a plate or
                // card. RemoveSqlKey cleans both order number and user id.
                ResJsonPacket result = CaCenterUtil.CalcParkChargeInfo(url, areaParams.AppSecret, 3, orderNo.RemoveSqlKey(), userId.RemoveSqlKey(), areaParams.Protocol, areaParams.AreaID, 0);
                if (!result.Status)
                {
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                }
                else
                {
                    // The reply is always parsed as a plate voucher, whatever the original order
                    // used. The saved order still takes its VoucherType from ToOrderModel.
                    var chargeInfo = new ParkChargeInfo(ParkVoucherType.License_Plate, result.Data);
                    if (chargeInfo.AreaID > -1)
                    {
                        // Same area rule as the fee query: the center's non-negative area wins,
                        // otherwise the caller's areaId is written into the charge info.
                        areaId = chargeInfo.AreaID;
                    }
                    else
                    {
                        chargeInfo.AreaID = areaId;
                    }
                    retVal.Data2 = chargeInfo;

                    var order = chargeInfo.ToOrderModel();
                    // Only positive receivables are saved. A zero charge is returned without a
                    // local write.
                    if (order != null && order.Receivable > 0)
                    {
                        UpdateOrderModel(order, PayType.AutoPay, areaId, userId, (ParkVoucherType)order.VoucherType);
                    }
                }
                Logger.GetRoot().Info($"用户【{userId}】从车场【{areaId}: {url}】获取缴费信息：{result.Status}");
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;
                Logger.GetRoot().Error($"用户【{userId}】从车场【{areaId}】获取缴费信息【{orderNo}】时出现错误：", ex);
            }

            return retVal;
        }

        /// <summary>
        /// 设置广告信息
        /// </summary>
        /// <param name="parkChargeInfo">车费信息</param>
        /// <param name="areaParams">车场参数</param>
        void SetAdConfig(ParkChargeInfo parkChargeInfo, AreaParamsModel areaParams)
        {
            // Any ad list already on the charge info is replaced, not extended.
            parkChargeInfo.AdInfoList = new List<AdModel>();

            // Only ad configs for Page 1 are used. Other pages are never fetched here. This
            // overload has the same loop as the OrderModel one but takes area params from the
            // caller.
            var adConfigList = areaParams.AdConfigList.Where(a => a.Page == 1);
            foreach (var adConfig in adConfigList)
            {
                var adVendor = areaParams.AdVendorList.FirstOrDefault(a => a.Vendor == adConfig.Vendor); // 广告供应商可能取不到
                // A config whose vendor is not in the area's vendor list is skipped without error,
                // and the next config is tried.
                if (adVendor != null)
                {
                    var s = AdUtil.GetAdService(adVendor.Vendor);
                    var result = s.GetAdInfo(adVendor, adConfig);
                    // A vendor error stops the whole method with CAException. Ads gathered so far
                    // stay in the list and later configs are not tried.
                    if (result.ErrCode == 0)
                    {
                        AdModel ad;
                        if (result.Data2 != null)
                        {
                            ad = result.Data2 as AdModel;
                        }
                        else
                        {
                            // A successful reply without data still adds an entry, so the list
                            // keeps one item per working vendor config.
                            ad = new AdModel();
                        }
                        ad.AdVendor = adVendor;
                        ad.AdConfig = adConfig;
                        parkChargeInfo.AdInfoList.Add(ad);
                    }
                    else
                    {
                        throw new CAException(result.ErrCode, result.ErrMsg);
                    }
                }
            }
        }

        /// <summary>
        /// 设置广告信息
        /// </summary>
        /// <param name="parkChargeInfo">车费信息</param>
        void SetAdConfig(OrderModel parkChargeInfo)
        {
            // Area params come from the order's own AreaID, so the order must already carry its
            // area. GetOrder calls this only when ads are requested.
            AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(parkChargeInfo.AreaID);

            // Any earlier ad list on the order is discarded first.
            parkChargeInfo.AdInfoList = new List<AdModel>();

            // As in the other overload, only Page 1 configs count, and each config is matched to
            // its vendor by Vendor.
            var adConfigList = areaParams.AdConfigList.Where(a => a.Page == 1);
            foreach (var adConfig in adConfigList)
            {
                var adVendor = areaParams.AdVendorList.FirstOrDefault(a => a.Vendor == adConfig.Vendor); // 广告供应商可能取不到
                if (adVendor != null)
                {
                    var s = AdUtil.GetAdService(adVendor.Vendor);
                    // Each vendor service is picked by vendor name through AdUtil and called once
                    // per matching config.
                    var result = s.GetAdInfo(adVendor, adConfig);
                    if (result.ErrCode == 0)
                    {
                        AdModel ad;
                        if (result.Data2 != null)
                        {
                            ad = result.Data2 as AdModel;
                        }
                        else
                        {
                            ad = new AdModel();
                        }
                        ad.AdVendor = adVendor;
                        ad.AdConfig = adConfig;
                        parkChargeInfo.AdInfoList.Add(ad);
                    }
                    else
                    {
                        // A vendor error aborts with CAException. In GetOrder that turns the whole
                        // order read into ErrCode 1.
                        throw new CAException(result.ErrCode, result.ErrMsg);
                    }
                }
            }
        }

        /// <summary>
        /// 更新订单对象，根据订单信息更新车场、微信帐号、支付类型，以及优惠券信息
        /// </summary>
        /// <param name="order">订单信息</param>
        /// <param name="payType"></param>
        /// <param name="parkId">场区ID</param>
        /// <param name="userId">帐户ID</param>
        void UpdateOrderModel(OrderModel order, PayType payType, int parkId, string userId, ParkVoucherType voucherType)
        {
            // Null orders and orders whose InDate DateUtil.IsEmpty treats as empty are dropped
            // silently. Nothing is saved and no error is raised, so the caller still returns
            // success.
            if (order == null
                || DateUtil.IsEmpty(order.InDate))
            {
                return;
            }

            CardMaterial cardMaterial;
            // Maps the voucher type to a card material. Only None, License_Plate,
            // ALIPAY_PAYMENT_CODE and WxPayCode are accepted. Any other value throws before
            // anything is written, and the callers' catch blocks turn that into ErrCode 1.
            switch (voucherType)
            {
                case ParkVoucherType.None:
                    cardMaterial = CardMaterial.CaCodeInCharInfo;
                    break;
                case ParkVoucherType.License_Plate:
                    cardMaterial = CardMaterial.WxLicensePlate;
                    break;
                case ParkVoucherType.ALIPAY_PAYMENT_CODE:
                    cardMaterial = CardMaterial.ALIPAY_PAYMENT_CODE;
                    break;
                case ParkVoucherType.WxPayCode:
                    cardMaterial = CardMaterial.WxPaymentCode;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(voucherType));
            }
            // These fields are overwritten on every save. The given area, pay type and user id
            // (kept in WorkStationNo) replace whatever ToOrderModel produced, and SourceFlag is
            // always -3.
            order.AreaID = parkId;
            order.PayType = payType;
            order.SourceFlag = -3;
            order.WorkStationNo = userId;
            order.CardMaterial = (int)cardMaterial; // 材料类型
            order.VoucherType = (int)voucherType; // 凭证类型

            // Three separate DAO transactions are opened, one per table. They are committed in the
            // same order on success, and all three are rolled back if any step throws.
            OrderDao.BeginTransaction(); // 开启事务
            BillOrderDao.BeginTransaction(); // 开启事务
            ShoppingBillOrderDao.BeginTransaction(); // 开启事务
            try
            {
                // 临时保存或更新缴费订单
                OrderDao.InsertOrder(order);

                // 补充优惠券信息
                BillOrderDao.DeleteBillOrder(order.AreaID, order.OrderNo);
                // Child rows are replaced, not merged: all coupon rows for area plus order number
                // are deleted first, then one row is inserted per current discount. Saving the
                // same order twice leaves one set, and an order with no discounts ends with none.
                if (order.BillDiscounts != null && order.BillDiscounts.Count > 0)
                {
                    foreach (var bill in order.BillDiscounts)
                    {
                        // Each coupon row is keyed by the order's area and number, with the toll
                        // id, barcode, present type and discount rate of the discount.
                        BillOrderDao.InsertBillOrder(new BillOrderModel(order.AreaID, bill.TollID, order.OrderNo, bill.BarCode, bill.PresentType, bill.DiscountRate));
                    }
                }
                // 补充购物小票信息
                ShoppingBillOrderDao.DeleteShoppingBillOrder(order.AreaID, order.OrderNo);
                // The shopping-bill rows follow the same delete-then-insert rule: after the
                // delete, only the bills on this order object remain.
                if (order.ShoppingBills != null && order.ShoppingBills.Count > 0)
                {
                    foreach (var bill in order.ShoppingBills)
                    {
                        // Each bill row stores barcode, counter, money and time under the order's
                        // area and number.
                        ShoppingBillOrderDao.InsertShoppingBillOrder(new ShoppingBillOrderModel(order.AreaID, order.OrderNo, bill.BarCode, bill.Counter, bill.ShoppingMoney, bill.ShoppingTime));
                    }
                }

                // Commits run only after every insert succeeded, order table first.
                OrderDao.CommitTransaction();
                BillOrderDao.CommitTransaction();
                ShoppingBillOrderDao.CommitTransaction();
            }
            catch (Exception ex)
            {
                // All three are rolled back, then a new exception with a fixed message is thrown.
                // The original exception is only logged, so callers see that fixed text or their
                // own message.
                OrderDao.RollbackTransaction();
                BillOrderDao.RollbackTransaction();
                ShoppingBillOrderDao.RollbackTransaction();
                Logger.GetRoot().Error("缴费信息无法保存到车安通。", ex);
                throw new Exception("缴费信息无法保存到车安通。");
            }
        }


        /// <summary>
        /// 创建月卡缴费订单
        /// </summary>
        /// <param name="areaId">车场ID</param>
        /// <param name="order">订单信息</param>
        /// <returns></returns>
        public ResResult CreateMonthCardOrder(int areaId, OrderModel order)
        {
            // A null order is refused before any logging or remote call.
            if (order == null)
            {
                return new ResResult(1, "订单信息不能为空");
            }

            ResResult retVal = new ResResult();

            Logger.GetRoot().Debug($"用户【{order.WorkStationNo}】正在创建月卡缴费订单...【{order.BarCode}】");
            try
            {
                // The caller's areaId selects the area params. The area id actually sent to the
                // center is areaParams.AreaID.
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);

                // 跨年限制判断
                if (areaParams.NeedApproveOnMCardChargeMulYears && order.InDate.Year != order.OutDate.Year)
                {
                    // Reached only when the area requires approval for multi-year charges and the
                    // new period crosses a year boundary. For example, InDate and OutDate in the
                    // same year skip the approval lookup entirely.
                    CardService service = ObjectFactory.GetService<CardService>();

                    // Approval is looked up per area and card (BarCode). With no current approval
                    // the order is refused with an error message, and the center is never called.
                    ResResult cardApprovalResult = service.GetCurrMCardChargeApproval(areaId, order.BarCode);
                    if (cardApprovalResult.Data2 == null)
                    {
                        return new ResResult(1, "只允许延期至本年度最后一天，需跨年延期请与管理员沟通");
                    }
                    else
                    {
                        MCardChargeApprovalModel chargeApprovalModel = cardApprovalResult.Data2 as MCardChargeApprovalModel;
                        // Compares the calendar-year span with the approval's ChargeYears. For
                        // example, InDate in year Y and OutDate in year Y+2 give 2: an approval of
                        // 1 year refuses it, and 2 or more allows it.
                        if (order.OutDate.Year - order.InDate.Year > chargeApprovalModel.ChargeYears)
                        {
                            return new ResResult(1, "超过允许跨年数，请与管理员沟通");
                        }
                    }
                }

                // 月卡延期前检查是否存在未缴的临停费用
                if (!string.IsNullOrWhiteSpace(order.Remark))
                {
                    // The temporary-fee check runs only when Remark equals this exact marker. The
                    // center is queried with BarCode as a plate voucher (type 1) and the area id
                    // as the user argument. A positive amount blocks the extension; a failed query
                    // does not.
                    if (order.Remark == "MCarChargeWithoutTempFee")
                    {
                        ResJsonPacket getParkChargeInfoResult =
                        CaCenterUtil.CalcParkChargeInfo(url, areaParams.AppSecret, 1, order.BarCode, areaId.ToString(), areaParams.Protocol, areaParams.AreaID, 0);
                        if (getParkChargeInfoResult.Status)
                        {
                            if (Convert.ToDecimal(getParkChargeInfoResult.Data["amount"].ToString()) > 0)
                            {
                                return new ResResult(1, "当前月卡存在临停费用未缴，请缴清临停费用之后再进行延期");
                            }
                        }
                    }
                }

                // 将结束日期的时分秒调整为23:59:59
                order.InDate = DateUtil.SetAs235959(order.InDate);
                // Both ends are pushed to 23:59:59 by DateUtil.SetAs235959 before the order goes
                // to the center, not only the end date. The year checks above ran on the
                // unadjusted dates.
                order.OutDate = DateUtil.SetAs235959(order.OutDate);

                // VoucherType 1 is sent as 1, anything else as 2. The center receives amounts,
                // dates, pay type, group data, WorkStationNo, Remark and PayMonth.
                ResJsonPacket result = CaCenterUtil.CreateMonthlyCardOrder(url, areaParams.AppSecret, order.VoucherType == 1 ? 1 : 2, order.BarCode, order.Receivable, order.Amount, order.InDate, order.OutDate, (int)order.PayType, order.IsGroupCharge, order.GroupID, order.WorkStationNo, order.Remark, areaParams.Protocol, areaParams.AreaID, order.PayMonth);
                if (!result.Status)
                {
                    // Same 0-to-1 code mapping as the fee queries. No local row is written on
                    // failure.
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                    Logger.GetRoot().Error($"用户【{order.WorkStationNo}】向车场【{areaId}】创建月卡缴费订单时出现错误：\r\n{retVal.ErrMsg}");
                }
                else
                {
                    // The center's order number, card number and card id are written into the
                    // caller's own order object. It is then saved as a MonthCard charge and
                    // returned in Data2, so the caller's instance changes too.
                    order.OrderNo = result.Data["orderNo"].ToString();
                    order.CardNo = result.Data["cardNo"].ToString();
                    order.CardID = result.Data["cardId"].ToString();
                    order.ChargeType = ChargeType.MonthCard;
                    OrderDao.InsertOrder(order);

                    retVal.Data2 = order;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing reply key or a local save failure after the
                // center accepted, gives the same fixed message. The early refusals above return
                // before reaching here.
                Logger.GetRoot().Error("创建月卡缴费订单时出现错误", ex);
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法订单创建";
            }
            return retVal;
        }

        /// <summary>
        /// 创建储值卡缴费订单
        /// </summary>
        /// <param name="areaId">车场ID</param>
        /// <param name="order">订单信息</param>
        /// <returns></returns>
        public ResResult CreateStoreCardOrder(int areaId, OrderModel order)
        {
            // A null order is refused before any remote call.
            if (order == null)
            {
                return new ResResult(1, "订单信息不能为空");
            }

            ResResult retVal = new ResResult();

            Logger.GetRoot().Debug($"用户【{order.WorkStationNo}】正在创建储值卡缴费订单...【{order.BarCode}】");
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);

                // Same flow as month-card creation without the year and temp-fee checks. The
                // order's amounts, pay type, WorkStationNo and PayMonth go to the center, and
                // VoucherType 1 is sent as 1 and anything else as 2.
                ResJsonPacket result = CaCenterUtil.CreateStoreCardOrder(url, areaParams.AppSecret, order.VoucherType == 1 ? 1 : 2, order.BarCode, order.Receivable, order.Amount, (int)order.PayType, order.WorkStationNo, areaParams.Protocol, areaParams.AreaID, order.PayMonth);
                if (!result.Status)
                {
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                    Logger.GetRoot().Error($"用户【{order.WorkStationNo}】向车场【{areaId}】创建储值卡缴费订单时出现错误：\r\n{retVal.ErrMsg}");
                }
                else
                {
                    // The center-issued identifiers are copied onto the caller's order, which is
                    // saved locally as StoreCard and returned in Data2.
                    order.OrderNo = result.Data["orderNo"].ToString();
                    order.CardNo = result.Data["cardNo"].ToString();
                    order.CardID = result.Data["cardId"].ToString();
                    order.ChargeType = ChargeType.StoreCard;
                    OrderDao.InsertOrder(order);

                    retVal.Data2 = order;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("创建储值卡缴费订单时出现错误", ex);
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法订单创建";
            }
            return retVal;
        }
        /// <summary>
        /// 创建逃费追缴成功订单
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public ResResult CreateParkDodgingTollPayOrder(int areaId, OrderModel order)
        {
            // A null order is refused before any remote call.
            if (order == null)
            {
                return new ResResult(1, "订单信息不能为空");
            }

            ResResult retVal = new ResResult();

            Logger.GetRoot().Debug($"用户【{order.WorkStationNo}】正在创建逃费追缴订单...【{order.BarCode}】");
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);

                // No voucher type is sent. The center gets BarCode, Amount (not Receivable), pay
                // type, WorkStationNo, the period and Remark.
                ResJsonPacket result = CaCenterUtil.CreateParkDodgingTollPayOrder(url, areaParams.AppSecret, order.BarCode, order.Amount, (int)order.PayType, order.WorkStationNo, order.InDate, order.OutDate, order.Remark, areaParams.Protocol, areaParams.AreaID);
                if (!result.Status)
                {
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                    Logger.GetRoot().Error($"用户【{order.WorkStationNo}】向车场【{areaId}】创建逃费追缴订单时出现错误：\r\n{retVal.ErrMsg}");
                }
                else
                {
                    order.OrderNo = result.Data["orderNo"].ToString();
                    order.CardNo = result.Data["cardNo"].ToString();
                    order.CardID = result.Data["cardId"].ToString();
                    // Stored with ChargeType.None. PayOrder2 checks PurposeType before ChargeType,
                    // so whether this order later takes the dodging-toll branch depends on the
                    // PurposeType the caller set.
                    order.ChargeType = ChargeType.None;
                    OrderDao.InsertOrder(order);

                    retVal.Data2 = order;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("创建逃费追缴订单时出现错误", ex);
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法创建逃费追缴订单";
            }
            return retVal;

        }

        /// <summary>
        /// 为订单添加优惠券
        /// </summary>
        /// <param name="parkId">场区ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="barcode">交易码</param>
        /// <returns></returns>
        public ResResult AddCoupon(int parkId, string orderNo, string barcode)
        {
            // Each coupon and shopping-bill method has two stages. The local order must exist and
            // not be cancelled before the center is touched, and any error in that first stage
            // returns early.
            ResResult retVal = new ResResult();

            OrderModel order = null;

            Logger.GetRoot().Debug($"正在从车场【{parkId}】为订单添加优惠券【{barcode}】...【{orderNo}】");
            // 先获取本地订单信息
            try
            {
                // The order is looked up by area plus number, and a cancelled order is refused
                // just like a missing one.
                order = OrderDao.GetOrder(parkId, orderNo);
                if (order == null || order.Status == OrderStatus.Cancel)
                {
                    retVal.ErrCode = 1;
                    retVal.ErrMsg = "订单不存在或因超时而被取消";
                    Logger.GetRoot().Error(retVal.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法获取订单";
                Logger.GetRoot().Error(retVal.ErrMsg, ex);
            }
            // Both a missing order and a lookup exception end here with ErrCode 1. The center is
            // not called.
            if (retVal.ErrCode != 0)
            {
                return retVal;
            }

            try
            {
                var areaParams = WSProxyFactory.GetAreaParams(parkId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // The center applies the coupon and returns recalculated charge info for the
                // order.
                var result = CaCenterUtil.AddCoupon4Order(url, areaParams.AppSecret, orderNo, barcode, areaParams.Protocol, areaParams.AreaID);
                Logger.GetRoot().Debug($"从车场【{parkId}】为订单添加优惠券【{barcode}】后获取的缴费信息：{result.Status}");
                if (!result.Status)
                {
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                }
                else
                {
                    // The reply is parsed with the local order's voucher type, and its area is
                    // forced to the parkId given. Unlike the fee query, the center's area is not
                    // used.
                    var chargeInfo = new ParkChargeInfo((ParkVoucherType)order.VoucherType, result.Data);
                    chargeInfo.AreaID = parkId;
                    retVal.Data2 = chargeInfo;

                    var updateOrder = chargeInfo.ToOrderModel();
                    // The recalculated order is saved with the original pay type, area and
                    // WorkStationNo. UpdateOrderModel's delete-and-reinsert then brings the local
                    // coupon and bill rows in line with what the center now holds.
                    UpdateOrderModel(updateOrder, order.PayType, order.AreaID, order.WorkStationNo, (ParkVoucherType)order.VoucherType);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法为订单添加优惠券";
                // A save failure after the center accepted the coupon also lands here, so the
                // caller sees failure even though the coupon was applied remotely.
                Logger.GetRoot().Error(retVal.ErrMsg, ex);
            }

            return retVal;

        }

        /// <summary>
        /// 删除订单优惠券
        /// </summary>
        /// <param name="parkId">场区ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="barcode">交易码</param>
        /// <returns></returns>
        public ResResult DeleteCoupon(int parkId, string orderNo, string barcode)
        {
            ResResult retVal = new ResResult();

            OrderModel order = null;

            Logger.GetRoot().Debug($"正在从车场【{parkId}】为订单删除优惠券【{barcode}】...【{orderNo}】");
            // 先获取本地订单信息
            try
            {
                // Same precondition as AddCoupon: the order must exist locally and not be
                // cancelled.
                order = OrderDao.GetOrder(parkId, orderNo);
                if (order == null || order.Status == OrderStatus.Cancel)
                {
                    retVal.ErrCode = 1;
                    retVal.ErrMsg = "订单不存在或因超时而被取消";
                    Logger.GetRoot().Error(retVal.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法获取订单";
                Logger.GetRoot().Error(retVal.ErrMsg, ex);
            }
            if (retVal.ErrCode != 0)
            {
                return retVal;
            }

            try
            {
                var areaParams = WSProxyFactory.GetAreaParams(parkId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // The center removes the coupon and returns the recalculated charge.
                var result = CaCenterUtil.DeleteCoupon4Order(url, areaParams.AppSecret, orderNo, barcode, areaParams.Protocol, areaParams.AreaID);
                Logger.GetRoot().Debug($"从车场【{parkId}】为订单删除优惠券【{barcode}】后获取的缴费信息：{result.Status}");
                if (!result.Status)
                {
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                }
                else
                {
                    var chargeInfo = new ParkChargeInfo((ParkVoucherType)order.VoucherType, result.Data);
                    chargeInfo.AreaID = parkId;
                    retVal.Data2 = chargeInfo;

                    var updateOrder = chargeInfo.ToOrderModel();
                    // Saving rewrites the child rows, so the removed coupon disappears from the
                    // local coupon table too.
                    UpdateOrderModel(updateOrder, order.PayType, order.AreaID, order.WorkStationNo, (ParkVoucherType)order.VoucherType);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法为订单删除优惠券";
                Logger.GetRoot().Error(retVal.ErrMsg, ex);
            }

            return retVal;

        }

        /// <summary>
        /// 为订单添加购物小票
        /// </summary>
        /// <param name="parkId">场区ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="barcode">交易码</param>
        /// <param name="counter">小票号</param>
        /// <param name="shoppingMoney">购物金额（单位：分）</param>
        /// <returns></returns>
        public ResResult AddShoppingBill(int parkId, string orderNo, string barcode, string counter, decimal shoppingMoney)
        {
            ResResult retVal = new ResResult();

            OrderModel order = null;

            Logger.GetRoot().Debug($"正在从车场【{parkId}】为订单添加购物小票【{barcode},{counter},{shoppingMoney}】...【{orderNo}】");
            // 先获取本地订单信息
            try
            {
                // Same precondition as the coupon methods: the order must exist locally and not be
                // cancelled.
                order = OrderDao.GetOrder(parkId, orderNo);
                if (order == null || order.Status == OrderStatus.Cancel)
                {
                    retVal.ErrCode = 1;
                    retVal.ErrMsg = "订单不存在或因超时而被取消";
                    Logger.GetRoot().Error(retVal.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法获取订单";
                Logger.GetRoot().Error(retVal.ErrMsg, ex);
            }
            if (retVal.ErrCode != 0)
            {
                return retVal;
            }

            try
            {
                var areaParams = WSProxyFactory.GetAreaParams(parkId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // shoppingMoney goes to the center unchanged, and the two trailing arguments are
                // always 0 here.
                var result = CaCenterUtil.AddShoppingBill4Order(url, areaParams.AppSecret, orderNo, barcode, counter, shoppingMoney, areaParams.Protocol, areaParams.AreaID, 0, 0);
                Logger.GetRoot().Debug($"从车场【{parkId}】为订单添加购物小票【{barcode}】后获取的缴费信息：{result.Status}");
                if (!result.Status)
                {
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                }
                else
                {
                    var chargeInfo = new ParkChargeInfo((ParkVoucherType)order.VoucherType, result.Data);
                    chargeInfo.AreaID = parkId;
                    retVal.Data2 = chargeInfo;

                    var updateOrder = chargeInfo.ToOrderModel();
                    // The saved order carries the center's new shopping-bill list, which replaces
                    // every local bill row of this order.
                    UpdateOrderModel(updateOrder, order.PayType, order.AreaID, order.WorkStationNo, (ParkVoucherType)order.VoucherType);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法为订单添加购物小票";
                Logger.GetRoot().Error(retVal.ErrMsg, ex);
            }

            return retVal;

        }

        /// <summary>
        /// 删除订单购物小票
        /// </summary>
        /// <param name="parkId">场区ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="barcode">交易码</param>
        /// <param name="counter">小票号</param>
        /// <returns></returns>
        public ResResult DeleteShoppingBill(int parkId, string orderNo, string barcode, string counter)
        {
            ResResult retVal = new ResResult();

            OrderModel order = null;

            Logger.GetRoot().Debug($"正在从车场【{parkId}】为订单删除购物小票【{barcode}】...【{orderNo}】");
            // 先获取本地订单信息
            try
            {
                // Same precondition as the other coupon and bill methods: the order must exist
                // locally and not be cancelled.
                order = OrderDao.GetOrder(parkId, orderNo);
                if (order == null || order.Status == OrderStatus.Cancel)
                {
                    retVal.ErrCode = 1;
                    retVal.ErrMsg = "订单不存在或因超时而被取消";
                    Logger.GetRoot().Error(retVal.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法获取订单";
                Logger.GetRoot().Error(retVal.ErrMsg, ex);
            }
            if (retVal.ErrCode != 0)
            {
                return retVal;
            }

            try
            {
                var areaParams = WSProxyFactory.GetAreaParams(parkId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // The bill is identified by barcode and counter together.
                var result = CaCenterUtil.DeleteShoppingBill4Order(url, areaParams.AppSecret, orderNo, barcode, counter, areaParams.Protocol, areaParams.AreaID);
                Logger.GetRoot().Debug($"从车场【{parkId}】为订单删除购物小票【{barcode}】后获取的缴费信息：{result.Status}");
                if (!result.Status)
                {
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                }
                else
                {
                    var chargeInfo = new ParkChargeInfo((ParkVoucherType)order.VoucherType, result.Data);
                    chargeInfo.AreaID = parkId;
                    retVal.Data2 = chargeInfo;

                    var updateOrder = chargeInfo.ToOrderModel();
                    // The local bill rows are rebuilt from the center's reply, so the deleted bill
                    // no longer appears locally.
                    UpdateOrderModel(updateOrder, order.PayType, order.AreaID, order.WorkStationNo, (ParkVoucherType)order.VoucherType);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法为订单删除购物小票";
                Logger.GetRoot().Error(retVal.ErrMsg, ex);
            }

            return retVal;
        }

        /// <summary>
        /// 支付宝支付（手机网站支付）
        /// </summary>
        /// <param name="parkId">停车场区ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="orderNo">缴费单号</param>
        /// <returns></returns>
        public ResResult AlipayWapPay(int parkId, string userId, string orderNo)
        {
            ResResult retVal = new ResResult();
            Logger.GetRoot().Debug($"用户【{userId}】正在车场【{parkId}】进行支付宝支付（手机网站支付）订单【{orderNo}】...");
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(parkId);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // Asks the center for a mobile-web Alipay payment. The fixed 1 and the two nulls
                // are passed as they stand.
                ResJsonPacket result = CaCenterUtil.AlipayWapPay(url, areaParams.AppSecret, orderNo, 1, null, null, areaParams.Protocol, areaParams.AreaID);
                if (!result.Status)
                {
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                    // Center errors are logged only at debug level, unlike most methods here.
                    Logger.GetRoot().Debug($"用户【{userId}】在车场【{parkId}】进行支付宝支付（手机网站支付）订单【{orderNo}】时出现错误: {result.Message}");
                }
                else
                {
                    // On success the payPage value comes back in ErrMsg, not Data2, so callers
                    // read the page from the message field with ErrCode still 0.
                    retVal.ErrMsg = result.Data["payPage"].ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"用户【{userId}】在车场【{parkId}】进行支付宝支付（手机网站支付）订单【{orderNo}】时出现错误", ex);
                retVal.ErrCode = 1;
                retVal.ErrMsg = "订单支付失败";
            }
            return retVal;
        }

        /// <summary>
        /// 获取统一收款码
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="userId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public ResResult GetUnifiedReceivablesQrcode(int parkId, string userId, string orderNo)
        {
            ResResult result = new ResResult();
            Logger.GetRoot().Info($"用户【{userId}】正在场区【{parkId}】获取统一收款码【{orderNo}】...");
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(parkId);
                string centerUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // The area must have a payment config for the unified receivables QR code. Without
                // one the method returns before calling the center.
                Park.Area.PaymentConfigModel paymentConfig = WSProxyFactory.GetUnifiedReceivablesQrcodePaymentConfig(areaParams);
                if (paymentConfig == null)
                {
                    return new ResResult(1, "未在场区设置统一收款码");
                }
                // The user id is sent along with the order number, and the two nulls are passed as
                // they stand.
                ResJsonPacket resJsonPacket = CaCenterUtil.GetUnifiedReceivablesQrcode(centerUrl, areaParams.AppSecret, orderNo, userId, null, null, areaParams.Protocol, areaParams.AreaID);
                if (!resJsonPacket.Status)
                {
                    result.ErrCode = (resJsonPacket.Code == 0 ? 1 : resJsonPacket.Code);
                    result.ErrMsg = resJsonPacket.Message;
                    Logger.GetRoot().Error($"用户【{userId}】在场区【{parkId}】获取统一收款码【{orderNo}】时出现错误: {resJsonPacket.Message}");
                }
                else
                {
                    // The reply is wrapped with the area id into UnifiedReceivablesQrcodeInfo.
                    result.Data2 = new UnifiedReceivablesQrcodeInfo(parkId, resJsonPacket.Data);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"用户【{userId}】在场区【{parkId}】获取统一收款码【{orderNo}】时出现错误", ex);
                result.ErrCode = 1;
                result.ErrMsg = $"获取统一收款码失败";
            }
            return result;
        }

        /// <summary>
        /// 支付订单
        /// </summary>
        /// <param name="parkId">停车场区ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="orderNo">缴费单号</param>
        /// <returns></returns>
        public ResResult PayOrder(int parkId, string userId, string orderNo)
        {
            ResResult retVal = new ResResult();
            Logger.GetRoot().Info($"用户【{userId}】正在支付订单【{orderNo}】...");
            try
            {
                // Goes through the area's order handler from WSProxyFactory.GetOrderHanddleSoap
                // instead of the center URL. Nothing local is read or written.
                var orderService = WSProxyFactory.GetOrderHanddleSoap(parkId);
                var strResult = orderService.OnlinePay(orderNo, WSProxy.PayRequestSource.XCX);
                // The string reply is interpreted: "1" gives ErrCode 1 and "2" gives ErrCode 2,
                // each with a fixed message. Any other reply is success and is passed back in
                // ErrMsg.
                if (strResult == "1")
                {
                    retVal.ErrCode = 1;
                    retVal.ErrMsg = "订单已在别处取消";
                }
                else if (strResult == "2")
                {
                    retVal.ErrCode = 2;
                    retVal.ErrMsg = "缴费信息无法刷新";
                }
                else
                {
                    retVal.ErrMsg = strResult;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"订单支付失败", ex);
                retVal.ErrCode = 1;
                retVal.ErrMsg = "订单支付失败";
            }

            return retVal;
        }

        /// <summary>
        /// 支付订单
        /// </summary>
        /// <param name="parkId">停车场区ID</param>
        /// <param name="order">订单信息</param>
        /// <returns></returns>
        public ResResult PayOrder2(int parkId, OrderModel order)
        {
            // A null order is refused before any database write.
            if (order == null)
            {
                return new ResResult(1, "订单信息不能为空");
            }

            ResResult retVal = new ResResult();
            AreaParamsModel areaParams = null;
            Logger.GetRoot().Info($"用户【{order.WorkStationNo}】正在支付订单【{order.OrderNo}】...");

            try
            {
                // The local order is marked paid before the park is told. SubmitOrder returns
                // affected rows, and 0 means no matching order, which stops here with nothing sent
                // to the park or center.
                int count = OrderDao.SubmitOrder(parkId, order.PayType, order.OrderNo, (double)order.Receivable, (double)order.Amount, order.ChargeStartTime, order.OutDate, order.TradeNo, order.TradeTime, order.WorkStationNo);
                if (count == 0)
                {
                    Logger.GetRoot().Error($"不存在订单信息【{order.OrderNo}】");
                    return new ResResult(1, "不存在订单信息");
                }
            }
            catch (Exception ex)
            {
                // A database error here also stops before any notice, so local and remote state
                // stay unchanged.
                Logger.GetRoot().Error($"更新本地订单【{order.OrderNo}】时出现错误", ex);
                retVal.ErrCode = 1;
                retVal.ErrMsg = "更新订单出错";
                return retVal;
            }

            //如果是逃费追缴则要多更新一层逃费追缴的状态
            if (order.PurposeType == 1)
            {
                // PurposeType 1 orders take the dodging-toll branch: the local toll record is
                // updated first, then the center. They skip the park notice, statistics and
                // success messages.
                try
                {
                    // This branch assigns areaParams here, and the center receives
                    // areaParams.AreaID, not the raw parkId.
                    areaParams = WSProxyFactory.GetAreaParams(parkId);
                    var url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                    //更新逃费追缴信息状态
                    DodgingTollDao.UpdateDodgingTollStatus(order.OrderNo, areaParams.AreaID, DateTime.Now, order.PayType);
                    //更新云端的逃费追缴信息，逃费的结果反写
                    var updateTollResult = CaCenterUtil.UpdateParkDodgingTollStatus(url, areaParams.AppSecret, order.OrderNo, areaParams.AreaID, DateTime.Now, (int)order.PayType, 0);
                    Logger.GetRoot().Info($"从车场【{areaParams.AreaID}: {url}】更新逃费追缴状态：{updateTollResult.Code}");
                    // A null Data counts as failure just like a false Status. The thrown exception
                    // is caught below and its message becomes ErrMsg.
                    if (!updateTollResult.Status || updateTollResult.Data == null)
                    {
                        throw new Exception($"从车场更新逃费追缴状态失败，订单：{order.OrderNo}");
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error($"更新逃费追缴记录失败！orderNo = {order.OrderNo}", ex);
                    retVal.ErrCode = 1;
                    retVal.ErrMsg = ex.Message;
                }
            }
            else
            {
                try
                {
                    // 通知进出控制系统缴费成功
                    var submitResult = SubmitChargeInfoToPark(parkId, order, true);
                    // The notice runs with needUpdateNoticeResultOnFail true. On failure the order
                    // is marked NoticeError and queued with ParkPayNoticeManager, and its code and
                    // message are passed back here.
                    if (submitResult.ErrCode != 0)
                    {
                        retVal.ErrCode = submitResult.ErrCode;
                        retVal.ErrMsg = submitResult.ErrMsg;
                    }
                }
                catch (Exception ex)
                {
                    // An exception from the notice call itself becomes ErrCode 1 with its message.
                    // The follow-up step below is then skipped.
                    Logger.GetRoot().Error($"订单支付失败", ex);
                    retVal.ErrCode = 1;
                    retVal.ErrMsg = ex.Message;
                }
                // 如果修改本地订单信息成功，并且通知停车系统成功
                if (retVal.ErrCode == 0)
                {
                    // Follow-up work runs only when both the local update and the park notice
                    // reported success. A 511 reply with auto-refund enabled and a 520 reply both
                    // come back as ErrCode 0, so they get messages and statistics too.
                    areaParams = WSProxyFactory.GetAreaParams(parkId);

                    // 发送平台信息
                    switch (order.ChargeType)
                    {
                        // Only park charges (None) and month cards get follow-up messages and
                        // statistics. Store-card, dodging, park-card and other types get nothing
                        // further.
                        case ChargeType.None:
                            AfterParkPaySuccess(areaParams, order);
                            break;
                        case ChargeType.MonthCard:
                            AfterMonthCardPaySuccess(areaParams, order);
                            break;
                        case ChargeType.StoreCard:
                            break;
                        case ChargeType.Dodging:
                            break;
                        case ChargeType.ParkCard:
                            break;
                        default:
                            break;
                    }
                }

            }
            return retVal;
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="parkId">停车场区ID</param>
        /// <param name="orderNo">缴费单号</param>
        /// <returns></returns>
        public ResResult CancelOrder(int parkId, string userId, string orderNo)
        {
            // Cancellation runs in three stages, each skipped once ErrCode is set: load the local
            // order, cancel at the center, cancel locally.
            ResResult retVal = new ResResult();
            Logger.GetRoot().Debug($"用户【{userId}】正在向车场【{parkId}】取消缴费订单......【{orderNo}】");

            OrderModel order = null;
            try
            {
                // The order is loaded by area and number. Its voucher type and barcode are needed
                // for the center call.
                order = OrderDao.GetOrder(parkId, orderNo);
                if (order == null)
                {
                    retVal.ErrCode = 1;
                    retVal.ErrMsg = "不存在缴费订单";
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法获取缴费订单";
                Logger.GetRoot().Error($"获取缴费订单【{orderNo}】时出现错误。", ex);
            }

            if (retVal.ErrCode == 0)
            {
                try
                {
                    var areaParams = WSProxyFactory.GetAreaParams(parkId);
                    var url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                    // The local row is cancelled only after the center accepted. A center failure
                    // leaves the local order untouched, and VoucherType 1 is sent as 1, anything
                    // else as 2.
                    var result = CaCenterUtil.CancelParkOrder(url, areaParams.AppSecret, order.VoucherType == 1 ? 1 : 2, order.BarCode, orderNo, areaParams.Protocol, areaParams.AreaID);
                    if (!result.Status)
                    {
                        retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                        retVal.ErrMsg = result.Message;
                        Logger.GetRoot().Error($"用户【{userId}】向车场【{parkId}】取消缴费订单时出现错误：\r\n{retVal.ErrMsg}");
                    }
                }
                catch (Exception ex)
                {
                    retVal.ErrCode = 1;
                    retVal.ErrMsg = "无法取消缴费订单";
                    Logger.GetRoot().Error($"{retVal.ErrMsg}", ex);
                }
            }

            if (retVal.ErrCode == 0)
            {
                try
                {
                    // CancelOrder returns affected rows. A count of 0 is reported as a missing
                    // order even though the center has already cancelled it.
                    var count = OrderDao.CancelOrder(parkId, orderNo);
                    if (count == 0)
                    {
                        retVal.ErrCode = 1;
                        retVal.ErrMsg = "不存在缴费订单";
                    }
                }
                catch (Exception ex)
                {
                    retVal.ErrCode = 1;
                    retVal.ErrMsg = $"取消缴费订单时出现错误。";
                    Logger.GetRoot().Error($"取消缴费订单(不向一卡通系统提交信息)【{orderNo}】时出现错误。", ex);
                }
            }

            return retVal;
        }

        /// <summary>
        /// 从停车场获取订单信息，然后更新本地订单
        /// </summary>
        /// <param name="parkId">停车场ＩＤ</param>
        /// <param name="userId">创建订单微信帐户ＩＤ</param>
        /// <param name="orderNo">订单编号</param>
        /// <returns>更新后的订单信息</returns>
        public ResResult UpdateOrderFromArea(int parkId, string userId, string orderNo)
        {
            var retVal = new ResResult();

            try
            {
                // The local order is found by number alone; parkId only selects the area whose
                // center is asked. The center's values are then copied onto this object.
                var order = OrderDao.GetOrder(orderNo);

                var areaParams = WSProxyFactory.GetAreaParams(parkId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                var result = CaCenterUtil.GetParkOrder(url, areaParams.AppSecret, orderNo, areaParams.Protocol, areaParams.AreaID);
                if (!result.Status)
                {
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                    Logger.GetRoot().Debug($"用户【{userId}】在车场【{parkId}】获取缴费订单【{orderNo}】时出现错误: {result.Message}");
                }
                else if (result.Data == null)
                {
                    retVal.ErrCode = 1;
                    retVal.ErrMsg = "不存在订单信息";
                }
                else
                {
                    // Fields are read by fixed keys. status, parkcost (into Receivable), amount,
                    // the calc times, payType and PayMonth must all be present and parse, or the
                    // catch returns ErrCode 1. tradeNo and tradeTime are optional.
                    order.Status = (OrderStatus)int.Parse(result.Data["status"].ToString());
                    order.Receivable = decimal.Parse(result.Data["parkcost"].ToString());
                    order.Amount = decimal.Parse(result.Data["amount"].ToString());
                    order.ChargeStartTime = DateUtil.FromLong(result.Data["calcstarttime"].ToString());
                    order.OutDate = DateUtil.FromLong(result.Data["calcendtime"].ToString());
                    order.PayType = (PayType)int.Parse(result.Data["payType"].ToString());
                    order.PayMonth = int.Parse(result.Data["PayMonth"].ToString());
                    if (result.Data["tradeNo"] != null)
                    {
                        order.TradeNo = result.Data["tradeNo"].ToString();
                    }
                    if (result.Data["tradeTime"] != null)
                    {
                        order.TradeTime = DateUtil.FromLong(result.Data["tradeTime"].ToString());
                    }
                    // Only Cancel and Complete are written back to the database. For any other
                    // status only the returned object carries the center's values.
                    if (order.Status == OrderStatus.Cancel)
                    {
                        OrderDao.CancelOrder(parkId, orderNo);
                    }
                    else if (order.Status == OrderStatus.Complete)
                    {
                        // Completion is stored with an empty WorkStationNo. A count of 0 means the
                        // order is not in the local table for this area.
                        int count = OrderDao.SubmitOrder(parkId, order.PayType, order.OrderNo, (double)order.Receivable, (double)order.Amount, order.ChargeStartTime, order.OutDate, order.TradeNo, order.TradeTime, "");
                        if (count == 0)
                        {
                            retVal.ErrCode = 1;
                            retVal.ErrMsg = "不存在订单信息";
                        }
                        else
                        {
                            // The PayParkFeeSuccess message is the guard here, as in
                            // AfterParkPaySuccess. A completed order seen by both paths, or synced
                            // twice, adds statistics and the message once.
                            if (!MsgDao.ExistMsg(parkId, orderNo, CatMsgType.PayParkFeeSuccess))
                            {
                                try
                                {
                                    // Counts one ParkChargeDue at the current time. A failure is
                                    // only a warning and does not block the message.
                                    TotalInfoDao.AddTotalInfo(parkId, TotalInfoType.ParkChargeDue, DateTime.Now);
                                }
                                catch (Exception ex)
                                {
                                    Logger.GetRoot().Warn($"从分区更新缴费订单时记录统计信息失败", ex);
                                }
                                try
                                {
                                    // The order is reloaded by area and number, so the message is
                                    // built from the row as stored after SubmitOrder.
                                    var areaOrder = OrderDao.GetOrder(parkId, orderNo);
                                    var msg = MsgModel.GetFrom(WSProxyFactory.GetAreaParams(parkId), areaOrder);
                                    MsgDao.AddMsg(msg);
                                }
                                catch (Exception ex)
                                {
                                    Logger.GetRoot().Warn($"从分区更新缴费订单时记录统计信息失败", ex);
                                }
                            }
                        }
                    }

                    retVal.Data2 = order;
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "从分区更新缴费订单时出现错误。";
                Logger.GetRoot().Error($"更新订单信息【{orderNo}】时出现错误。", ex);
            }

            return retVal;
        }

        /// <summary>
        /// 更新订单信息
        /// </summary>
        /// <param name="order">订单信息</param>
        public ResResult UpdateOrder(OrderModel order)
        {
            ResResult retVal = new ResResult();
            try
            {
                // The same InsertOrder call that UpdateOrderModel uses to save or refresh an
                // order, here without touching coupon or bill rows.
                OrderDao.InsertOrder(order);
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;
                // A null order would throw inside the catch while building the log text, so
                // callers are expected to pass a non-null order.
                Logger.GetRoot().Error($"更新缴费订单信息【{order.OrderNo}】时出现错误。", ex);
            }

            return retVal;
        }

        /// <summary>
        /// 更新指定订单的支付交易号
        /// </summary>
        /// <param name="parkId">车场编号</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="tradeNo">支付交易号</param>
        public ResResult UpdateTradeNo(int parkId, string orderNo, string tradeNo)
        {
            ResResult retVal = new ResResult();
            try
            {
                // A count of 0 or below is turned into an exception, so a missing order reports
                // "订单不存在" through the same catch as database errors.
                var count = OrderDao.UpdateTradeNo(parkId, orderNo, tradeNo);
                if (count <= 0)
                {
                    throw new Exception($"订单不存在");
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;
                Logger.GetRoot().Error($"更新指定订单编号【{parkId},{orderNo}】的支付交易号【{tradeNo}】时出现错误。", ex);
            }

            return retVal;
        }

        /// <summary>
        /// 更新通知车场缴费结果
        /// </summary>
        /// <param name="areaId">场区ID</param>
        /// <param name="orderNo">缴费订单编号</param>
        /// <param name="noticeResult">通知结果（0 = 正在通知，1 = 成功，2 = 失败）</param>
        /// <returns></returns>
        public ResResult UpdateNoticeResult(int areaId, string orderNo, int noticeResult)
        {
            ResResult retVal = new ResResult();
            try
            {
                // Called by SubmitChargeInfoToPark with CaCenterNoticeType values. Failures are
                // logged and returned but never thrown, and that caller ignores the result.
                var count = OrderDao.UpdateNoticeResult(areaId, orderNo, noticeResult);
                if (count <= 0)
                {
                    throw new Exception($"订单不存在");
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;
                Logger.GetRoot().Error($"更新通知车场缴费结果【车场={areaId},订单={orderNo},通知结果={noticeResult}】时出现错误。", ex);
            }

            return retVal;
        }

        /// <summary>
        /// 向车场提交缴费信息
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="credentialType">凭证类型</param>
        /// <param name="credential">凭证内容</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="calcId">计费ID</param>
        /// <param name="aeceivable">应收金额</param>
        /// <param name="amount">实收金额</param>
        /// <param name="payType">支付方式</param>
        /// <returns></returns>
        public ResResult SubmitParkChargeInfo(int parkId, string userId, int credentialType, string credential, string orderNo, int calcId, decimal aeceivable, decimal amount, PayType payType)
        {
            ResResult retVal = new ResResult();

            //提交支付结果到停车系统之前，更新本地订单状态
            OrderModel orderModel = null;
            try
            {
                // With an order number that exists locally, the amounts and pay type given here
                // replace the stored ones, TradeTime becomes now, and PayOrder2 does the rest.
                // credential, calcId and userId are then not passed on.
                if (!string.IsNullOrEmpty(orderNo))
                {
                    orderModel = OrderDao.GetOrder(parkId, orderNo);
                }
            }
            catch (Exception ex)
            {
                // A failed lookup stops here. It does not fall back to committing directly to the
                // center.
                Logger.GetRoot().Error($"无法获取缴费订单:{orderNo}", ex);
                return new ResResult(1, "无法获取缴费订单");
            }
            if (orderModel != null)
            {
                orderModel.Receivable = aeceivable;
                orderModel.Amount = amount;
                orderModel.PayType = payType;
                orderModel.TradeTime = DateTime.Now;

              return  PayOrder2(parkId, orderModel);
            }

            // Without a local order (empty orderNo or none found) the fee is committed straight to
            // the center with the raw credential and calcId. No local row is written, and no
            // statistics or messages are produced.
            Logger.GetRoot().Info($"用户【{userId}】正在向车场【{parkId}】提交缴费信息...【orderNo={orderNo},calcId={calcId}】");
            AreaParamsModel areaParams = null;
            try
            {
                areaParams = WSProxyFactory.GetAreaParams(parkId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // The four nulls in the middle and the null trade number are passed as they stand,
                // and the trade time is the current time.
                var result = CaCenterUtil.CommitParkChargeInfo(url, areaParams.AppSecret, credentialType, credential, null, null, null, null, aeceivable, amount, (int)payType, orderNo, calcId, null, DateTime.Now, areaParams.Protocol, areaParams.AreaID);
                if (!result.Status)
                {
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                    Logger.GetRoot().Error($"用户【{userId}】向车场【{parkId}】提交缴费信息时出现错误：\r\n{retVal.ErrMsg}");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"提交缴费信息时出现错误", ex);
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;
            }
            return retVal;
        }

        /// <summary>
        /// 提交缴费信息到车场
        /// </summary>
        /// <param name="parkId">停车场区ID</param>
        /// <param name="order">订单信息</param>
        /// <returns></returns>
        public ResResult SubmitParkChargeInfo2(int parkId, OrderModel order)
        {
            // Same submission as during payment, except that failures do not set NoticeError or
            // queue the order.
            return SubmitChargeInfoToPark(parkId, order, false);
        }

        /// <summary>
        /// 提交缴费信息到车场
        /// </summary>
        /// <param name="parkId">停车场区ID</param>
        /// <param name="order">订单信息</param>
        /// <param name="needUpdateNoticeResultOnFail">通知进出控制系统失败时是否将通知状态改为 失败</param>
        /// <returns></returns>
        private ResResult SubmitChargeInfoToPark(int parkId, OrderModel order, bool needUpdateNoticeResultOnFail)
        {
            // A null order is refused with ErrCode 1 before any notice state changes.
            if (order == null)
            {
                return new ResResult(1, "订单信息不能为空");
            }

            ResResult retVal = new ResResult();
            AreaParamsModel areaParams = null;
            ResJsonPacket result = null;
            Logger.GetRoot().Info($"正在提交用户【{order.WorkStationNo}】缴费订单【{order.OrderNo}】到车场【{parkId}】...");
            try
            {
                areaParams = WSProxyFactory.GetAreaParams(parkId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);

                // The center call depends on ChargeType. Park charges send voucher, period, plate,
                // amounts and trade data; month cards send PayMonth, group data and OutDate; store
                // cards send Amount. ParkCard and any other type throw before a call, leaving
                // result null.
                switch (order.ChargeType)
                {
                    case ChargeType.None:
                        result = CaCenterUtil.CommitParkChargeInfo(url, areaParams.AppSecret, order.VoucherType == 1 ? 1 : 2, order.BarCode, order.OutDate, order.BarCode, order.LicensePlate, order.InDate, order.Receivable, order.Amount, (int)order.PayType, order.OrderNo, 0, order.TradeNo, order.TradeTime, areaParams.Protocol, areaParams.AreaID);
                        break;
                    case ChargeType.MonthCard:
                        result = CaCenterUtil.CommitMonthCardCharge(url, areaParams.AppSecret, order.VoucherType == 1 ? 1 : 2, order.BarCode, order.PayMonth, (int)order.PayType, order.IsGroupCharge, order.GroupID, order.OrderNo, order.TradeNo, order.TradeTime, areaParams.Protocol, areaParams.AreaID, order.OutDate);
                        break;
                    case ChargeType.StoreCard:
                        result = CaCenterUtil.CommitStoreCardCharge(url, areaParams.AppSecret, order.VoucherType == 1 ? 1 : 2, order.BarCode, order.Amount, (int)order.PayType, order.OrderNo, areaParams.Protocol, areaParams.AreaID);
                        break;
                    case ChargeType.ParkCard:
                    default:
                        throw new Exception("不支持的缴费订单");
                }
                // Auto invoicing runs for a successful reply in an area that enables it: the
                // notice state becomes OpenInvoice and the order joins AutoOpenInvoiceManager.
                // This runs before the 520 branch sets Status to true, so a 520 reply does not
                // reach it.
                if (result.Status && areaParams.AutoInvoiceIsEnabled)
                {
                    UpdateNoticeResult(parkId, order.OrderNo, (int)CaCenterNoticeType.OpenInvoice);
                    AutoOpenInvoiceManager.GetManager().Add(order);
                }
                // Code 511 in an area with AutoRefundOnRepeatPay is reported as success with the
                // center's message. The order is marked StartRefund, gets AutoRefundTime set to
                // now plus Config.AutoRefundTime seconds (for example 300 means five minutes
                // later), and joins AutoRefundManager. Without the flag, 511 falls to the generic
                // failure branch.
                if (!result.Status && result.Code == 511 && areaParams.AutoRefundOnRepeatPay)
                {
                    retVal.ErrCode = 0;
                    retVal.ErrMsg = result.Message;
                    Logger.GetRoot().Warn($"【{order.OrderNo}】重复缴费，需要自动退款。");
                    //缴费订单通知进出控制系统反馈已缴费，需要自动退款
                    UpdateNoticeResult(parkId, order.OrderNo, (int)CaCenterNoticeType.StartRefund);
                    order.AutoRefundTime = DateTime.Now.AddSeconds(Config.AutoRefundTime);
                    AutoRefundManager.GetManager().Add(order);//加入自动退款队列
                }
                else if (!result.Status && result.Code == 520)
                {
                    // Code 520 is also reported as success and marked NoticeCompleted. Setting
                    // Status changes only this local packet object.
                    result.Status = true;//当订单重复的话设置成缴费成功
                    retVal.ErrCode = 0;
                    retVal.ErrMsg = result.Message;
                    Logger.GetRoot().Warn($"【{order.OrderNo}】缴费订单已支付。");
                    UpdateNoticeResult(parkId, order.OrderNo, (int)CaCenterNoticeType.NoticeCompleted);
                }
                else if (!result.Status)
                {
                    // Any other failure keeps the center's code, or 1 for Code 0. The NoticeError
                    // state and the ParkPayNoticeManager queue are used only when the caller asked
                    // for them.
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                    Logger.GetRoot().Error($"提交用户【{order.WorkStationNo}】缴费订单【{order.OrderNo}】到车场【{parkId}】时出现错误：\r\n{retVal.ErrMsg}");
                    if (needUpdateNoticeResultOnFail)
                    {
                        UpdateNoticeResult(parkId, order.OrderNo, (int)CaCenterNoticeType.NoticeError);
                        ParkPayNoticeManager.GetManager().Add(order);
                    }
                }
                else
                {
                    //缴费订单已被缴费通知进出口控制系统
                    UpdateNoticeResult(parkId, order.OrderNo, (int)CaCenterNoticeType.NoticeCompleted);
                    // Success marks the order NoticeCompleted just before this log line.
                    Logger.GetRoot().Info($"【{order.OrderNo}】缴费订单提交成功。");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"提交用户【{order.WorkStationNo}】缴费订单【{order.OrderNo}】到车场【{parkId}】时出现错误。", ex);
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;
                // An exception thrown after the center replied, for example from a queue, does not
                // mark NoticeError. Only a failure before or during the center call (result still
                // null) does, and only when requested.
                if (result == null && needUpdateNoticeResultOnFail)
                {
                    UpdateNoticeResult(parkId, order.OrderNo, (int)CaCenterNoticeType.NoticeError);
                    ParkPayNoticeManager.GetManager().Add(order);
                }
            }
            return retVal;
        }

        /// <summary>
        /// 预约停车费用支付
        /// </summary>
        /// <param name="areaId">场区ID</param>
        /// <param name="bookingOrderNo">预约订单号</param>
        /// <param name="payType">支付方式</param>
        /// <returns></returns>
        public ResResult PayBookingFee(int areaId, string bookingOrderNo, PayType payType)
        {
            ResResult retVal = new ResResult();
            Logger.GetRoot().Debug($"正在支付预约停车费用【{bookingOrderNo}】...");

            try
            {
                var areaParams = WSProxyFactory.GetAreaParams(areaId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // Pays a booking fee at the center. Nothing local is changed here;
                // SubmitBookingFeePayResult records the outcome.
                var result = CaCenterUtil.OnlinePayBookingFee(url, areaParams.AppSecret, bookingOrderNo, (int)payType, areaParams.Protocol, areaParams.AreaID);
                // On success the whole packet's text goes back in ErrMsg. On failure the center's
                // Code is copied as is, without the 0-to-1 mapping used elsewhere.
                var strResult = result.ToString();
                if (result.Status)
                {
                    retVal.ErrMsg = strResult;
                }
                else
                {
                    retVal.ErrCode = result.Code;
                    retVal.ErrMsg = result.Message;
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "预约停车费用支付失败";
                Logger.GetRoot().Error(retVal.ErrMsg, ex);
            }

            return retVal;
        }

        /// <summary>
        /// 提交预约停车费用支付结果
        /// </summary>
        /// <param name="areaId">场区ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="orderStatus">订单状态</param>
        /// <param name="aeceivable">订单金额</param>
        /// <param name="amount">实收金额</param>
        public ResResult SubmitBookingFeePayResult(int areaId, string orderNo, OrderStatus orderStatus, double aeceivable, double amount, string tradeNo = "", DateTime? tradeTime = null)
        {
            ResResult retVal = new ResResult();
            Logger.GetRoot().Debug($"正在提交预约停车费用支付结果【{orderNo}】...");

            try
            {
                // Init only rewrites the status and Cancel cancels locally. Complete moves the
                // order and updates the booking inside two DAO transactions. Any other status
                // throws into the outer catch, giving ErrCode 1.
                switch (orderStatus)
                {
                    case OrderStatus.Init:
                        OrderDao.UpdateOrderStatus(areaId, orderNo, orderStatus);
                        break;
                    case OrderStatus.Complete:
                        //更新本地缴费订单
                        var areaParams = WSProxyFactory.GetAreaParams(areaId);
                        BookingOrderModel bookingOrder = null;
                        try
                        {
                            //启动事务
                            OrderDao.BeginTransaction();
                            //更新订单状态
                            var c = OrderDao.UpdateAndMoveOrder(areaId, orderNo, orderStatus, tradeNo, tradeTime);
                            // UpdateAndMoveOrder returns affected rows, and 0 means the order was
                            // not found. tradeNo and tradeTime are passed through, empty and null
                            // by default.
                            if (c <= 0)
                            {
                                retVal.ErrCode = 1;
                                retVal.ErrMsg = "不存在缴费订单";
                            }
                        }
                        catch (Exception ex)
                        {
                            retVal.ErrCode = 1;
                            retVal.ErrMsg = "无法更新缴费订单";
                            Logger.GetRoot().Error($"更新缴费订单时出现错误", ex);
                        }

                        // Only the order transaction exists at this point, so only it is rolled
                        // back.
                        if (retVal.ErrCode != 0)
                        {
                            OrderDao.RollbackTransaction();
                            return retVal;
                        }
                        try
                        {
                            BookingOrderDao.BeginTransaction();
                            //更新预约订单状态
                            bookingOrder.UpdateDate = DateTime.Now;
                            bookingOrder.Status = BookingOrderStatus.Valid;
                            var c = BookingOrderDao.UpdateBookingOrderStatus(areaId, BookingOrderType.ParkBooking, bookingOrder.OrderNo, BookingOrderStatus.Valid);
                            if (c <= 0)
                            {
                                retVal.ErrCode = 1;
                                retVal.ErrMsg = "不存在缴费订单";
                            }
                        }
                        catch (Exception ex)
                        {
                            retVal.ErrCode = 1;
                            retVal.ErrMsg = "无法更新预约订单状态";
                            Logger.GetRoot().Error($"更新预约订单状态时出现错误", ex);
                        }

                        // If the booking step fails, both transactions are rolled back. Both
                        // commit only after both steps succeeded, order DAO first.
                        if (retVal.ErrCode != 0)
                        {
                            OrderDao.RollbackTransaction();
                            BookingOrderDao.RollbackTransaction();
                            return retVal;
                        }

                        OrderDao.CommitTransaction();
                        BookingOrderDao.CommitTransaction();

                        try
                        {

                            // The success message is best effort. A failure is logged as a warning
                            // and does not undo the commits.
                            var msg = MsgModel.GetFrom(areaParams, bookingOrder);
                            MsgDao.AddMsg(msg);
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Warn($"生成停车预约成功通知时出现错误", ex);
                        }

                        retVal.Data2 = bookingOrder;
                        break;
                    case OrderStatus.Cancel:
                        OrderDao.CancelOrder(areaId, orderNo);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("orderStatus");
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "预约停车费用支付结果提交失败";
                Logger.GetRoot().Error(retVal.ErrMsg, ex);
            }

            return retVal;
        }

        /// <summary>
        /// 转结指定商家一段时间的缴费订单
        /// </summary>
        /// <param name="userId">商家ＩＤ</param>
        /// <param name="areaId">场区ID</param>
        /// <param name="payType">支付方式</param>
        /// <param name="yearMonth">月份(格式:yyyyMM)</param>
        public ResResult TransferOrders(string userId, int areaId, PayType payType, string yearMonth)
        {
            // All checks return before any database call.
            if (String.IsNullOrEmpty(userId))
            {
                return new ResResult(1, "用户ID为空");
            }
            // WeChat, AutoPay and Alipay are accepted; every other pay type is refused.
            if (payType != PayType.WeChat && payType != PayType.AutoPay && payType != PayType.Alipay)
            {
                return new ResResult(1, "只支持微信支付、支付宝支付");
            }
            if (String.IsNullOrEmpty(yearMonth))
            {
                return new ResResult(1, "年月为空");
            }
            // yearMonth must be six characters that parse as an int and be strictly before the
            // current month. Both sides are yyyyMM integers and compared numerically, so for a
            // current month N only values below N pass, and N itself is refused as not yet due.
            if (yearMonth.Length != 6)
            {
                return new ResResult(1, "年月格式错误");
            }
            else
            {
                int date;
                if (int.TryParse(yearMonth, out date))
                {
                    int date1 = int.Parse(DateTime.Now.ToString("yyyyMM"));
                    if (date >= date1)
                    {
                        return new ResResult(1, "结算日期未到");
                    }
                }
                else
                {
                    return new ResResult(1, "年月格式错误");
                }
            }

            ResResult retVal = new ResResult();
            Logger.GetRoot().Debug($"正在转结指定商家【{userId}】{yearMonth}的缴费订单记录...");

            try
            {
                // The DAO does the actual transfer. Its row count is not checked, so a month with
                // no orders still reports success.
                OrderDao.TransferOrders(userId, areaId, payType, yearMonth);
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;
                Logger.GetRoot().Error($"转结指定商家【{userId}】{yearMonth}的缴费订单记录时出现错误", ex);
            }

            return retVal;
        }

        /// <summary>
        /// 获取缴费记录数量
        /// </summary>
        /// <param name="userId">手机号或第三方帐户ID</param>
        /// <param name="userType">用户类型（ 0=使用第三方帐户登录，1=使用手机号登录 ）</param>
        public ResResult GetParkPayCount(string userId, UserType userType)
        {
            ResResult retVal = new ResResult();
            Logger.GetRoot().Debug($"正在获取停车缴费记录数量【{userId}】...");

            try
            {
                // The count is returned in Total, not Data2.
                retVal.Total = OrderDao.GetParkPayCount(userId, userType);
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;
                Logger.GetRoot().Error($"获取停车缴费记录数量时出现错误", ex);
            }

            return retVal;
        }
        /// <summary>
        /// 获取概要停车缴费订单
        /// </summary>
        /// <param name="areaId">场区ID</param>
        /// <param name="orderNo">订单编号</param>
        public ResResult GetSimpleOrder(int areaId, string orderNo)
        {
            ResResult retVal = new ResResult();
            try
            {
                // Whatever the DAO returns, including null, goes into Data2 without a not-found
                // check.
                retVal.Data2 = OrderDao.GetSimpleOrder(areaId, orderNo);
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;
                Logger.GetRoot().Error($"获取【{areaId},{orderNo}】概要停车缴费订单记录时出现错误。", ex);
            }

            return retVal;
        }


        /// <summary>
        /// 获取支付订单列表
        /// </summary>
        /// <param name="workStationNo">支付用商户ID</param>
        public ResResult GetSimpleOrderList(string workStationNo)
        {
            ResResult retVal = new ResResult();
            try
            {
                // An empty or null list leaves List unset rather than empty. Each list method
                // below follows the same rule.
                var list = OrderDao.GetSimpleOrderList(workStationNo);
                if (list != null && list.Count > 0)
                {
                    retVal.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;

                Logger.GetRoot().Error($"获取【{workStationNo}】所有概要停车缴费订单记录时出现错误。", ex);
            }

            return retVal;
        }


        /// <summary>
        /// 获取支付月卡订单列表
        /// </summary>
        /// <param name="workStationNo">支付用商户ID</param>
        public ResResult GetSimpleMCardOrderList(string workStationNo)
        {
            ResResult retVal = new ResResult();
            try
            {
                var list = OrderDao.GetSimpleMCardOrderList(workStationNo);
                if (list != null && list.Count > 0)
                {
                    retVal.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;

                Logger.GetRoot().Error($"获取【{workStationNo}】所有概要月卡缴费订单记录时出现错误。", ex);
            }

            return retVal;
        }

        /// <summary>
        /// 获取支付储值卡订单列表
        /// </summary>
        /// <param name="workStationNo">支付用商户ID</param>
        public ResResult GetSimpleSCardOrderList(string workStationNo)
        {
            ResResult retVal = new ResResult();
            try
            {
                var list = OrderDao.GetSimpleSCardOrderList(workStationNo);
                if (list != null && list.Count > 0)
                {
                    retVal.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;

                Logger.GetRoot().Error($"获取【{workStationNo}】所有概要储值卡缴费订单记录时出现错误。", ex);
            }

            return retVal;
        }

        /// <summary>
        /// 获取转结的某个商户某个月的所有缴费订单
        /// </summary>
        /// <param name="userId">商家ＩＤ</param>
        /// <param name="payType">支付方式</param>
        /// <param name="yearMonth">查询年月（格式：201606）</param>
        public ResResult GetTransferOrderList(string userId,int areaId, PayType payType, string yearMonth, DBQueryFormat queryFormat)
        {
            if (String.IsNullOrEmpty(userId))
            {
                return new ResResult(1, "用户ID为空");
            }
            // WeChat and Alipay are accepted here; unlike TransferOrders, AutoPay is refused.
            if (payType != PayType.WeChat && payType != PayType.Alipay)
            {
                return new ResResult(1, "只支持微信支付");
            }
            if (String.IsNullOrEmpty(yearMonth))
            {
                return new ResResult(1, "年月为空");
            }
            if (yearMonth.Length != 6)
            {
                return new ResResult(1, "年月格式错误");
            }
            else
            {
                int date;
                // Only the numeric format is checked. Unlike TransferOrders, the current or a
                // future month is allowed.
                if (int.TryParse(yearMonth, out date))
                {
                }
                else
                {
                    return new ResResult(1, "年月格式错误");
                }
            }

            ResResult retVal = new ResResult();
            try
            {
                // The DAO result goes into Data2 as it is, shaped by queryFormat.
                retVal.Data2 = OrderDao.GetTransferOrderList(userId, areaId, payType, yearMonth, queryFormat);
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;
                Logger.GetRoot().Error($"获取指定商家【{userId}】的转结缴费订单记录时出现错误。", ex);
            }

            return retVal;
        }

        /// <summary>
        /// 获取指定的停车缴费记录列表
        /// </summary>
        public ResResult GetOrderList(int userId, OrderModel condition)
        {
            ResResult retVal = new ResResult();
            try
            {
                // The user id and the condition object together form the filter, and the result
                // rows are copied into List.
                var list = OrderDao.GetOrderList(userId, condition);
                if (list != null && list.Count > 0)
                {
                    retVal.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;

                Logger.GetRoot().Error($"获取指定缴费订单记录时出现错误。", ex);
            }

            return retVal;
        }

        /// <summary>
        /// 获取指定商家储值卡缴费订单列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public ResResult GetStoreOrderList(int userId, OrderModel condition)
        {
            ResResult retVal = new ResResult();
            try
            {
                var list = OrderDao.GetStoreOrderList(userId, condition);
                if (list != null && list.Count > 0)
                {
                    retVal.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;

                Logger.GetRoot().Error($"获取指定商家得储值卡缴费订单记录时出现错误。", ex);
            }

            return retVal;
        }

        /// <summary>
        /// 获取指定的停车缴费记录列表
        /// </summary>
        public ResResult GetOrderListWithFormat(int userId, OrderModel condition, DBQueryFormat queryFormat = null)
        {
            ResResult retVal = new ResResult();
            try
            {
                // The DAO returns one page plus paging data. A null queryFormat is passed through
                // as is.
                DBQueryResult<OrderModel> queryResult = OrderDao.GetOrderListWithFormat(userId, condition, queryFormat);
                if (queryResult != null)
                {
                    if (queryResult.List != null && queryResult.List.Count > 0)
                    {
                        retVal.List = new List<ResultData>(queryResult.List);
                    }
                    // RowIndex, Total and Array are copied whenever a result exists, even if the
                    // page itself is empty.
                    retVal.RowIndex = queryResult.RowIndex;
                    retVal.Total = queryResult.Total;
                    retVal.Array = queryResult.Array;
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;

                Logger.GetRoot().Error($"获取指定缴费订单记录时出现错误。", ex);
            }

            return retVal;
        }

        /// <summary>
        /// 获取缴费订单的详细信息
        /// </summary>
        /// <param name="areaId">车场ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="includeAd">是否包含广告信息</param>
        /// <param name="includePayRequestNum">缴费请求记录数是否自增</param>
        /// <returns></returns>
        ResResult GetOrder(int areaId, string orderNo, bool includeAd, bool includePayRequestNum)
        {
            // Shared by the three public GetOrder variants. The flags choose whether ads are
            // attached and whether the read also increments the pay-request count.
            ResResult retVal = new ResResult();
            Logger.GetRoot().Debug($"正在从车场【{areaId}】获取用户缴费订单记录【{orderNo}】...");
            try
            {
                OrderModel order = null;
                if (includePayRequestNum)
                {
                    // With includePayRequestNum the increment happens inside the DAO's read.
                    order = OrderDao.GetOrderAndAddPayRequestNum(areaId, orderNo);
                }
                else
                {
                    order = OrderDao.GetOrder(areaId, orderNo);
                }

                // Coupon and shopping-bill rows are attached from their own tables, the ones
                // UpdateOrderModel rewrites. Any exception here, including one from a failed
                // lookup, becomes ErrCode 1.
                order.BillDiscounts = BillOrderDao.GetBillOrderList(areaId, orderNo);
                order.ShoppingBills = ShoppingBillOrderDao.GetShoppingBillOrderList(areaId, orderNo);
                if (includeAd)
                {
                    // Ads are fetched with the order's own AreaID. A vendor error fails the whole
                    // read.
                    SetAdConfig(order);
                }
                retVal.Data2 = order;
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法获取用户缴费订单记录";
                Logger.GetRoot().Error($"从车场【{areaId}】获取用户缴费订单记录【{orderNo}】时出现错误...", ex);
            }
            return retVal;
        }
        /// <summary>
        /// 获取缴费订单的详细信息
        /// </summary>
        /// <param name="areaId">车场ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        public ResResult GetOrder(int areaId, string orderNo)
        {
            // Plain read: no ads and no counter change.
            return GetOrder(areaId, orderNo, false, false);
        }

        /// <summary>
        /// 获取缴费订单的详细信息,并使缴费请求记录数自增
        /// </summary>
        /// <param name="areaId">车场ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        public ResResult GetOrderAndAddPayRequestNum(int areaId, string orderNo)
        {
            // Every call counts one more pay request on the order.
            return GetOrder(areaId, orderNo, false, true);
        }

        /// <summary>
        /// 获取缴费订单的详细信息及广告信息
        /// </summary>
        /// <param name="areaId">车场ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        public ResResult GetOrderAndAd(int areaId, string orderNo)
        {
            // Adds the area's Page 1 ads to the order. The pay-request count is left alone.
            return GetOrder(areaId, orderNo, true, false);
        }

        /// <summary>
        /// 根据支付交易号获取缴费订单信息
        /// </summary>
        /// <param name="tradeNo">支付交易号</param>
        /// <returns></returns>
        public ResResult GetOrderByTradeNo(string tradeNo)
        {
            ResResult retVal = new ResResult();
            Logger.GetRoot().Debug($"正在根据支付交易号获取用户缴费订单记录【{tradeNo}】...");
            try
            {
                // Looked up by trade number only. The area and order number found on the row then
                // key the child-row lookups.
                OrderModel order = OrderDao.GetOrderByTradeNo(tradeNo);

                order.BillDiscounts = BillOrderDao.GetBillOrderList(order.AreaID, order.OrderNo);
                order.ShoppingBills = ShoppingBillOrderDao.GetShoppingBillOrderList(order.AreaID, order.OrderNo);
                retVal.Data2 = order;
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法获取用户缴费订单记录";
                Logger.GetRoot().Error($"正在根据支付交易号获取用户缴费订单记录【{tradeNo}】时出现错误...", ex);
            }
            return retVal;
        }

        /// <summary>
        /// 获得订单小票列表
        /// </summary>
        /// <param name="areaID"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public ResResult GetBillOrderList(int areaID, string orderNo)
        {
            ResResult retVal = new ResResult();
            try
            {
                // Returns only the coupon rows, without the order itself.
                List<BillOrderModel> list = BillOrderDao.GetBillOrderList(areaID, orderNo);
                if (list != null && list.Count > 0)
                {
                    retVal.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "无法获取小票订单记录";
                Logger.GetRoot().Error($"获取小票订单记录列表【{areaID},{orderNo}】时出现错误。", ex);
            }

            return retVal;
        }

        /// <summary>
        /// 获取月卡缴费信息
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="voucher">凭证（与voucherType对应，如车牌、卡号）</param>
        /// <param name="voucherType">凭证类型</param>
        /// <returns></returns>
        public ResResult GetMonthCardChargeInfo(int parkId, string voucher, ParkVoucherType voucherType)
        {
            ResResult retVal = new ResResult();

            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(parkId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // expiryDateType is 1 when OutParkMCardChargeDateAsEffectiveDate is on, otherwise
                // 0, and it is sent to the center with the voucher.
                var expiryDateType = 0;
                if (areaParams.OutParkMCardChargeDateAsEffectiveDate)
                {
                    expiryDateType = 1;
                }
                ResJsonPacket result = CaCenterUtil.GetMonthCardChargeInfo(url, areaParams.AppSecret, voucherType == ParkVoucherType.License_Plate ? 1 : 2, voucher, areaParams.Protocol, areaParams.AreaID, expiryDateType);
                Logger.GetRoot().Info($"从车场【{parkId}: {url}】获取月卡缴费信息：{result.Code}");

                if (!result.Status)
                {
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                }
                else
                {
                    // Builds a one-month proposal that is not saved. Receivable and Amount both
                    // equal the monthly rent, InDate is the current expiry date, and PayMonth is
                    // 1.
                    var order = new OrderModel();
                    order.ChargeType = ChargeType.MonthCard;
                    order.BarCode = voucher;
                    order.AreaID = parkId;
                    order.Receivable = Convert.ToDecimal(result.Data["monthlyrent"].ToString());
                    order.Amount = order.Receivable;
                    order.InDate = Convert.ToDateTime(result.Data["expirydate"].ToString());
                    order.PayMonth = 1;
                    var IsInPark = 0;
                    // isInPark is optional; a missing or empty value leaves it 0.
                    if (result.Data["isInPark"] != null && result.Data["isInPark"].ToString() != "")
                    {
                        IsInPark = Convert.ToInt32(result.Data["isInPark"].ToString());
                    }
                    // CurrInDate starts the new period. It is today when the card has expired and
                    // either the out-of-park flag is on with the car out, or
                    // MCardChargeDateAsEffectiveDate is on; otherwise it is the old expiry. For
                    // example, expired ten days ago with both flags off keeps the old expiry.
                    if (areaParams.OutParkMCardChargeDateAsEffectiveDate && IsInPark == (int)IsInPark_Enum.OUT && order.InDate.Date < DateTime.Now.Date) // 月卡过期了,并且已出场,如果月卡缴费续期时间从当前日期算起
                    {
                        order.CurrInDate = DateTime.Now.Date;
                    }
                    else if (areaParams.MCardChargeDateAsEffectiveDate && order.InDate.Date < DateTime.Now.Date) // 月卡过期了,如果月卡缴费续期时间从当前日期算起
                    {
                        order.CurrInDate = DateTime.Now.Date;
                    }
                    else
                    {
                        order.CurrInDate = order.InDate;
                    }
                    // The center's newexpirydate wins. Otherwise one month is added to CurrInDate,
                    // and AddMonths clamps to the month's end, so the 31st followed by a 30-day
                    // month gives the 30th.
                    if (result.Data["newexpirydate"] != null && result.Data["newexpirydate"].ToString() != "")
                    {
                        order.OutDate = Convert.ToDateTime(result.Data["newexpirydate"].ToString());
                    }
                    else
                    {
                        order.OutDate = order.CurrInDate.AddMonths(1);
                    }
                    // Plate vouchers take the plate from the reply's carno. Any other voucher type
                    // is recorded as ALIPAY_PAYMENT_CODE, with the voucher used as both card
                    // number and card id and no card material set.
                    if (voucherType == ParkVoucherType.License_Plate)
                    {
                        order.CardMaterial = (int)CardMaterial.WxLicensePlate;
                        order.VoucherType = (int)ParkVoucherType.License_Plate;
                        order.LicensePlate = result.Data["carno"].ToString();
                    }
                    else
                    {
                        order.VoucherType = (int)ParkVoucherType.ALIPAY_PAYMENT_CODE;
                        order.CardNo = voucher;
                        order.CardID = voucher;
                    }
                    // groupID, groupCardNum, berth and chargeBy are optional. Missing or empty
                    // values leave the order's defaults.
                    if (result.Data["groupID"] != null && result.Data["groupID"].ToString() != "")
                    {
                        order.GroupID = Convert.ToInt32(result.Data["groupID"].ToString());
                    }
                    if (result.Data["groupCardNum"] != null && result.Data["groupCardNum"].ToString() != "")
                    {
                        order.GroupCardNum = Convert.ToInt32(result.Data["groupCardNum"].ToString());
                    }
                    if (result.Data["berth"] != null && result.Data["berth"].ToString() != "")
                    {
                        order.Berth = Convert.ToInt32(result.Data["berth"].ToString());
                    }
                    if (result.Data["chargeBy"] != null && result.Data["chargeBy"].ToString() != "")
                    {
                        order.ChargeBy = Convert.ToInt32(result.Data["chargeBy"].ToString());
                    }
                    retVal.Data2 = order;
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "月卡缴费信息获取失败";
                Logger.GetRoot().Error(retVal.ErrMsg, ex);
            }

            return retVal;
        }

        /// <summary>
        /// 获取储值卡缴费信息
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="voucher">凭证（与voucherType对应，如车牌、卡号）</param>
        /// <param name="voucherType">凭证类型</param>
        /// <returns></returns>
        public ResResult GetStoreCardChargeInfo(int parkId, string voucher, ParkVoucherType voucherType)
        {
            ResResult retVal = new ResResult();
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(parkId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                ResJsonPacket result = CaCenterUtil.GetStoreCardChargeInfo(url, areaParams.AppSecret, voucherType == ParkVoucherType.License_Plate ? 1 : 2, voucher, areaParams.Protocol, areaParams.AreaID);
                Logger.GetRoot().Info($"从车场【{parkId}: {url}】获取储值卡缴费信息：{result.Code}");
                // A successful reply without Data is also a failure. In that case Code 0 still
                // maps to ErrCode 1.
                if (!result.Status || result.Data == null)
                {
                    retVal.ErrCode = (result.Code == 0 ? 1 : result.Code);
                    retVal.ErrMsg = result.Message;
                }
                else
                {
                    var order = new OrderModel();
                    order.ChargeType = ChargeType.StoreCard;
                    order.AreaID = parkId;
                    // Receivable and Amount both come from RealAmount. PresentAmount, BeforeAmount
                    // and AfterAmount are required keys, and a missing one aborts through the
                    // catch.
                    order.Receivable = Convert.ToDecimal(result.Data["RealAmount"].ToString());
                    order.Amount = order.Receivable;
                    // Same voucher rule as month cards: plates take LicensePlateNo from the reply,
                    // and everything else is recorded as ALIPAY_PAYMENT_CODE with the voucher as
                    // card number and id.
                    if (voucherType == ParkVoucherType.License_Plate)
                    {
                        order.CardMaterial = (int)CardMaterial.WxLicensePlate;
                        order.VoucherType = (int)ParkVoucherType.License_Plate;
                        order.LicensePlate = result.Data["LicensePlateNo"].ToString();
                    }
                    else
                    {
                        order.VoucherType = (int)ParkVoucherType.ALIPAY_PAYMENT_CODE;
                        order.CardNo = voucher;
                        order.CardID = voucher;
                    }
                    order.PresentAmount = Convert.ToDecimal(result.Data["PresentAmount"].ToString());
                    order.BeforeAmount = Convert.ToDecimal(result.Data["BeforeAmount"].ToString());
                    order.AfterAmount = Convert.ToDecimal(result.Data["AfterAmount"].ToString());
                    retVal.Data2 = order;
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "储值卡缴费信息获取失败";
                Logger.GetRoot().Error(retVal.ErrMsg, ex);
            }

            return retVal;
        }

        /// <summary>
        /// 停车缴费订单支付成功后的处理
        /// </summary>
        /// <param name="areaParams"></param>
        /// <param name="order"></param>
        void AfterParkPaySuccess(AreaParamsModel areaParams, OrderModel order)
        {
            try
            {
                // Runs only when no PayParkFeeSuccess message exists for this area and order, so
                // repeated success paths add statistics and a message once. Each step fails on its
                // own with a warning, and nothing propagates to PayOrder2.
                if (!MsgDao.ExistMsg(areaParams.AreaID, order.OrderNo, CatMsgType.PayParkFeeSuccess))
                {
                    try
                    {
                        // Counts one ParkChargeDue at the current time for the area.
                        TotalInfoDao.AddTotalInfo(areaParams.AreaID, TotalInfoType.ParkChargeDue, DateTime.Now);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Warn($"车场向车安通提交停车缴费信息时记录统计信息失败", ex);
                    }

                    try
                    {
                        // The message is built from the area params and the paid order, then
                        // stored through MsgDao.
                        var msg = MsgModel.GetFrom(areaParams, order);
                        MsgDao.AddMsg(msg);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Warn($"车场向车安通提交停车缴费信息时发送停车缴费成功通知失败", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Warn($"停车缴费订单支付成功后的处理出现错误", ex);
            }
        }

        /// <summary>
        /// Month-card twin of AfterParkPaySuccess. It is guarded by the PayMCardFeeSuccess message
        /// and counts MCardChargeDue, and every failure is only logged as a warning.
        /// </summary>
        void AfterMonthCardPaySuccess(AreaParamsModel areaParams, OrderModel order)
        {
            try
            {
                if (!MsgDao.ExistMsg(areaParams.AreaID, order.OrderNo, CatMsgType.PayMCardFeeSuccess))
                {
                    try
                    {
                        TotalInfoDao.AddTotalInfo(areaParams.AreaID, TotalInfoType.MCardChargeDue, DateTime.Now);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Warn($"车场向车安通提交月卡缴费信息时记录统计信息失败", ex);
                    }

                    try
                    {
                        var msg = MsgModel.GetFrom(areaParams, order);
                        MsgDao.AddMsg(msg);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Warn($"车场向车安通提交月卡缴费信息时发送会员卡缴费成功通知失败", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Warn($"月卡缴费订单支付成功后的处理出现错误", ex);
            }
        }

        #region 支付退款

        /// <summary>
        /// 根据订单编号查询订单退款记录
        /// </summary>
        /// <param name="orderNo">订单编码</param>
        /// <returns></returns>
        public ResResult GetRefundOrderByOrderNo(string orderNo)
        {
            ResResult retVal = new ResResult();
            try
            {
                // A null result is thrown, so a missing record shares the failure path and the
                // caller sees the fixed message.
                RefundOrderModel model = PayOrderRefundDao.GetRefundOrderByOrderNo(orderNo);
                if (null == model)
                {
                    throw new Exception("未查询到退款记录对象");
                }
                retVal.ErrCode = 0;
                retVal.Data2 = model;
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "根据订单单号获取退款记录失败";
                Logger.GetRoot().Error($"{retVal.ErrMsg}【{orderNo}】", ex);
            }
            return retVal;
        }

        /// <summary>
        /// 添加退款记录对象
        /// </summary>
        /// <param name="model">退款记录对象</param>
        /// <returns></returns>
        public ResResult AddRefundOrder(RefundOrderModel model)
        {
            ResResult retVal = new ResResult();
            try
            {
                // The refund record is stored first. Only a record with status Refund then changes
                // the order's status, and the two writes are not in a transaction, so an error in
                // the second still reports failure after the record was stored.
                bool result = PayOrderRefundDao.AddRefundOrder(model);
                if (!result)
                {
                    throw new Exception("添加失败");
                }
                if (model.Status == OrderStatus.Refund)
                {
                    OrderDao.UpdateOrderStatus(model.AreaID, model.OrderNo, model.Status);
                }
                retVal.ErrCode = 0;
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "添加退款记录失败";
                Logger.GetRoot().Error($"{retVal.ErrMsg}【{model.OrderNo}】", ex);
            }
            return retVal;
        }

        /// <summary>
        /// 修改退款记录对象 
        /// </summary>
        /// <param name="model">修改退款记录对象</param>
        /// <returns></returns>
        public ResResult UpdateRefundOrder(RefundOrderModel model)
        {
            ResResult retVal = new ResResult();
            try
            {
                // Same rule as adding: only a record saved with status Refund moves the order to
                // Refund, after the record update succeeded.
                var result = PayOrderRefundDao.UpdateRefundOrder(model);
                if (!result)
                {
                    throw new Exception("修改失败");
                }
                if (model.Status == OrderStatus.Refund)
                {
                    OrderDao.UpdateOrderStatus(model.AreaID, model.OrderNo, model.Status);
                }
                retVal.ErrCode = 0;
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "修改退款记录失败";
                Logger.GetRoot().Error($"{retVal.ErrMsg}【{model.OrderNo}】", ex);
            }
            return retVal;
        }

        /// <summary>
        /// 查询退款记录
        /// </summary>
        /// <param name="condition">查询条件</param>
        public ResResult GetRefundOrderList(int userId, RefundOrderConditionModel condition)
        {
            ResResult retVal = new ResResult();
            try
            {
                // Filtered by the user id and the condition model, and results go into List.
                var list = PayOrderRefundDao.GetRefundOrderList(userId, condition); ;

                if (list != null && list.Count > 0)
                {
                    retVal.List = new List<ResultData>(list);
                }
                retVal.ErrCode = 0;
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "查询退款记录失败";
                Logger.GetRoot().Error($"{retVal.ErrMsg}【userId：{userId}】", ex);
            }
            return retVal;
        }

        /// <summary>
        /// 根据退款单号查询退款记录信息
        /// </summary>
        /// <param name="refundNo">退款单号</param>
        /// <returns></returns>
        public ResResult GetRefundOrderByRefundNo(string refundNo)
        {
            ResResult retVal = new ResResult();
            try
            {
                var paymentConditionModel = PayOrderRefundDao.GetRefundOrderByRefundNo(refundNo);
                // A missing refund number is reported as ErrCode 1 and logged without an
                // exception.
                if (paymentConditionModel != null)
                {
                    retVal.Data2 = paymentConditionModel;
                    retVal.ErrCode = 0;
                }
                else
                {
                    retVal.ErrCode = 1;
                    retVal.ErrMsg = "此退款单号不存在";
                    Logger.GetRoot().Error($"{retVal.ErrMsg}【{refundNo}】");
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "根据退款单号查询退款记录失败";
                Logger.GetRoot().Error($"{retVal.ErrMsg}【{refundNo}】", ex);
            }

            return retVal;
        }
        #endregion

        #region 获取缴费记录

        /// <summary>
        /// 获取指定场区收费记录
        /// </summary>
        /// <param name="areaId">场区ID</param>
        /// <param name="date">某个月的第一天</param>
        /// <returns></returns>
        public ResResult GetParkChargeReport(int areaId, DateTime date)
        {
            ResResult retVal = new ResResult();
            try
            {
                var areaParams = WSProxyFactory.GetAreaParams(areaId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);

                // The date is passed to the center unchanged; per its doc it should be the first
                // day of a month.
                ResJsonPacket jsonPacket = CaCenterUtil.GetParkChargeReport(url, areaParams.AppSecret, date, areaParams.Protocol, areaParams.AreaID);
                if (jsonPacket.Status)
                {

                    // A successful reply without data returns an empty success.
                    if (jsonPacket.Data == null)
                    {
                        return retVal;
                    }

                    #region 解析停车场缴费账单列表
                    var listModel = new List<ChargeModel>();
                    foreach (var item in jsonPacket.Data)
                    {
                        ChargeModel model = new ChargeModel()
                        {
                            LicensePlate = item["LicensePlate"].ToString(),
                        };
                        // Date and ParkTime fields are optional, and an empty string skips them.
                        // The hour, money, count and name fields are required, so one missing or
                        // malformed field aborts the whole report through the catch, with the
                        // exception text appended to ErrMsg.
                        if (!string.IsNullOrEmpty(item["InDateTime"].ToString())) model.InDateTime = Convert.ToDateTime(item["InDateTime"].ToString());
                        if (!string.IsNullOrEmpty(item["OutDateTime"].ToString())) model.OutDateTime = Convert.ToDateTime(item["OutDateTime"].ToString());
                        if (!string.IsNullOrEmpty(item["ChargeInDateTime"].ToString())) model.ChargeInDateTime = Convert.ToDateTime(item["ChargeInDateTime"].ToString());
                        if (!string.IsNullOrEmpty(item["ChargeDateTime"].ToString())) model.ChargeDateTime = Convert.ToDateTime(item["ChargeDateTime"].ToString());
                        if (!string.IsNullOrEmpty(item["PostDateTime"].ToString())) model.PostDateTime = Convert.ToDateTime(item["PostDateTime"].ToString());
                        if (!string.IsNullOrEmpty(item["ParkTime"].ToString())) model.ParkTime = Convert.ToInt32(item["ParkTime"].ToString());
                        model.ScoreCardDayChargeTimeH = Convert.ToDouble(item["ScoreCardDayChargeTimeH"].ToString());
                        model.ScoreCardNightChargeTimeH = Convert.ToDouble(item["ScoreCardNightChargeTimeH"].ToString());
                        model.DayChargeTimeH = Convert.ToDouble(item["DayChargeTimeH"].ToString());
                        model.NightChargeTimeH = Convert.ToDouble(item["NightChargeTimeH"].ToString());
                        model.Aeceivable = Convert.ToDecimal(item["Aeceivable"].ToString());
                        model.ScoreCardDayCharge = Convert.ToDecimal(item["ScoreCardDayCharge"].ToString());
                        model.ScoreCardNightCharge = Convert.ToDecimal(item["ScoreCardNightCharge"].ToString());
                        model.ScoreDiscountMoney = Convert.ToDecimal(item["ScoreDiscountMoney"].ToString());
                        model.ScoreDiscount = Convert.ToDecimal(item["ScoreDiscount"].ToString());
                        model.ShoppingBillDiscountMoney = Convert.ToDecimal(item["ShoppingBillDiscountMoney"].ToString());
                        model.ShoppingBillDiscount = Convert.ToDecimal(item["ShoppingBillDiscount"].ToString());
                        model.DiscountMoney = Convert.ToDecimal(item["DiscountMoney"].ToString());
                        model.DiscountCount = Convert.ToInt32(item["DiscountCount"].ToString());
                        model.Discount = Convert.ToDecimal(item["Discount"].ToString());
                        model.DayCharge = Convert.ToDecimal(item["DayCharge"].ToString());
                        model.NightCharge = Convert.ToDecimal(item["NightCharge"].ToString());
                        model.Amount = Convert.ToDecimal(item["Amount"].ToString());
                        model.PayTypeName = item["PayTypeName"].ToString();
                        model.CustPayTypeName = item["CustPayTypeName"].ToString();
                        model.IsFreeName = item["IsFreeName"].ToString();
                        model.OperName = item["OperName"].ToString();
                        model.WorkstationName = item["WorkstationName"].ToString();
                        model.AreaNo = item["AreaNo"].ToString();
                        listModel.Add(model);
                    }
                    if (listModel.Count > 0)
                    {
                        retVal.List = new List<ResultData>(listModel);
                    }
                    #endregion
                }
                else
                {
                    // The center's failure code is copied unchanged, so a Code of 0 would read as
                    // success.
                    retVal.ErrCode = jsonPacket.Code;
                    retVal.ErrMsg = jsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "缴费记录获取失败: " + ex.Message;
                Logger.GetRoot().Error($"获取指定分区【{areaId}】的缴费记录失败", ex);
            }

            return retVal;
        }

        #endregion

        #region 获取红包金额

        /// <summary>
        /// 获取红包信息
        /// </summary>
        /// <param name="areaId">场区ID</param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public ResResult GetRedEnvelopeInfo(int areaId, string orderNo, string billNo)
        {
            ResResult retVal = new ResResult();
            try
            {
                var areaParams = WSProxyFactory.GetAreaParams(areaId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);

                // Asks the center for one red envelope by order and bill number.
                ResJsonPacket jsonPacket = CaCenterUtil.GetParkRedenvelopeInfo(url, areaParams.AppSecret, orderNo, billNo, areaParams.Protocol, areaParams.AreaID);
                if (jsonPacket.Status)
                {
                    if (jsonPacket.Data == null)
                    {
                        // A successful reply without data is reported with ErrCode 3 and no Data2.
                        retVal.ErrCode = 3; //返回的红包错误码
                        return retVal;
                    }
                    // Only four fields are mapped into an OrderModel: RecordType goes into
                    // ChargeSeqNo and UrlCreateDate into CDateTime.
                    retVal.Data2 = new OrderModel
                    {
                        LicensePlate = jsonPacket.Data.Value<string>("LicensePlate"),
                        Amount = jsonPacket.Data.Value<decimal>("Amount"),
                        ChargeSeqNo = jsonPacket.Data.Value<int>("RecordType"),
                        CDateTime = jsonPacket.Data.Value<DateTime>("UrlCreateDate")
                    };
                    retVal.ErrCode = 0;
                    retVal.ErrMsg = jsonPacket.Message;
                }
                else
                {
                    // Any center failure is reported as 1, whatever the center's Code.
                    retVal.ErrCode = 1; //返回的红包错误码
                    retVal.ErrMsg = jsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "获取红包金额失败: " + ex.Message;
                Logger.GetRoot().Error($"获取指定分区【{areaId}】红包【{orderNo}】金额失败", ex);
            }

            return retVal;
        }


        /// <summary>
        /// 更新红包状态
        /// </summary>
        /// <param name="areaId">场区ID</param>
        /// <param name="orderNo"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public ResResult UpdateRedEnvelopeStatus(int areaId, string orderNo, int status, string openId, DateTime createDate, DateTime receiveDate)
        {
            ResResult retVal = new ResResult();
            try
            {
                var areaParams = WSProxyFactory.GetAreaParams(areaId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);

                // The center gets the new status, openId and both dates. Nothing local is written.
                ResJsonPacket jsonPacket = CaCenterUtil.UpdateParkRedenvelopeStatus(url, areaParams.AppSecret, orderNo, status, openId, createDate, receiveDate, areaParams.Protocol, areaParams.AreaID);
                if (jsonPacket.Status)
                {
                    if (jsonPacket.Data == null)
                    {
                        // As in GetRedEnvelopeInfo, success without data gives ErrCode 3.
                        retVal.ErrCode = 3; //返回的红包错误码
                        return retVal;
                    }
                    retVal.ErrCode = 0;
                    retVal.ErrMsg = jsonPacket.Message;
                }
                else
                {
                    retVal.ErrCode = 1;
                    retVal.ErrMsg = jsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "更新红包状态失败: " + ex.Message;
                Logger.GetRoot().Error($"更新指定分区【{areaId}】红包【{orderNo}】状态失败", ex);
            }

            return retVal;
        }


        /// <summary>
        /// 获取未领取红包列表
        /// </summary>
        /// <param name="areaId">场区ID</param>
        /// <returns></returns>
        public ResResult GetRedEnvelopeUnreceive(int areaId)
        {
            ResResult retVal = new ResResult();
            try
            {
                var areaParams = WSProxyFactory.GetAreaParams(areaId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);

                ResJsonPacket jsonPacket = CaCenterUtil.GetParkRedenvelopeUnreceive(url, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);
                if (jsonPacket.Status)
                {
                    if (jsonPacket.Data == null)
                    {
                        retVal.ErrCode = 3; //返回的红包错误码
                        return retVal;
                    }
                    // Only OrderNo is read from each returned entry. The list stays unset when the
                    // center returns an empty array.
                    var listModel = new List<OrderModel>();
                    foreach (var item in jsonPacket.Data)
                    {
                        OrderModel model = new OrderModel()
                        {
                            OrderNo = item["OrderNo"].ToString()
                        };
                        listModel.Add(model);
                    }
                    if (listModel.Count > 0)
                    {
                        retVal.List = new List<ResultData>(listModel);
                    }
                    retVal.ErrCode = 0;
                    retVal.ErrMsg = jsonPacket.Message;
                }
                else
                {
                    retVal.ErrCode = 1;
                    retVal.ErrMsg = jsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = "获取未领取红包失败: " + ex.Message;
                Logger.GetRoot().Error($"获取指定分区【{areaId}】未领取红包失败", ex);
            }

            return retVal;
        }
        #endregion

        #region 通知处理失败

        /// <summary>
        /// 查询通知车场处理失败的缴费记录 
        /// </summary>
        public ResResult GetFailedNoticeOrderList()
        {
            ResResult retVal = new ResResult();
            try
            {
                // The filter for failed notices is chosen inside OrderDao.
                var list = OrderDao.GetFailedNoticeOrderList();
                if (list != null && list.Count > 0)
                {
                    retVal.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;

                Logger.GetRoot().Error($"获取通知车场失败的缴费记录时出现错误。", ex);
            }
            return retVal;
        }

        /// <summary>
        /// 获取最近若干天（至昨天）的未缴费停车缴费记录
        /// </summary>
        public ResResult GetParkNoChargeOrderRecord(int days)
        {
            ResResult retVal = new ResResult();
            try
            {
                // A filter object is built from an OrderModel: park charges with status
                // WaitingPay, AreaID -1, NoticeParkResult 99, and user id 0 passed to
                // GetOrderList.
                OrderModel condition = new OrderModel();
                condition.ChargeType = ChargeType.ParkCharge;
                condition.AreaID = -1;
                condition.Status = OrderStatus.WaitingPay;
                condition.NoticeParkResult = 99;
                // The window covers whole past days, from midnight days ago up to one second
                // before today's midnight. For example, days = 3 covers the three days before
                // today. days = 0 gives a start after the end and so an empty window.
                condition.TradeTimeStart = DateTime.Today.AddDays(-days);
                condition.TradeTimeEnd = DateTime.Today.AddSeconds(-1);
                var list = OrderDao.GetOrderList(0, condition);
                if (list != null && list.Count > 0)
                {
                    retVal.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;

                Logger.GetRoot().Error($"获取未缴费的缴费记录时出现错误。", ex);
            }
            return retVal;
        }
        /// <summary>
        /// Re-sends a stored order to the park through SubmitChargeInfoToPark without touching the
        /// notice-failure state. A missing order returns ErrCode 1.
        /// </summary>
        public ResResult TestParkPay(int areaId, string orderNo)
        {
            var ret = new ResResult();
            try
            {
                OrderModel order = OrderDao.GetOrder(areaId, orderNo);
                if (order == null)
                {
                    return new ResResult(1, "订单不存在");
                }
                ret = SubmitChargeInfoToPark(areaId, order, false);
            }
            catch (Exception ex)
            {
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;

                Logger.GetRoot().Error($"停车缴费测试时出现错误。", ex);
            }
            return ret;
        }
        #endregion

        #region 免确认单
        /// <summary>
        /// 免确认单(已弃用)
        /// </summary>
        /// <param name="openId">用户的微信ID</param>
        /// <returns></returns>
        public ResResult SyncWithoutCatOrder(string openId)
        {
            // A null, empty or "0" openId is refused with the AnonymousUsers code before any
            // database access.
            if (string.IsNullOrEmpty(openId) || openId == "0")
            {
                //C端传过来的微信号有问题
                return new ResResult((int)AutoChargeReceipt.AnonymousUsers, "无效的用户，不能进行同步");
            }

            var retVal = new ResResult();
            try
            {
                var licenseList = LicensePlateDao.GetLicensePlateList(openId);
                // A user without bound plates gets the Has_Not_Binded_LicensePlate code.
                if (!licenseList.Any() == true)
                {
                    return new ResResult((int)AutoChargeReceipt.Has_Not_Binded_LicensePlate, "该用户未绑定车牌");
                }
                var licensePlates = licenseList.Select(licensePlate => licensePlate.LicensePlate).ToList();
                // The DAO links orders for the user's plates to openId. Success is returned
                // whether or not any order was linked.
                if(OrderDao.SyncOrderByLicensePlate(openId, licensePlates) > 0)
                {
                    //如果存在免确认单则会有一个返回值，车安通手机端会根据这个值判断是否显示免确认单提示框
                    retVal.ErrCode = 0;
                }

            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;

                Logger.GetRoot().Error($"同步用户的支付记录时出现错误。", ex);
            }
            return retVal;
        }
        #endregion

        /// <summary>
        /// 锁定支付记录
        /// </summary>
        /// <param name="lockInfo">待锁住的支付参数</param>
        /// <returns></returns>
        public ResResult LockPay(PayLockModel lockInfo)
        {
            if (lockInfo == null)
            {
                return new ResResult(1, "参数为空");
            }
            // A missing plate gets its own RePayErrCode so callers can tell it apart from a null
            // argument.
            if (string.IsNullOrEmpty(lockInfo.LicensePlate))
            {
                return new ResResult((int)RePayErrCode.LicensePlateIsNull, "车牌为空");
            }

            var retVal = new ResResult();
            try
            {
                // Lock returns affected rows. A count of 0 means the payment could not be locked
                // and is reported as OrderIsPaying.
                var rows = PayLockDao.Lock(lockInfo);
                if (rows == 0)
                {
                    retVal.ErrCode = (int)RePayErrCode.OrderIsPaying;
                    retVal.ErrMsg = "订单已在支付中，请勿重复支付或一分钟后尝试";
                }
            }
            catch (Exception ex)
            {
                retVal.ErrCode = 1;
                retVal.ErrMsg = ex.Message;

                Logger.GetRoot().Error($"锁定缴费记录时出现错误。", ex);
            }
            return retVal;
        }

        /// <summary>
        /// 重新显示第三方二维码
        /// </summary>
        /// <param name="areaId">车场ID</param>
        /// <param name="plateNo">车牌号码</param>
        /// <returns></returns>
        public ResResult ReshowQrcode(int areaId, string plateNo)
        {
            if (String.IsNullOrWhiteSpace(plateNo))
            {
                return new ResResult(1, "参数为空");
            }
            var ret = new ResResult();
            try
            {
                var param = WSProxyFactory.GetAreaParams(areaId);
                var url = WSProxyFactory.GetCenterServiceUrl(param);

                // Asks the center to reshow the QR code for the plate in this area. Nothing local
                // changes.
                var resFromCenter = CaCenterUtil.QrcodeReshow(url, param.AppSecret, plateNo, param.Protocol, param.AreaID);
                if (!resFromCenter.Status)
                {
                    // Any center failure becomes ErrCode 1, dropping the center's Code but keeping
                    // its message.
                    ret.ErrCode = 1;
                    ret.ErrMsg = resFromCenter.Message;
                }
                else
                {
                    ret.ErrCode = 0;
                }
            }
            catch (Exception ex)
            {
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;

                Logger.GetRoot().Error($"通知进出控制重新获取二维码时出现错误。", ex);
            }
            return ret;
        }

        #endregion
    }
}
