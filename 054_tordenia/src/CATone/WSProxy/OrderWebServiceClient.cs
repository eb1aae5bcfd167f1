namespace tordenia.CATone.WSProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class OrderWebServiceClient : System.ServiceModel.ClientBase<tordenia.CATone.WSProxy.OrderWebService>, tordenia.CATone.WSProxy.OrderWebService {
        
        public OrderWebServiceClient() {
        }
        
        public OrderWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public OrderWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OrderWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OrderWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.OrderModel CalcOrderByLicencePlate(tordenia.CATone.WSModel.PayType payType, string workStationNo, string licencePlate) {
            return base.Channel.CalcOrderByLicencePlate(payType, workStationNo, licencePlate);
        }
        
        public tordenia.CATone.WSModel.OrderModel CalcOrderByCardID(tordenia.CATone.WSModel.PayType payType, string workStationNo, string cardID) {
            return base.Channel.CalcOrderByCardID(payType, workStationNo, cardID);
        }
        
        public tordenia.CATone.WSModel.OrderModel CreateOrderByLicencePlate(tordenia.CATone.WSModel.PayType payType, string workStationNo, string licencePlate) {
            return base.Channel.CreateOrderByLicencePlate(payType, workStationNo, licencePlate);
        }
        
        public tordenia.CATone.WSModel.OrderModel CreateOrderByCardID(tordenia.CATone.WSModel.PayType payType, string workStationNo, string cardID) {
            return base.Channel.CreateOrderByCardID(payType, workStationNo, cardID);
        }
        
        public tordenia.CATone.WSModel.SimpleOrderModel[] GetSimpleOrderList(tordenia.CATone.WSModel.PayType payType, string workStationNo) {
            return base.Channel.GetSimpleOrderList(payType, workStationNo);
        }
        
        public tordenia.CATone.WSModel.OrderModel[] GetOrderList(int userId, tordenia.CATone.WSModel.OrderModel condition) {
            return base.Channel.GetOrderList(userId, condition);
        }
        
        public tordenia.CATone.WSModel.OrderModel GetOrder(string orderNo) {
            return base.Channel.GetOrder(orderNo);
        }
        
        public tordenia.CATone.WSModel.OrderModel GetOrderByArea(int areaId, string orderNo) {
            return base.Channel.GetOrderByArea(areaId, orderNo);
        }
        
        public tordenia.CATone.WSModel.OrderModel GetLastOrder(tordenia.CATone.WSModel.PayType payType, string workStationNo) {
            return base.Channel.GetLastOrder(payType, workStationNo);
        }
        
        public tordenia.CATone.WSModel.OrderModel GetOrderByCardInId(long cardInId) {
            return base.Channel.GetOrderByCardInId(cardInId);
        }
        
        public int UpdateOrderStatus(string orderNo, tordenia.CATone.WSModel.OrderStatus status) {
            return base.Channel.UpdateOrderStatus(orderNo, status);
        }
        
        public int DeleteOrder(string orderNo) {
            return base.Channel.DeleteOrder(orderNo);
        }
        
        public int Pay(tordenia.CATone.WSModel.OrderModel order) {
            return base.Channel.Pay(order);
        }
        
        public int CancelPay(tordenia.CATone.WSModel.PayType payType, string orderNo, string cardID) {
            return base.Channel.CancelPay(payType, orderNo, cardID);
        }
    }
}
