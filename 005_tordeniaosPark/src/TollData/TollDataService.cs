using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Common;

namespace tordenia.os.Park.TollData {
    /// <summary>
    /// 收费端数据服务
    /// </summary>
    [ServiceContract]
    public interface TollDataService {
        /// <summary>
        /// 根据卡编号进行优惠
        /// </summary>
        /// <param name="userID">用户编号</param>
        /// <param name="tollDevID">收费设备</param>
        /// <param name="cardID">卡编号</param>
        /// <param name="discountID">优惠券编号</param>
        /// <returns></returns>
        [OperationContract]
        int DiscountByCardID(string userID, int tollDevID, string cardID, string discountID);

        /// <summary>
        /// 根据车牌进行优惠
        /// </summary>
        /// <param name="userID">用户编号</param>
        /// <param name="tollDevID">收费设备编号</param>
        /// <param name="licensePlate">车牌</param>
        /// <param name="discountID">优惠券编号</param>
        /// <returns></returns>
        [OperationContract]
        int DiscountByLicensePlate(string userID, int tollDevID, string licensePlate, string discountID);


        /// <summary>
        /// 插入收费端数据
        /// </summary>
        /// <param name="tollData">收费端数据</param>
        /// <returns></returns>
        [OperationContract]
        int InsertTollData(TollDataModel tollData);

        /// <summary>
        /// 通过条码进行优惠
        /// </summary>
        /// <param name="barcode">条码</param>
        /// <returns></returns>
        [OperationContract]
        int DeleteTollDataByBarCode(string barcode);

        /// <summary>
        /// 通过卡号进行优惠
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <returns></returns>
        [OperationContract]
        int DeleteTollDataByCardId(string cardId);

        /// <summary>
        /// 获取收费端数据
        /// </summary>
        /// <param name="userID">用户编号</param>
        /// <returns></returns>
        [OperationContract]
        List<TollDataModel> GetTollDataList(string userID);

        /// <summary>
        /// 获取收费端数据
        /// </summary>
        /// <param name="barcode">卡条码</param>
        /// <returns></returns>
        [OperationContract]
        TollDataModel GetTollDataByBarCode(string barcode);
    }
}
