/*
 * Contract for uploading CyveLia parking data: entry and exit records, exit lists, cross-day
 * stays, realtime space counts, entry adjustments, box events and charge-rule syncs. Most calls
 * come in pairs, a typed form returning WSResult and a 4j form that takes one string and returns a
 * string.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Custom.CyveLia.Upload
{
    // 只有WCF服务才能传入不同于被调用方法方法参数的基类型, HttpPost调用的方式，接入参数类型不能是基类型变量。

    [ServiceKnownType(typeof(Tariff.CRuleZone))]
    [ServiceKnownType(typeof(Tariff.CRuleSimpleHour))]
    [ServiceKnownType(typeof(Tariff.CRuleByTimes))]
    [ServiceKnownType(typeof(Tariff.CRuleTimeLength))]
    
    [ServiceContract]
    public interface UploadService
    {
        [OperationContract] string UploadInParkingData4j(string data);

        [OperationContract] WSResult UploadInParkingData(InOut.InOutParkingData data);

        [OperationContract] string UploadOutParkingData4j(string data);

        [OperationContract] WSResult UploadOutParkingData(InOut.InOutParkingData data);

        [OperationContract] WSResult SyncChargeRule(Tariff.ChargeRule chargeRule);

        [OperationContract] string SyncChargeRule4j(string chargeRule);

        [OperationContract] WSResult UploadOutParkingDataList(List<InOut.InOutParkingData> data);

        /// <summary>
        /// Declared without [OperationContract], so unlike the other 4j calls WCF does not expose
        /// it as a service operation.
        /// </summary>
        string UploadOutParkingDataList4j(string data);

        /// <summary>
        /// This call is typed only; the data list, merchant id and total have no 4j string form.
        /// </summary>
        [OperationContract] WSResult UploadAcrossDayNotLeaveData(List<InOut.ParkingData> data, string merchantId, int total);

        /// <summary>
        /// Space counts travel as plain arguments, and this call has no 4j twin either.
        /// </summary>
        [OperationContract] WSResult UploadRealtimeSpaces(string merchantId, int total, int used, int from);

        [OperationContract] WSResult AdjustInParkingData(InOut.InParkingAdjustInfo data);

        [OperationContract] string AdjustInParkingData4j(string data);

        [OperationContract] WSResult UploadBoxEvent(BoxEvent data);

        [OperationContract] string UploadBoxEvent4j(string data);

    }
}
