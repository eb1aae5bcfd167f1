using System.Collections.Generic;
using tordenia.os.Util;
using log4net;

namespace tordenia.os.Pub.Sync.HstUploadFile
{
    /// <summary>
    /// Data-access side of file uploads. Only single-record saves exist here.
    /// </summary>
    public interface HstUploadFileDao
    {
        int SaveHstUploadFileSuccess(HstUploadFileModel uploadModel);
        List<HstUploadFileModel> GetUnuploadList();
    }

    /// <summary>
    /// WCF contract for upload files. The list overload lets a whole batch from GetUnuploadList be
    /// marked in one call.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface HstUploadFileService
    {
        [System.ServiceModel.OperationContract]
        int UpdateHstUploadFileSuccess(HstUploadFileModel model);

        [System.ServiceModel.OperationContract]
        int UpdateHstUploadFileSuccess(List<HstUploadFileModel> list);

        [System.ServiceModel.OperationContract]
        List<HstUploadFileModel> GetUnuploadList();
    }

}
