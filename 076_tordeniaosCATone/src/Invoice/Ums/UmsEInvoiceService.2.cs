using System;
using System.Collections.Generic;
using System.ServiceModel;

using tordenia.os.Util;


namespace tordenia.os.CATone.Invoice.Ums
{
    /// <summary>
    /// Ums provider contract. Amounts and taxRate are long here, not decimal as in the other
    /// providers.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(UmsEInvoiceOpenRequest))]
    [ServiceKnownType(typeof(UmsEInvoiceOpenResponse))]
    [ServiceKnownType(typeof(UmsEInvoiceQueryRequest))]
    [ServiceKnownType(typeof(UmsEInvoiceQueryResponse))]
    [ServiceKnownType(typeof(UmsEInvoiceFileGetRequest))]
    [ServiceKnownType(typeof(UmsEInvoiceFileGetResponse))]
    public interface UmsEInvoiceService
    {
        [OperationContract(Name = "OpenEInvoiceByModel")]
        UmsEInvoiceResponse OpenEInvoice(string key, UmsEInvoiceRequest request);

        /// <summary>
        /// The bill is identified by billNo together with billDate. notifyUrl and notifyEMail set
        /// where the result is delivered.
        /// </summary>
        [OperationContract(Name = "OpenEInvoiceByGoodsList")]
        UmsEInvoiceResponse OpenEInvoice(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate, string gfmc, List<UmsEInvoiceGoods> goodsList, long amount, string remark, string notifyEMail, string notifyUrl);

        [OperationContract]
        UmsEInvoiceResponse OpenEInvoice(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate, string gfmc, string goodsCode, string goodsName, string goodsModel, long amount, long taxRate, string remark, string notifyEMail, string notifyUrl);

        /// <summary>
        /// Polls up to eInvoicePollingTimes times, waiting eInvoicePollingInterval between tries.
        /// </summary>
        [OperationContract(Name = "QueryEInvoiceByModel")]
        UmsEInvoiceResponse QueryEInvoice(string key, UmsEInvoiceRequest request,int eInvoicePollingTimes,int eInvoicePollingInterval);

        [OperationContract]
        UmsEInvoiceResponse QueryEInvoice(string msgSrc,string key, string mid, string tid, string billNo, DateTime billDate,  int eInvoicePollingTimes,int eInvoicePollingInterval);


        [OperationContract(Name = "GetEInvoiceFileByModel")]
        UmsEInvoiceResponse GetEInvoiceFile(string key, UmsEInvoiceRequest request);


        /// <summary>
        /// needImg selects whether the image is requested along with the file.
        /// </summary>
        [OperationContract]
        UmsEInvoiceResponse GetEInvoiceFile(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate,bool needImg);
    }
}
