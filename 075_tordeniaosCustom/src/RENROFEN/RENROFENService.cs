/*
 * WCF contract over entry and exit records. Typed operations list pending CheckInReqPack and
 * CheckOutReqPack records, set their upload status and upload lists of them, while the order
 * payment, fee and paid-notification calls exchange plain strings.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Custom.RENROFEN
{
    [ServiceContract]
    public interface RENROFENService
    {

         /// <summary>
         /// 获取未上传进场信息数据
         /// </summary>
        [OperationContract]
         List<CheckInReqPack> GetUploadCheckInData();
        /// <summary>
        /// 更新进场上传转态
        /// </summary>
        [OperationContract]
        int UpdataInCarUploadStatus(CheckInReqPack checkInDataModel);

        /// <summary>
        /// 获取未上传出场信息数据
        /// </summary>
        [OperationContract]
        List<CheckOutReqPack> GetUploadCheckOutData();

        /// <summary>
        /// 更新出场上传转态
        /// </summary>
        [OperationContract]
        int UpdataOutCarUploadStatus(CheckOutReqPack checkOutDataModel);

        /// <summary>
        /// Takes the whole list in one call and answers with a single WSResult for the batch.
        /// </summary>
        [OperationContract]
        WSResult UploadInCarInfo(List<CheckInReqPack> listCheckInReqPack);
        [OperationContract]
        WSResult UploadOutCarInfo(List<CheckOutReqPack> listCheckOutReqPack);

        /// <summary>
        /// Takes a string and returns a string, so this contract does not fix the payload shape.
        /// </summary>
        [OperationContract]
        string OrderPay(string json);

        [OperationContract]
        string QueryFee(string json);

        [OperationContract]
        string PayedNotify(string json);
    }
}
