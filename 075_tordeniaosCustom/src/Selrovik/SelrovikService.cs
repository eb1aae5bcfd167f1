/*
 * Reposts a scan-to-pay order with access key, patient and charge details, and queries a pay order
 * by id.
 */
using System;
using System.ServiceModel;

namespace tordenia.os.Custom.Selrovik
{
    [ServiceContract]
    public interface SelrovikService
    {
        [OperationContract]
        SelrovikPostResponse ScanToWxPayRepost(string accessKey, string atmCode, string patientID, string patientName, string hisMeassage, Int32 chargeTotal, string orderId);

        [OperationContract]
        SelrovikGetResponse GetWxPayOrder(string accessKey, string orderId);
    }
}
