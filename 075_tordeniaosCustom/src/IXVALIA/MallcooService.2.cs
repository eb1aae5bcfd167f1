/*
 * Contract for entry, exit and paid-order notices for a park. Every value, including times and
 * money amounts, goes as a string, and every reply is a string.
 */
using System.ServiceModel;

namespace tordenia.os.Custom.IXVALIA
{
    [ServiceContract]
    public interface MallcooService
    {
        [OperationContract]
        string EnterInfoNotify(string parkCode, string plateNo, string inTime);

        [OperationContract]
        string ExitInfoNotify(string parkCode,string plateNo, string outTime);

        [OperationContract]
        string PayOrder(string parkCode, string plateNo, string outOrderNo, string parkingMinutes, string parkingTotalFee, string parkingFee, string paidAmount);

        /// <summary>
        /// The same as PayOrder, with a controller number added after the park code.
        /// </summary>
        [OperationContract]
        string PayOrder4Controller(string parkCode, string controllerNo, string plateNo, string outOrderNo, string parkingMinutes, string parkingTotalFee, string parkingFee, string paidAmount);
        
    }
}
