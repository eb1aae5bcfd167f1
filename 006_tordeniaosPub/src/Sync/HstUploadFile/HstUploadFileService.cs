using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.Sync.HstUploadFile
{
    /// <summary>
    /// 同步上传文件信息服务接口
    /// </summary>
    [ServiceContract]
    public interface HstUploadFileService
    {
        /// <summary>
        /// 修改上传成功的状态
        /// </summary>
        /// <param name="model">上传文件同步的Model实体对象</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int UpdateHstUploadFileSuccess(HstUploadFileModel model);

        /// <summary>
        /// 修改上传成功的状态
        /// </summary>
        /// <param name="list">上传文件同步的集合对象</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "UpdateHstUploadFileListSuccess")]
        int UpdateHstUploadFileSuccess(List<HstUploadFileModel> list);

        /// <summary>
        /// 获取未上传的上传文件数据集合
        /// </summary>
        /// <returns>未上传的上传文件表数据模型集合</returns>
        [OperationContract]
        List<HstUploadFileModel> GetUnuploadList();
    }
}
