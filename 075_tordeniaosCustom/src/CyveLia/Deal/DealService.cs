/*
 * Contract for CyveLia parking fees and payments: the fee due at an exit time, payment success, a
 * local fee trial, notifications and changing a car's parking type. The payment and trial calls
 * come in pairs. One form takes an Operator.OperateInfo object and returns WSResult, and the 4j
 * form takes the same data as strings and returns a string.
 */
using System.ServiceModel;

namespace tordenia.os.Custom.CyveLia.Deal
{
    /// <summary>
    /// Registers GetParkingFeeInfoResult with the WCF serializer, so an instance of it can be sent
    /// where the contract declares a different type.
    /// </summary>
    [ServiceKnownType(typeof(GetParkingFeeInfoResult))]
    [ServiceContract]
    public interface DealService
    {
        // 获取停车缴费信息
        [OperationContract] 
        WSResult GetParkingFee(string merchantId, string carLicense, int outTime);

        // 缴费成功通知
        [OperationContract]
        WSResult PaySuccess(string merchantId, 
                            string carLicense, string amount, 
                            Operator.OperateInfo operateInfo, int isFree, string freeReason);

        /// <summary>
        /// The string twin of PaySuccess: operateInfo comes in as text, and the reply goes back as
        /// a string.
        /// </summary>
        [OperationContract] string PaySuccess4j(string merchantId, string carLicense, string amount, string operateInfo, int isFree, string freeReason);

        // 本地停车费试算
        [OperationContract]
        WSResult CalcPayLocal(string merchantId, string carLicense, 
                              string offsetTime, string offsetMoney,
                              string uniqueConsumeId, int num, string remark, int carSize, 
                              int confirm, Operator.OperateInfo operateInfo, int inTime, int outTime, int device);

        /// <summary>
        /// This member has no [OperationContract], so WCF does not expose it, but implementers must
        /// still supply it.
        /// </summary>
        string CalcPayLocal4j(string merchantId, string carLicense, 
                              string offsetTime, string offsetMoney, 
                              string uniqueConsumeId, int num, string remark, int carSize, 
                              int confirm, string operateInfo, int inTime, int outTime, int device);

        /// <summary>
        /// Notifications and CarMember exist only in string form, so they have no WSResult twin.
        /// </summary>
        [OperationContract]
        string Notifications(int type, string data);

         // 手动修改车辆停车类型  包月、年卡与临时车
        [OperationContract]
        string CarMember(string carLicense, string merchantId, int isContainFee, int outTime, int inTime,
                                int device);
    }
}
