/*
 * WCF contract carrying the same method set as BillDao. GetUnuploadBillInList,
 * GetUnuploadBillInOutList and GetFee have no OperationContract, so remote clients cannot call
 * them. The other methods are published operations.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.WSModel;

namespace tordenia.os.Park.Bill
{
    //Bill
    [ServiceContract]
    public interface BillService
    {

        /// <summary>
        /// num caps how many not-yet-uploaded bills one call returns; this method and the next are
        /// not WCF operations.
        /// </summary>
        List<BillModel> GetUnuploadBillInList(int num);

        List<BillModel> GetUnuploadBillInOutList(int num);
        /// <summary>
        /// 更新数据接口账单的上传状态
        /// </summary>
        /// <param name="billID">账单ID</param>
        /// <returns></returns>
        [OperationContract]
        int UpdateBillUploadedStatus(string billID);

        /// <summary>
        /// 更新数据接口账单的上传状态（从未上传更新至已上传）
        /// </summary>
        /// <param name="billID">账单ID</param>
        /// <returns></returns>
        [OperationContract]
        int UpdateBillUploadedStatusExt(string billID);

        BillModel GetFee(CarInfoModel model);

        [OperationContract]
        string[] GetZenrerioUIDs(DateTime dateTime);


        [OperationContract]
        BillModel GetBillModel(string uid);


        [OperationContract]
        int UpdatePayDetail(long cardInOutId);

        /// <summary>
        /// 添加包月信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        [OperationContract] 
        int UpdateMonthCar(string cardNo);

        /// <summary>
        /// 更新卡片新图片
        /// </summary>
        /// <param name="tariffId"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateMonthCard(int tariffId);
    }
}
