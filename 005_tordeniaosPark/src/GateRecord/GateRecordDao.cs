/*
 * Reads outgoing gate records awaiting upload and sets the upload flag on one record at a time,
 * returning an int result.
 */
using tordenia.os.Util;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace tordenia.os.Park.GateRecord
{
    public interface GateRecordDao
    {
        /// <summary>
        /// 获取出车辆
        /// </summary>
        List<GateRecordModel> GetUploadOutGateRecordList();

        /// <summary>
        /// 更新上传标志
        /// </summary>
        int UpdateUploadFlag(GateRecordModel gateRecord);

    }
}
