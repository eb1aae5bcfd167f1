using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
 
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
 
namespace tordenia.EllaZa.WSProxy
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class EllaZaBookingWebServiceClient : ClientBase<CAToneBookingWebService>, CAToneBookingWebService
    {
        public EllaZaBookingWebServiceClient()
        {
        }

        public EllaZaBookingWebServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public EllaZaBookingWebServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaBookingWebServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaBookingWebServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        #region 代理方法 

        public ResResult GetBookingConfig(int areaId)
        {
            return Channel.GetBookingConfig(areaId);
        }

        public ResResult GetBookingOrder(int areaId, BookingOrderType type, string orderNo)
        {
            return Channel.GetBookingOrder(areaId, type, orderNo);
        }

        public ResResult GetBookingOrderList(BookingOrderModel condition, DBQueryFormat queryFormat)
        {
            return Channel.GetBookingOrderList(condition, queryFormat);
        }

        public ResResult AddBookingOrder(int areaId, int userId, string licensePlate, DateTime startTime, DateTime endTime, string timeInterval, decimal receivable, decimal payAmount)
        {
            return Channel.AddBookingOrder(areaId, userId, licensePlate, startTime, endTime, timeInterval, receivable, payAmount);
        }

        public ResResult AddBookingOrderModel(BookingOrderModel bookingOrder, int sourceType)
        {
            return Channel.AddBookingOrderModel(bookingOrder, sourceType);
        }

        public ResResult UpdateBookingOrderStatus(int areaId, BookingOrderType type, string orderNo, BookingOrderStatus status, bool showBookingController)
        {
            return Channel.UpdateBookingOrderStatus(areaId, type, orderNo, status, showBookingController);
        }

        public ResResult GetBerthOfDays(int areaId, DateTime startDate, int days)
        {
            return Channel.GetBerthOfDays(areaId, startDate, days);
        }
        #endregion
    }
}
