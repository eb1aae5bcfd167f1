using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.HstUploadFile
{
    /// <summary>
    /// 上传文件同步管理器
    /// Data-access side of file uploads. Only single-record saves exist here.
    /// </summary>
    public interface HstUploadFileDao
    {
        /// <summary>
        /// 保存上传文件
        /// </summary>
        /// <param name="uploadModel">上传文件实体对象</param>
        /// <returns>影响行数</returns>
        int SaveHstUploadFileSuccess(HstUploadFileModel uploadModel);
        
        /// <summary>
        /// 获取未同步的上传文件
        /// </summary>
        /// <returns>未同步的上传文件列表</returns>
        List<HstUploadFileModel> GetUnuploadList();
    }
}
