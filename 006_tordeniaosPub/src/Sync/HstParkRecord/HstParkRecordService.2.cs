using tordenia.os.Util;
using log4net;
using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.HstParkRecord
{
    /// <summary>
    /// Data-access side of the park-record service. Its methods save records, while the service
    /// methods update them.
    /// </summary>
    public interface HstParkRecordDao
    {
        int SaveHstParkRecordSuccess(HstParkRecordModel uploadModel);
        List<HstParkRecordModel> GetUnuploadList();
        int SaveHisHstParkRecordSuccess(HstParkRecordModel model);
        List<HstParkRecordModel> GetUnuploadHisList();
    }

    /// <summary>
    /// WCF contract for park records. It mirrors HstParkRecordDao, and both the single and list
    /// forms of each update are exposed.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface HstParkRecordService
    {
        [System.ServiceModel.OperationContract]
        int UpdateHstParkRecordSuccess(HstParkRecordModel model);

        /// <summary>
        /// Batch form of the single-record update. It takes the list that GetUnuploadList returns.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int UpdateHstParkRecordSuccess(List<HstParkRecordModel> list);

        [System.ServiceModel.OperationContract]
        List<HstParkRecordModel> GetUnuploadList();

        /// <summary>
        /// Works on history records, kept apart from the current records.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int UpdateHisHstParkRecordSuccess(HstParkRecordModel model);

        [System.ServiceModel.OperationContract]
        int UpdateHisHstParkRecordSuccess(List<HstParkRecordModel> list);

        [System.ServiceModel.OperationContract]
        List<HstParkRecordModel> GetUnuploadHisList();
    }

}
