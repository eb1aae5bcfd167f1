/*
 * Adds a list overload of UpdateUploadFlag on top of GateRecordDao's single-record update. Both
 * overloads return void, so the DAO's int result does not reach callers, and unlike
 * DrivingLicenseService no ServiceContract attribute is applied.
 */
using tordenia.os.Util;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceModel;

namespace tordenia.os.Park.GateRecord
{
    public interface GateRecordService
    {
        /// <summary>
        /// 获取出车辆列表
        /// </summary>
        List<GateRecordModel> GetUploadOutGateRecordList();

        /// <summary>
        /// 批量设置上传标志
        /// </summary>
        void UpdateUploadFlag(List<GateRecordModel> list);

        /// <summary>
        /// 设置上传标志
        /// </summary>
        void UpdateUploadFlag(GateRecordModel gateRecord);

    }

}
