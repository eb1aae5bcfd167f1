/*
 * Exit-record data access: fetch CheckOutReqPack records awaiting upload and update one record's
 * upload status, plus a fee query (QueryFeeReqPack in, QueryFeeResPack out) and a bool-returning
 * payment-status update that takes a PayedNotifyReqPack.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Custom.RENROFEN
{
    public interface ParkLeaveDataDao
    {
        /// <summary>
        /// 获取未上传出场信息数据
        /// </summary>
        List<CheckOutReqPack> GetUploadCheckOutData();

        /// <summary>
        /// 更新出场上传转态
        /// </summary>
        int UpdataOutCarUploadStatus(CheckOutReqPack checkOutDataModel);

        /// <summary>
        /// 查询停车费用
        /// </summary>
        QueryFeeResPack QueryFee(QueryFeeReqPack queryFeeReqPack);
        /// <summary>
        /// 该变支付状态
        /// </summary>
        bool UpdateFeeStatus(PayedNotifyReqPack payedNotifyReqPack);
    }
}
