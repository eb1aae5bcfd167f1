using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.SysType
{
    /// <summary>
    /// Dictionary storage. Entries are looked up by seqNo, by itemID or by otherItemID, each within
    /// a sysType.
    /// </summary>
    public interface SysTypeDao
    {
        DictCategoryModel GetDictCategory(String code);
        List<DictCategoryModel> GetDictCategoryList();
        List<DictCategoryModel> GetValidDictCategoryList();
        /// <summary>
        /// A version number that clients can compare to tell when the dictionary has changed.
        /// </summary>
        int GetVersion();
        SysTypeModel GetSysTypeByID(long seqNo);
        SysTypeModel GetSysTypeByItemID(String sysType, int itemID);
        /// <summary>
        /// otherItemID is a string id, looked up alongside the int itemID.
        /// </summary>
        SysTypeModel GetSysTypeByOtherItemID(String sysType, string otherItemID);
        List<SysTypeModel> GetSysTypeListByType(int langID, String sysType);
        List<SysTypeModel> GetValidSysTypeListByType(int langID, String sysType);
        List<SysTypeModel> GetSysTypeList(SysTypeConditionModel condition);
        List<SysTypeModel> GetSysTypeListByLikeName(String type, String name);
        
        int UpdateSysTypeStatus(int itemId);
        /// <summary>
        /// Each key and value pair in list updates one entry's other item id. The bool reports the
        /// outcome for the whole batch.
        /// </summary>
        bool UpdateOtherItemId(Dictionary<string, string> list);

        /// <summary>
        /// Writes otherID for the entry named name within type. Going by its name, it inserts or
        /// updates.
        /// </summary>
        bool UpInsertOtherItemID(string type, string name, string otherID);

        SysTypeModel GetModelByName(string type, string name);
        SysTypeModel GetModelByID(string type, string ID);
        /// <summary>
        /// Returns the dictionary of one type as a string map. The flag's values are left to the
        /// implementation.
        /// </summary>
        Dictionary<string,string> GetDictByType(string type, int flag);


    }

    /// <summary>
    /// WCF contract for dictionary types. Several members lack OperationContract and so stay local.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface SysTypeService
    {
        [System.ServiceModel.OperationContract]
        DictCategoryModel GetDictCategory(String code);

        [System.ServiceModel.OperationContract]
        List<DictCategoryModel> GetDictCategoryList();

        [System.ServiceModel.OperationContract]
        List<DictCategoryModel> GetValidDictCategoryList();

        [System.ServiceModel.OperationContract]
        int GetVersion();

        /// <summary>
        /// seqNo is a long, unlike the int itemID used by GetSysTypeByItemID.
        /// </summary>
        [System.ServiceModel.OperationContract]
        SysTypeModel GetSysTypeByID(long seqNo);

        [System.ServiceModel.OperationContract]
        SysTypeModel GetSysTypeByItemID(String sysType, int itemID);

        [System.ServiceModel.OperationContract]
        SysTypeModel GetSysTypeByOtherItemID(String sysType, string otherItemID);

        [System.ServiceModel.OperationContract]
        List<SysTypeModel> GetSysTypeListByType(int langID, String sysType);

        [System.ServiceModel.OperationContract]
        List<SysTypeModel> GetValidSysTypeListByType(int langID, String sysType);

        [System.ServiceModel.OperationContract]
        List<SysTypeModel> GetSysTypeList(SysTypeConditionModel condition);
        /// <summary>
        /// Carries no OperationContract, so it is not exposed over WCF.
        /// </summary>
        List<SysTypeModel> GetSysTypeListByLikeName(String type, String name);

        [System.ServiceModel.OperationContract]
        int UpdateSysTypeStatus(int itemId);
        
        [System.ServiceModel.OperationContract]
        bool UpdateOtherItemId(Dictionary<string, string> list);

        /// <summary>
        /// Exists only on the service and has no matching DAO method.
        /// </summary>
        [System.ServiceModel.OperationContract]
        List<SysTypeModel> GetAbnormalTypeList();

        [System.ServiceModel.OperationContract]
        bool UpInsertOtherItemID(string type, string name, string otherID);

        /// <summary>
        /// GetModelByName, GetModelByID and GetDictByType carry no OperationContract, so they are
        /// in-process only.
        /// </summary>
        SysTypeModel GetModelByName(string type, string name);
        SysTypeModel GetModelByID(string type, string ID);
        Dictionary<string, string> GetDictByType(string type, int flag);
    }
}
