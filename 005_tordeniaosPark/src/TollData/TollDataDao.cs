using System.Collections.Generic;

namespace tordenia.os.Park.TollData {
    /// <summary>
    /// 收费端数据DAO接口
    /// </summary>
    public interface TollDataDao {
        /// <summary>
        /// 插入收费端数据
        /// </summary>
        /// <param name="tollDataModel">收费端数据</param>
        /// <returns></returns>
        int InsertTollData(TollDataModel tollDataModel);

        /// <summary>
        /// 通过条码进行优惠
        /// </summary>
        /// <param name="barcode">条码</param>
        /// <returns></returns>
        int DeleteTollDataByBarCode(string barcode);

        /// <summary>
        /// 通过卡号进行优惠
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <returns></returns>
        int DeleteTollDataByCardId(string cardId);

        /// <summary>
        /// 获取收费端数据
        /// </summary>
        /// <param name="userID">用户编号</param>
        /// <returns></returns>
        List<TollDataModel> GetTollDataList(string userID);

        /// <summary>
        /// 获取收费端数据
        /// </summary>
        /// <param name="barcode">卡条码</param>
        /// <returns></returns>
        TollDataModel GetTollDataByBarCode(string barcode);
    }
}
