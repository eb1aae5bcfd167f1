namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;
    using System;
    using System.ServiceModel;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneOrderWebServiceClient : System.ServiceModel.ClientBase<CAToneOrderWebService>, CAToneOrderWebService
    {
        
        public CAToneOrderWebServiceClient()
        {
        }
        
        public CAToneOrderWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public CAToneOrderWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneOrderWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneOrderWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public tordenia.CATone.WSModel.ResResult GetParkChargeInfo(int parkId, string userId, string voucher, tordenia.CATone.WSModel.ParkVoucherType voucherType, string mobile, string monthlyCardNo)
        {
            return base.Channel.GetParkChargeInfo(parkId, userId, voucher, voucherType, mobile, monthlyCardNo);
        }
        
        public tordenia.CATone.WSModel.ResResult CloneOrder(int areaId, string orderNo, string userId)
        {
            return base.Channel.CloneOrder(areaId, orderNo, userId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetMonthCardChargeInfo(int parkId, string voucher, tordenia.CATone.WSModel.ParkVoucherType voucherType)
        {
            return base.Channel.GetMonthCardChargeInfo(parkId, voucher, voucherType);
        }
        
        public tordenia.CATone.WSModel.ResResult GetStoreCardChargeInfo(int parkId, string voucher, tordenia.CATone.WSModel.ParkVoucherType voucherType)
        {
            return base.Channel.GetStoreCardChargeInfo(parkId, voucher, voucherType);
        }
        
        public tordenia.CATone.WSModel.ResResult AddCoupon(int parkId, string orderNo, string barcode)
        {
            return base.Channel.AddCoupon(parkId, orderNo, barcode);
        }
        
        public tordenia.CATone.WSModel.ResResult DeleteCoupon(int parkId, string orderNo, string barcode)
        {
            return base.Channel.DeleteCoupon(parkId, orderNo, barcode);
        }
        
        public tordenia.CATone.WSModel.ResResult AddShoppingBill(int parkId, string orderNo, string barcode, string counter, decimal shoppingMoney, int recordType, int operId)
        {
            return base.Channel.AddShoppingBill(parkId, orderNo, barcode, counter, shoppingMoney, recordType, operId);
        }
        
        public tordenia.CATone.WSModel.ResResult DeleteShoppingBill(int parkId, string orderNo, string barcode, string counter)
        {
            return base.Channel.DeleteShoppingBill(parkId, orderNo, barcode, counter);
        }
        
        public tordenia.CATone.WSModel.ResResult CancelOrder(int parkId, string userId, string orderNo)
        {
            return base.Channel.CancelOrder(parkId, userId, orderNo);
        }
        
        public tordenia.CATone.WSModel.ResResult CancelMonthCardPayOrder(int parkId, string userId, string orderNo)
        {
            return base.Channel.CancelMonthCardPayOrder(parkId, userId, orderNo);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateOrderFromArea(int parkId, string userId, string orderNo)
        {
            return base.Channel.UpdateOrderFromArea(parkId, userId, orderNo);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateTradeNo(int parkId, string orderNo, string tradeNo)
        {
            return base.Channel.UpdateTradeNo(parkId, orderNo, tradeNo);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateOrder(tordenia.CATone.WSModel.OrderModel order)
        {
            return base.Channel.UpdateOrder(order);
        }
        
        public tordenia.CATone.WSModel.ResResult SubmitParkChargeInfo(int parkId, string userId, int credentialType, string credential, string orderNo, int calcId, decimal aeceivable, decimal amount, tordenia.CATone.WSModel.PayType payType)
        {
            return base.Channel.SubmitParkChargeInfo(parkId, userId, credentialType, credential, orderNo, calcId, aeceivable, amount, payType);
        }
        
        public tordenia.CATone.WSModel.ResResult CreateParkDodgingTollPayOrder(int areaId, tordenia.CATone.WSModel.OrderModel order)
        {
            return base.Channel.CreateParkDodgingTollPayOrder(areaId, order);
        }
        
        public tordenia.CATone.WSModel.ResResult CreateMonthCardOrder(int areaId, tordenia.CATone.WSModel.OrderModel order)
        {
            return base.Channel.CreateMonthCardOrder(areaId, order);
        }
        
        public tordenia.CATone.WSModel.ResResult CreateStoreCardOrder(int areaId, tordenia.CATone.WSModel.OrderModel order)
        {
            return base.Channel.CreateStoreCardOrder(areaId, order);
        }
        
        public tordenia.CATone.WSModel.ResResult AlipayWapPay(int parkId, string userId, string orderNo)
        {
            return base.Channel.AlipayWapPay(parkId, userId, orderNo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetUnifiedReceivablesQrcode(int parkId, string userId, string orderNo)
        {
            return base.Channel.GetUnifiedReceivablesQrcode(parkId, userId, orderNo);
        }
        
        public tordenia.CATone.WSModel.ResResult PayOrder(int parkId, string userId, string orderNo)
        {
            return base.Channel.PayOrder(parkId, userId, orderNo);
        }

        public tordenia.CATone.WSModel.ResResult PayOrder2(int parkId, tordenia.CATone.WSModel.OrderModel order)
        {
            return base.Channel.PayOrder2(parkId, order);
        }

        public tordenia.CATone.WSModel.ResResult PayBookingFee(int areaId, string bookingOrderNo, tordenia.CATone.WSModel.PayType payType)
        {
            return base.Channel.PayBookingFee(areaId, bookingOrderNo, payType);
        }
        
        public tordenia.CATone.WSModel.ResResult SubmitBookingFeePayResult(int areaId, string orderNo, tordenia.CATone.WSModel.OrderStatus orderStatus, double aeceivable, double amount, string tradeNo = "", System.Nullable<System.DateTime> tradeTime = null)
        {
            return base.Channel.SubmitBookingFeePayResult(areaId, orderNo, orderStatus, aeceivable, amount, tradeNo, tradeTime);
        }
        
        public tordenia.CATone.WSModel.ResResult TransferOrders(string userId, int areaId, tordenia.CATone.WSModel.PayType payType, string yearMonth)
        {
            return base.Channel.TransferOrders(userId, areaId, payType, yearMonth);
        }
        
        public tordenia.CATone.WSModel.ResResult GetParkPayCount(string userId, tordenia.CATone.WSModel.UserType userType)
        {
            return base.Channel.GetParkPayCount(userId, userType);
        }
        
        public tordenia.CATone.WSModel.ResResult GetSimpleOrder(int areaId, string orderNo)
        {
            return base.Channel.GetSimpleOrder(areaId, orderNo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetSimpleOrderList(string workStationNo)
        {
            return base.Channel.GetSimpleOrderList(workStationNo);
        }
        
        public tordenia.CATone.WSModel.ResResult SyncWithoutCatOrder(string openId)
        {
            return base.Channel.SyncWithoutCatOrder(openId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetSimpleMCardOrderList(string workStationNo)
        {
            return base.Channel.GetSimpleMCardOrderList(workStationNo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetSimpleSCardOrderList(string workStationNo)
        {
            return base.Channel.GetSimpleSCardOrderList(workStationNo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetOrderList(int userId, tordenia.CATone.WSModel.OrderModel condition)
        {
            return base.Channel.GetOrderList(userId, condition);
        }
        
        public tordenia.CATone.WSModel.ResResult GetStoreOrderList(int userId, tordenia.CATone.WSModel.OrderModel condition)
        {
            return base.Channel.GetStoreOrderList(userId, condition);
        }

        public tordenia.CATone.WSModel.ResResult GetOrderListWithFormat(int userId, tordenia.CATone.WSModel.OrderModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat = null)
        {
            return base.Channel.GetOrderListWithFormat(userId, condition, queryFormat);
        }

        public tordenia.CATone.WSModel.ResResult GetTransferOrderList(string userId, int areaId, tordenia.CATone.WSModel.PayType payType, string yearMonth, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetTransferOrderList(userId, areaId, payType, yearMonth, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult GetOrder(int areaId, string orderNo)
        {
            return base.Channel.GetOrder(areaId, orderNo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetParkDodgingTollInfo(int parkId, string payOrder, string plate)
        {
            return base.Channel.GetParkDodgingTollInfo(parkId, payOrder, plate);
        }
        
        public tordenia.CATone.WSModel.ResResult GetOrderAndAddPayRequestNum(int areaId, string orderNo)
        {
            return base.Channel.GetOrderAndAddPayRequestNum(areaId, orderNo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetOrderAndAd(int areaId, string orderNo)
        {
            return base.Channel.GetOrderAndAd(areaId, orderNo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetOrderByTradeNo(string tradeNo)
        {
            return base.Channel.GetOrderByTradeNo(tradeNo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetRefundOrderByOrderNo(string orderNo)
        {
            return base.Channel.GetRefundOrderByOrderNo(orderNo);
        }
        
        public tordenia.CATone.WSModel.ResResult AddRefundOrder(tordenia.CATone.WSModel.RefundOrderModel model)
        {
            return base.Channel.AddRefundOrder(model);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateRefundOrder(tordenia.CATone.WSModel.RefundOrderModel model)
        {
            return base.Channel.UpdateRefundOrder(model);
        }
        
        public tordenia.CATone.WSModel.ResResult GetRefundOrderList(int userId, tordenia.CATone.WSModel.RefundOrderConditionModel condition)
        {
            return base.Channel.GetRefundOrderList(userId, condition);
        }
        
        public tordenia.CATone.WSModel.ResResult GetRefundOrderByRefundNo(string refundNo)
        {
            return base.Channel.GetRefundOrderByRefundNo(refundNo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetParkChargeReport(int areaId, System.DateTime date)
        {
            return base.Channel.GetParkChargeReport(areaId, date);
        }
        
        public tordenia.CATone.WSModel.ResResult GetRedEnvelopeInfo(int areaId, string orderNo, string billNo)
        {
            return base.Channel.GetRedEnvelopeInfo(areaId, orderNo, billNo);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateRedEnvelopeStatus(int areaId, string orderNo, int status, string openId, System.DateTime createDate, System.DateTime receiveDate)
        {
            return base.Channel.UpdateRedEnvelopeStatus(areaId, orderNo, status, openId, createDate, receiveDate);
        }
        
        public tordenia.CATone.WSModel.ResResult GetRedEnvelopeUnreceive(int areaId)
        {
            return base.Channel.GetRedEnvelopeUnreceive(areaId);
        }
        
        public tordenia.CATone.WSModel.ResResult QualatiaChargingOrder(tordenia.CATone.WSModel.QualatiaChargingModel qualatiaChargingModel)
        {
            return base.Channel.QualatiaChargingOrder(qualatiaChargingModel);
        }
        
        public tordenia.CATone.WSModel.ResResult LockPay(tordenia.CATone.WSModel.PayLockModel lockInfo)
        {
            return base.Channel.LockPay(lockInfo);
        }
        
        public tordenia.CATone.WSModel.ResResult ReshowQrcode(int areaId, string plateNo)
        {
            return base.Channel.ReshowQrcode(areaId, plateNo);
        }
    }
}
