using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.HstParkRecord
{
    /// <summary>
    /// 停车记录同步管理器
    /// Data-access side of the park-record service. Its methods save records, while the service
    /// methods update them.
    /// </summary>
    public interface HstParkRecordDao
    {
        /// <summary>
        /// 保存停车记录
        /// </summary>
        /// <param name="uploadModel">停车记录实体对象</param>
        /// <returns>影响行数</returns>
        int SaveHstParkRecordSuccess(HstParkRecordModel uploadModel);
        
        /// <summary>
        /// 获取未同步的停车记录
        /// </summary>
        /// <returns>未同步的停车记录列表</returns>
        List<HstParkRecordModel> GetUnuploadList();

        /// <summary>
        /// 保存停车记录
        /// </summary>
        /// <param name="model">停车记录实体对象</param>
        /// <returns>影响行数</returns>
        int SaveHisHstParkRecordSuccess(HstParkRecordModel model);

        /// <summary>
        /// 获取未同步的停车记录
        /// </summary>
        /// <returns>未同步的停车记录列表</returns>
        List<HstParkRecordModel> GetUnuploadHisList();
    }
}
