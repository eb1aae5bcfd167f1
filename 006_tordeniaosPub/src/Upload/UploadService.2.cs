using tordenia.os.Util;
using log4net;
using System.Collections.Generic;

namespace tordenia.os.Pub.Upload
{
    /// <summary>
    /// Data-access side of uploads to the central platform. DBType is a settable property, so the
    /// same instance serves whichever database type is set on it.
    /// </summary>
    public interface UploadDao
    {
        DBType DBType { get; set; }
        int SaveUploadSuccess(UploadModel uploadModel);
        /// <summary>
        /// Saves success using each model's primary-key value, not the default key.
        /// </summary>
        int SaveUploadSuccessByPkv(UploadModel uploadModel);
        int DeleteRepeatData();
        List<UploadModel> GetUnuploadVipMemberList();
        /// <summary>
        /// A maxCount of 0 is the default. What it means is left to the implementation.
        /// </summary>
        List<UploadModel> GetUnuploadDeviceList(int maxCount = 0);
        List<UploadModel> GetUnuploadNewDeviceList();
        List<UploadModel> GetUnuploadPlsMapList();
        List<UploadModel> GetUnuploadPlsNavMapList();
        List<UploadModel> GetUnuploadCompanyList();
        List<UploadModel> GetUnuploadGuestList();
        List<UploadModel> GetUnuploadUserList();
        List<UploadModel> GetUnuploadUserList(int action);
        bool InsertUploadUserData(UploadModel model);
        List<UploadModel> GetUnuploadDeptList();
        /// <summary>
        /// tableName is a raw string that selects the table to read. maxCount caps the number of
        /// rows returned.
        /// </summary>
        List<UploadModel> GetUnuploadInfos(string tableName, int maxCount);
    }

    /// <summary>
    /// WCF contract for uploads. Properties and several overloads here are not operations and stay
    /// local.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface UploadService
    {
        /// <summary>
        /// The DBType property is not a WCF operation, so it can only be set in-process.
        /// </summary>
        DBType DBType { get; set; }

        [System.ServiceModel.OperationContract]
        int UpdateUploadSuccess(List<UploadModel> list);

        /// <summary>
        /// The single-model update is in-process only. Remote callers use the list form.
        /// </summary>
        int UpdateUploadSuccess(UploadModel uploadModel);

        [System.ServiceModel.OperationContract]
        int UpdateUploadSuccessByPkv(List<UploadModel> list);

        [System.ServiceModel.OperationContract]
        int DeleteRepeatData();

        [System.ServiceModel.OperationContract]
        List<UploadModel> GetUnuploadVipMemberList();

        [System.ServiceModel.OperationContract]
        List<UploadModel> GetUnuploadDeviceList();

        /// <summary>
        /// The maxCount overload is in-process only. The exposed overload takes no argument.
        /// </summary>
        List<UploadModel> GetUnuploadDeviceList(int maxCount);

        [System.ServiceModel.OperationContract]
        List<UploadModel> GetUnuploadNewDeviceList();

        [System.ServiceModel.OperationContract]
        List<UploadModel> GetUnuploadPlsMapList();

        [System.ServiceModel.OperationContract]
        List<UploadModel> GetUnuploadPlsNavMapList();

        [System.ServiceModel.OperationContract]
        List<UploadModel> GetUnuploadCompanyList();

        [System.ServiceModel.OperationContract]
        List<UploadModel> GetUnuploadGuestList();

        [System.ServiceModel.OperationContract]
        List<UploadModel> GetUnuploadUserList();

        /// <summary>
        /// Renamed from the DAO's GetUnuploadUserList(int) overload. It is not exposed over WCF.
        /// </summary>
        List<UploadModel> GetUnuploadUserListByAction(int action);

        [System.ServiceModel.OperationContract]
        bool InsertUploadUserData(UploadModel model);

        [System.ServiceModel.OperationContract]
        List<UploadModel> GetUnuploadDeptList();

        [System.ServiceModel.OperationContract]
        List<UploadModel> GetUnuploadInfos(string tableName, int maxCount);
    }

}
