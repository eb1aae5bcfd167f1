/*
 * Collects in one contract the string forms of calls spread over the CyveLia Deal, Upload and User
 * contracts. Its fee and payment operations share the parameter lists of DealService's 4j
 * variants. Its parking-data uploads take the same single string as UploadService's 4j operations.
 */
using System.ServiceModel;

namespace tordenia.os.Custom.CyveLia
{
    /// <summary>
    /// Flat-string facade over the CyveLia services; complex arguments arrive as serialized
    /// strings.
    /// </summary>
    [ServiceContract]
    public interface CyveLiaService
    {
        [OperationContract] string GetMember(string merchantId, string carLicense);

        [OperationContract]
        string GetParkingFee(string merchantId, string carLicense, int outTime);

        /// <summary>
        /// Operator info comes in here as a string, where DealService.PaySuccess takes an
        /// Operator.OperateInfo object.
        /// </summary>
        [OperationContract]
        string PaySuccess(string merchantId,
                          string carLicense, string amount, string operateInfo, int isFree, string freeReason);

        [OperationContract]
        string CalcPayLocal(string merchantId, string carLicense, string offsetTime, string offsetMoney, string uniqueConsumeId, int num, string remark, int carSize, int confirm, string operateInfo, int inTime, int outTime, int device);

        [OperationContract]
        string Notifications(int type, string data);

        [OperationContract]
        string CarMember(string carLicense, string merchantId, int isContainFee, int outTime, int inTime,
                                int device);

        [OperationContract]
        string UploadInParkingData(string data);

        [OperationContract]
        string UploadOutParkingData(string data);

        [OperationContract]
        string UploadOutParkingDataList(string data);

        [OperationContract]
        string AdjustInParkingData(string data);

        [OperationContract]
        string UploadBoxEvent(string data);

    }

    /// <summary>
    /// Values start at 1 and count up: Monthly 1, YearCard 2, FreeForever 3, Vip 4. No member has
    /// the value 0, so a default ParkingType matches none of them.
    /// </summary>
    public enum ParkingType
    {
        Monthly = 1,    // 包月
        YearCard,       // 年卡
        FreeForever,    // 永久免费
        Vip             // 固定用户
    }

}
