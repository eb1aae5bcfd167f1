using System.Collections.Generic;

using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Gate.Card
{
    /// <summary>
    /// Data-access contract for entry/exit records. The service layer wraps these results; the
    /// update returns an int count, while the alarm update returns a bool.
    /// </summary>
    public interface IORecordDao
    {
        /// <summary>
        /// 获取上传数据
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        List<GateIORecordModel> GetUnuploadIORecord(int num);
        /// <summary>
        /// 更新上传记录
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        int UpdateGat2IORecordUploaded(long autoID);
        /// <summary>
        /// 获取可显示报警的入出记录
        /// </summary>
        /// <returns></returns>
        List<GateIORecordModel> GetUploadedAlarmIORecordList();

        /// <summary>
        /// 获取未报警的入出记录
        /// </summary>
        /// <returns></returns>
        List<GateIORecordModel> GetUnuploadAlarmIORecordList(int num);

        /// <summary>
        /// 设置入出记录报警上传完输出
        /// </summary>
        /// <param name="seqNo"></param>
        /// <param name="alarmUploadStatus"></param>
        /// <returns></returns>
        bool UpdateAlarmIOUploadStatus(long seqNo, int alarmUploadStatus);

    }
}
