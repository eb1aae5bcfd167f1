namespace tordenia.CATone.WSProxy {
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using tordenia.CATone.WSModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OrderWebService.OrderService")]
    public interface OrderWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/CalcOrderByLicencePlate", ReplyAction="http://tempuri.org/OrderService/CalcOrderByLicencePlateResponse")]
        tordenia.CATone.WSModel.OrderModel CalcOrderByLicencePlate(tordenia.CATone.WSModel.PayType payType, string workStationNo, string licencePlate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/CalcOrderByCardID", ReplyAction="http://tempuri.org/OrderService/CalcOrderByCardIDResponse")]
        tordenia.CATone.WSModel.OrderModel CalcOrderByCardID(tordenia.CATone.WSModel.PayType payType, string workStationNo, string cardID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/CreateOrderByLicencePlate", ReplyAction="http://tempuri.org/OrderService/CreateOrderByLicencePlateResponse")]
        tordenia.CATone.WSModel.OrderModel CreateOrderByLicencePlate(tordenia.CATone.WSModel.PayType payType, string workStationNo, string licencePlate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/CreateOrderByCardID", ReplyAction="http://tempuri.org/OrderService/CreateOrderByCardIDResponse")]
        tordenia.CATone.WSModel.OrderModel CreateOrderByCardID(tordenia.CATone.WSModel.PayType payType, string workStationNo, string cardID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetSimpleOrderList", ReplyAction="http://tempuri.org/OrderService/GetSimpleOrderListResponse")]
        tordenia.CATone.WSModel.SimpleOrderModel[] GetSimpleOrderList(tordenia.CATone.WSModel.PayType payType, string workStationNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetOrderList", ReplyAction="http://tempuri.org/OrderService/GetOrderListResponse")]
        tordenia.CATone.WSModel.OrderModel[] GetOrderList(int userId, tordenia.CATone.WSModel.OrderModel condition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetOrder", ReplyAction="http://tempuri.org/OrderService/GetOrderResponse")]
        tordenia.CATone.WSModel.OrderModel GetOrder(string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetOrderByArea", ReplyAction="http://tempuri.org/OrderService/GetOrderByAreaResponse")]
        tordenia.CATone.WSModel.OrderModel GetOrderByArea(int areaId, string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetLastOrder", ReplyAction="http://tempuri.org/OrderService/GetLastOrderResponse")]
        tordenia.CATone.WSModel.OrderModel GetLastOrder(tordenia.CATone.WSModel.PayType payType, string workStationNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/GetOrderByCardInId", ReplyAction="http://tempuri.org/OrderService/GetOrderByCardInIdResponse")]
        tordenia.CATone.WSModel.OrderModel GetOrderByCardInId(long cardInId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/UpdateOrderStatus", ReplyAction="http://tempuri.org/OrderService/UpdateOrderStatusResponse")]
        int UpdateOrderStatus(string orderNo, tordenia.CATone.WSModel.OrderStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/DeleteOrder", ReplyAction="http://tempuri.org/OrderService/DeleteOrderResponse")]
        int DeleteOrder(string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/Pay", ReplyAction="http://tempuri.org/OrderService/PayResponse")]
        int Pay(tordenia.CATone.WSModel.OrderModel order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OrderService/CancelPay", ReplyAction="http://tempuri.org/OrderService/CancelPayResponse")]
        int CancelPay(tordenia.CATone.WSModel.PayType payType, string orderNo, string cardID);
    }
}
