namespace tordenia.CATone.WSProxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneOrderWebService.OrderService")]
    public interface CAToneOrderWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetParkChargeInfo", ReplyAction="http://tempuri.org/OrderService/GetParkChargeInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ParkChargeInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.Park_ScoreCard))]
        tordenia.CATone.WSModel.ResResult GetParkChargeInfo(int parkId, string userId, string voucher, tordenia.CATone.WSModel.ParkVoucherType voucherType, string mobile, string monthlyCardNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/CloneOrder", ReplyAction="http://tempuri.org/OrderService/CloneOrderResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ParkChargeInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.Park_ScoreCard))]
        tordenia.CATone.WSModel.ResResult CloneOrder(int areaId, string orderNo, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetMonthCardChargeInfo", ReplyAction="http://tempuri.org/OrderService/GetMonthCardChargeInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ParkChargeInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.Park_ScoreCard))]
        tordenia.CATone.WSModel.ResResult GetMonthCardChargeInfo(int parkId, string voucher, tordenia.CATone.WSModel.ParkVoucherType voucherType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetStoreCardChargeInfo", ReplyAction="http://tempuri.org/OrderService/GetStoreCardChargeInfoResponse")]
        tordenia.CATone.WSModel.ResResult GetStoreCardChargeInfo(int parkId, string voucher, tordenia.CATone.WSModel.ParkVoucherType voucherType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/AddCoupon", ReplyAction="http://tempuri.org/OrderService/AddCouponResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ParkChargeInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.Park_ScoreCard))]
        tordenia.CATone.WSModel.ResResult AddCoupon(int parkId, string orderNo, string barcode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/DeleteCoupon", ReplyAction="http://tempuri.org/OrderService/DeleteCouponResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ParkChargeInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.Park_ScoreCard))]
        tordenia.CATone.WSModel.ResResult DeleteCoupon(int parkId, string orderNo, string barcode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/AddShoppingBill", ReplyAction="http://tempuri.org/OrderService/AddShoppingBillResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ParkChargeInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.Park_ScoreCard))]
        tordenia.CATone.WSModel.ResResult AddShoppingBill(int parkId, string orderNo, string barcode, string counter, decimal shoppingMoney, int recordType, int operId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/DeleteShoppingBill", ReplyAction="http://tempuri.org/OrderService/DeleteShoppingBillResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ParkChargeInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.Park_ScoreCard))]
        tordenia.CATone.WSModel.ResResult DeleteShoppingBill(int parkId, string orderNo, string barcode, string counter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/CancelOrder", ReplyAction="http://tempuri.org/OrderService/CancelOrderResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ParkChargeInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.Park_ScoreCard))]
        tordenia.CATone.WSModel.ResResult CancelOrder(int parkId, string userId, string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/CancelMonthCardPayOrder", ReplyAction="http://tempuri.org/OrderService/CancelMonthCardPayOrderResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ParkChargeInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.Park_ScoreCard))]
        tordenia.CATone.WSModel.ResResult CancelMonthCardPayOrder(int parkId, string userId, string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/UpdateOrderFromArea", ReplyAction="http://tempuri.org/OrderService/UpdateOrderFromAreaResponse")]
        tordenia.CATone.WSModel.ResResult UpdateOrderFromArea(int parkId, string userId, string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/UpdateOrder", ReplyAction="http://tempuri.org/OrderService/UpdateOrderResponse")]
        tordenia.CATone.WSModel.ResResult UpdateOrder(tordenia.CATone.WSModel.OrderModel order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/UpdateTradeNo", ReplyAction="http://tempuri.org/OrderService/UpdateTradeNoResponse")]
        tordenia.CATone.WSModel.ResResult UpdateTradeNo(int parkId, string orderNo, string tradeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/SubmitParkChargeInfo", ReplyAction="http://tempuri.org/OrderService/SubmitParkChargeInfoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ParkChargeInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.Park_ScoreCard))]
        tordenia.CATone.WSModel.ResResult SubmitParkChargeInfo(int parkId, string userId, int credentialType, string credential, string orderNo, int calcId, decimal aeceivable, decimal amount, tordenia.CATone.WSModel.PayType payType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/CreateParkDodgingTollPayOrder", ReplyAction="http://tempuri.org/OrderService/CreateParkDodgingTollPayOrderResponse")]
        tordenia.CATone.WSModel.ResResult CreateParkDodgingTollPayOrder(int areaId, tordenia.CATone.WSModel.OrderModel order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/CreateMonthCardOrder", ReplyAction="http://tempuri.org/OrderService/CreateMonthCardOrderResponse")]
        tordenia.CATone.WSModel.ResResult CreateMonthCardOrder(int areaId, tordenia.CATone.WSModel.OrderModel order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/CreateStoreCardOrder", ReplyAction="http://tempuri.org/OrderService/CreateStoreCardOrderResponse")]
        tordenia.CATone.WSModel.ResResult CreateStoreCardOrder(int areaId, tordenia.CATone.WSModel.OrderModel order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/AlipayWapPay", ReplyAction="http://tempuri.org/OrderService/AlipayWapPayResponse")]
        tordenia.CATone.WSModel.ResResult AlipayWapPay(int parkId, string userId, string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetUnifiedReceivablesQrcode", ReplyAction="http://tempuri.org/OrderService/GetUnifiedReceivablesQrcodeResponse")]
        tordenia.CATone.WSModel.ResResult GetUnifiedReceivablesQrcode(int parkId, string userId, string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/PayOrder", ReplyAction="http://tempuri.org/OrderService/PayOrderResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ParkChargeInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.Park_ScoreCard))]
        tordenia.CATone.WSModel.ResResult PayOrder(int parkId, string userId, string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/PayOrder2", ReplyAction="http://tempuri.org/OrderService/PayOrder2Response")]
        tordenia.CATone.WSModel.ResResult PayOrder2(int parkId, tordenia.CATone.WSModel.OrderModel order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/PayBookingFee", ReplyAction="http://tempuri.org/OrderService/PayBookingFeeResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ParkChargeInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.Park_ScoreCard))]
        tordenia.CATone.WSModel.ResResult PayBookingFee(int areaId, string bookingOrderNo, tordenia.CATone.WSModel.PayType payType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/SubmitBookingFeePayResult", ReplyAction="http://tempuri.org/OrderService/SubmitBookingFeePayResultResponse")]
        tordenia.CATone.WSModel.ResResult SubmitBookingFeePayResult(int areaId, string orderNo, tordenia.CATone.WSModel.OrderStatus orderStatus, double aeceivable, double amount, string tradeNo = "", System.Nullable<System.DateTime> tradeTime = null);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/TransferOrders", ReplyAction="http://tempuri.org/OrderService/TransferOrdersResponse")]
        tordenia.CATone.WSModel.ResResult TransferOrders(string userId, int areaId, tordenia.CATone.WSModel.PayType payType, string yearMonth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetParkPayCount", ReplyAction="http://tempuri.org/OrderService/GetParkPayCountResponse")]
        tordenia.CATone.WSModel.ResResult GetParkPayCount(string userId, tordenia.CATone.WSModel.UserType userType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetSimpleOrder", ReplyAction="http://tempuri.org/OrderService/GetSimpleOrderResponse")]
        tordenia.CATone.WSModel.ResResult GetSimpleOrder(int areaId, string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetSimpleOrderList", ReplyAction="http://tempuri.org/OrderService/GetSimpleOrderListResponse")]
        tordenia.CATone.WSModel.ResResult GetSimpleOrderList(string workStationNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/SyncWithoutCatOrder", ReplyAction="http://tempuri.org/OrderService/SyncWithoutCatOrderResponse")]
        tordenia.CATone.WSModel.ResResult SyncWithoutCatOrder(string openId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetSimpleMCardOrderList", ReplyAction="http://tempuri.org/OrderService/GetSimpleMCardOrderListResponse")]
        tordenia.CATone.WSModel.ResResult GetSimpleMCardOrderList(string workStationNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetSimpleSCardOrderList", ReplyAction="http://tempuri.org/OrderService/GetSimpleSCardOrderListResponse")]
        tordenia.CATone.WSModel.ResResult GetSimpleSCardOrderList(string workStationNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetOrderList", ReplyAction="http://tempuri.org/OrderService/GetOrderListResponse")]
        tordenia.CATone.WSModel.ResResult GetOrderList(int userId, tordenia.CATone.WSModel.OrderModel condition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetStoreOrderList", ReplyAction="http://tempuri.org/OrderService/GetStoreOrderListResponse")]
        tordenia.CATone.WSModel.ResResult GetStoreOrderList(int userId, tordenia.CATone.WSModel.OrderModel condition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetOrderListWithFormat", ReplyAction="http://tempuri.org/OrderService/GetOrderListWithFormatResponse")]
        tordenia.CATone.WSModel.ResResult GetOrderListWithFormat(int userId, tordenia.CATone.WSModel.OrderModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat = null);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetTransferOrderList", ReplyAction="http://tempuri.org/OrderService/GetTransferOrderListResponse")]
        tordenia.CATone.WSModel.ResResult GetTransferOrderList(string userId, int areaId, tordenia.CATone.WSModel.PayType payType, string yearMonth, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetOrder", ReplyAction="http://tempuri.org/OrderService/GetOrderResponse")]
        tordenia.CATone.WSModel.ResResult GetOrder(int areaId, string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetParkDodgingTollInfo", ReplyAction="http://tempuri.org/OrderService/GetParkDodgingTollInfoResponse")]
        tordenia.CATone.WSModel.ResResult GetParkDodgingTollInfo(int parkId, string payOrder, string plate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetOrderAndAddPayRequestNum", ReplyAction="http://tempuri.org/OrderService/GetOrderAndAddPayRequestNumResponse")]
        tordenia.CATone.WSModel.ResResult GetOrderAndAddPayRequestNum(int areaId, string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetOrderAndAd", ReplyAction="http://tempuri.org/OrderService/GetOrderAndAdResponse")]
        tordenia.CATone.WSModel.ResResult GetOrderAndAd(int areaId, string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetOrderByTradeNo", ReplyAction="http://tempuri.org/OrderService/GetOrderByTradeNoResponse")]
        tordenia.CATone.WSModel.ResResult GetOrderByTradeNo(string tradeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetRefundOrderByOrderNo", ReplyAction="http://tempuri.org/OrderService/GetRefundOrderByOrderNoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.RefundOrderModel))]
        tordenia.CATone.WSModel.ResResult GetRefundOrderByOrderNo(string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/AddRefundOrder", ReplyAction="http://tempuri.org/OrderService/AddRefundOrderResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.RefundOrderModel))]
        tordenia.CATone.WSModel.ResResult AddRefundOrder(tordenia.CATone.WSModel.RefundOrderModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/UpdateRefundOrder", ReplyAction="http://tempuri.org/OrderService/UpdateRefundOrderResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.RefundOrderModel))]
        tordenia.CATone.WSModel.ResResult UpdateRefundOrder(tordenia.CATone.WSModel.RefundOrderModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetRefundOrderList", ReplyAction="http://tempuri.org/OrderService/GetRefundOrderListResponse")]
        tordenia.CATone.WSModel.ResResult GetRefundOrderList(int userId, tordenia.CATone.WSModel.RefundOrderConditionModel condition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetRefundOrderByRefundNo", ReplyAction="http://tempuri.org/OrderService/GetRefundOrderByRefundNoResponse")]
        tordenia.CATone.WSModel.ResResult GetRefundOrderByRefundNo(string refundNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetParkChargeReport", ReplyAction="http://tempuri.org/OrderService/GetParkChargeReportResponse")]
        tordenia.CATone.WSModel.ResResult GetParkChargeReport(int areaId, System.DateTime date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetRedEnvelopeInfo", ReplyAction="http://tempuri.org/OrderService/GetRedEnvelopeInfoResponse")]
        tordenia.CATone.WSModel.ResResult GetRedEnvelopeInfo(int areaId, string orderNo, string billNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/UpdateRedEnvelopeStatus", ReplyAction="http://tempuri.org/OrderService/UpdateRedEnvelopeStatusResponse")]
        tordenia.CATone.WSModel.ResResult UpdateRedEnvelopeStatus(int areaId, string orderNo, int status, string openId, System.DateTime createDate, System.DateTime receiveDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetRedEnvelopeUnreceive", ReplyAction="http://tempuri.org/OrderService/GetRedEnvelopeUnreceiveResponse")]
        tordenia.CATone.WSModel.ResResult GetRedEnvelopeUnreceive(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/QualatiaChargingOrder", ReplyAction="http://tempuri.org/OrderService/QualatiaChargingOrderResponse")]
        tordenia.CATone.WSModel.ResResult QualatiaChargingOrder(tordenia.CATone.WSModel.QualatiaChargingModel qualatiaChargingModel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/LockPay", ReplyAction="http://tempuri.org/OrderService/LockPayResponse")]
        tordenia.CATone.WSModel.ResResult LockPay(tordenia.CATone.WSModel.PayLockModel lockInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/ReshowQrcode", ReplyAction="http://tempuri.org/OrderService/ReshowQrcodeResponse")]
        tordenia.CATone.WSModel.ResResult ReshowQrcode(int areaId, string plateNo);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneRoomWebService.RoomService")]
    public interface CAToneRoomWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoomService/GetCellListFromArea", ReplyAction="http://tempuri.org/RoomService/GetCellListFromAreaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CellModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.UptownStructModel))]
        tordenia.CATone.WSModel.ResResult GetCellListFromArea(int parkId, int buildId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoomService/GetDoorListFromArea", ReplyAction="http://tempuri.org/RoomService/GetDoorListFromAreaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.DoorModel))]
        tordenia.CATone.WSModel.ResResult GetDoorListFromArea(int parkId, string controllerno, int doorno, string doorname, int roomid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RoomService/OpenDoor", ReplyAction="http://tempuri.org/RoomService/OpenDoorResponse")]
        tordenia.CATone.WSModel.ResResult OpenDoor(int parkId, int optUserId, string controllerno, int doorno, string passerNo, string plateNo);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneServerWebService.ServerService")]
    public interface CAToneServerWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ServerService/SendTcpRequest", ReplyAction="http://tempuri.org/ServerService/SendTcpRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TcpProxyDataModel))]
        tordenia.CATone.WSModel.ResResult SendTcpRequest(tordenia.CATone.WSModel.TcpProxyDataModel proxyData, int timeout);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ServerService/StartWebSocketService", ReplyAction="http://tempuri.org/ServerService/StartWebSocketServiceResponse")]
        tordenia.CATone.WSModel.ResResult StartWebSocketService();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ServerService/CloseWebSocketService", ReplyAction="http://tempuri.org/ServerService/CloseWebSocketServiceResponse")]
        tordenia.CATone.WSModel.ResResult CloseWebSocketService();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ServerService/RetartWebSocketService", ReplyAction="http://tempuri.org/ServerService/RetartWebSocketServiceResponse")]
        tordenia.CATone.WSModel.ResResult RetartWebSocketService();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneShakeWebService.ShakeService")]
    public interface CAToneShakeWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShakeService/RegisterShake", ReplyAction="http://tempuri.org/ShakeService/RegisterShakeResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeAreaModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeModel))]
        tordenia.CATone.WSModel.ResResult RegisterShake(int areaId, int userId, string mobile, string deviceSN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShakeService/RetrieveShake", ReplyAction="http://tempuri.org/ShakeService/RetrieveShakeResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeAreaModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeModel))]
        tordenia.CATone.WSModel.ResResult RetrieveShake(int userId, string mobile, string deviceSN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShakeService/GetShake", ReplyAction="http://tempuri.org/ShakeService/GetShakeResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeAreaModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeModel))]
        tordenia.CATone.WSModel.ResResult GetShake(int shakeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShakeService/GetShakeByUserID", ReplyAction="http://tempuri.org/ShakeService/GetShakeByUserIDResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeAreaModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeModel))]
        tordenia.CATone.WSModel.ResResult GetShakeByUserID(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShakeService/GetShakeAreaList", ReplyAction="http://tempuri.org/ShakeService/GetShakeAreaListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeAreaModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeModel))]
        tordenia.CATone.WSModel.ResResult GetShakeAreaList(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShakeService/SendMobileAuthNo", ReplyAction="http://tempuri.org/ShakeService/SendMobileAuthNoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeAreaModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeModel))]
        tordenia.CATone.WSModel.ResResult SendMobileAuthNo(string mobile, tordenia.CATone.WSModel.SmsType smsType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShakeService/ValidateMobileAuthNo", ReplyAction="http://tempuri.org/ShakeService/ValidateMobileAuthNoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeAreaModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeModel))]
        tordenia.CATone.WSModel.ResResult ValidateMobileAuthNo(string mobile, string authNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShakeService/ValidateMobileUnique", ReplyAction="http://tempuri.org/ShakeService/ValidateMobileUniqueResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeAreaModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.ShakeModel))]
        tordenia.CATone.WSModel.ResResult ValidateMobileUnique(int userId, string mobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShakeService/GetShakeDeviceListByUserID", ReplyAction="http://tempuri.org/ShakeService/GetShakeDeviceListByUserIDResponse")]
        tordenia.CATone.WSModel.ResResult GetShakeDeviceListByUserID(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShakeService/GetShakeDeviceList", ReplyAction="http://tempuri.org/ShakeService/GetShakeDeviceListResponse")]
        tordenia.CATone.WSModel.ResResult GetShakeDeviceList(string[] bdidList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShakeService/UpdateShakeDevice", ReplyAction="http://tempuri.org/ShakeService/UpdateShakeDeviceResponse")]
        tordenia.CATone.WSModel.ResResult UpdateShakeDevice(int areaId, tordenia.CATone.WSModel.ShakeDeviceModel[] deviceList);
    }
}
