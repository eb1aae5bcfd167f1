using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
 
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
 
namespace tordenia.EllaZa.WSProxy
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class EllaZaInvoiceWebServiceClient : ClientBase<CAToneInvoiceWebService>, CAToneInvoiceWebService
    {
        public EllaZaInvoiceWebServiceClient()
        {
        }

        public EllaZaInvoiceWebServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public EllaZaInvoiceWebServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaInvoiceWebServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaInvoiceWebServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        #region 代理方法

        #region EInovice

        public ResResult GetEInvoice(long einvoiceId)
        {
            return Channel.GetEInvoice(einvoiceId);
        }

        public ResResult GetEInvoiceByEInvoiceNo(string ienvoiceNo)
        {
            return Channel.GetEInvoiceByEInvoiceNo(ienvoiceNo);
        }

        public ResResult GetEInvoiceList(EInvoiceModel condition, DBQueryFormat queryFormat)
        {
            return Channel.GetEInvoiceList(condition, queryFormat);
        }

        public ResResult AddEInvoice(EInvoiceModel einvoice)
        {
            return Channel.AddEInvoice(einvoice);
        }

        public ResResult OpenEInvoice(EInvoiceModel einvoice)
        {
            return Channel.OpenEInvoice(einvoice);
        }

        public ResResult UpdateEInvoiceNumber(long einvoiceId, string einvoiceCode, string einvoiceNumber, int status)
        {
            return Channel.UpdateEInvoiceNumber(einvoiceId, einvoiceCode, einvoiceNumber, status);
        }

        public ResResult OpenEinvoiceAndNotify(EInvoiceModel einvoiceModel)
        {
            return Channel.OpenEinvoiceAndNotify(einvoiceModel);
        }

        public ResResult UpdateEInvoiceOpenResult(long einvoiceId)
        {
            return Channel.UpdateEInvoiceOpenResult(einvoiceId);
        }

        public ResResult SubmitEInvoiceOpenResult(EInvoiceModel einvoice, AreaParamsModel areaParams)
        {
            return Channel.SubmitEInvoiceOpenResult(einvoice, areaParams);

        }

        public ResResult GetEInvoiceBuyerHistory(long autoId)
        {
            return Channel.GetEInvoiceBuyerHistory(autoId);
        }

        public ResResult GetEInvoiceBuyerHistoryListByUserID(int userId)
        {
            return Channel.GetEInvoiceBuyerHistoryListByUserID(userId);
        }
        #endregion

        #region 红字发票

        public ResResult InvoiceRed(EInvoiceModel eInvoice, AreaParamsModel areaParams)
        {
            return Channel.InvoiceRed(eInvoice, areaParams);
        }

        public ResResult GetRedEInvoiceList(RedEInvoiceModel condition, DBQueryFormat queryFormat)
        {
            return Channel.GetRedEInvoiceList(condition, queryFormat);
        }



        #endregion
        #endregion

    }
}
