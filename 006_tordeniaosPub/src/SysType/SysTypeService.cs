/*
 * Declares the WCF contract for dictionary categories and entries. Clients fetch categories, read
 * the version, look up single entries by seqNo, itemID or otherItemID within a sysType, list
 * entries by language and type or by condition, and map entries to third-party ids. Members
 * without OperationContract stay out of the service contract and are reachable only through the
 * implementing class.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.SysType
{
    /// <summary>
    /// 系统数据服务接口
    /// </summary>
    [ServiceContract]
    public interface SysTypeService
    {
        /// <summary>
        /// 获取数据字典信息
        /// </summary>
        [OperationContract]
        DictCategoryModel GetDictCategory(string code);

        /// <summary>
        /// 获取数据字典信息
        /// </summary>
        [OperationContract]
        List<DictCategoryModel> GetDictCategoryList();

        /// <summary>
        /// 获取有效的数据字典信息
        /// </summary>
        [OperationContract]
        List<DictCategoryModel> GetValidDictCategoryList();

        /// <summary>
        /// 获得数据字典版本号
        /// </summary>
        [OperationContract]
        int GetVersion();

        /// <summary>
        /// 获取系统数据信息
        /// </summary>
        [OperationContract]
        SysTypeModel GetSysTypeByID(long seqNo);

        /// <summary>
        /// 获取系统数据信息
        /// </summary>
        [OperationContract]
        SysTypeModel GetSysTypeByItemID(string sysType, int itemID);

        /// <summary>
        /// 获取系统数据信息
        /// </summary>
        [OperationContract]
        SysTypeModel GetSysTypeByOtherItemID(string sysType, string otherItemID);

        /// <summary>
        /// 获取系统数据集合
        /// </summary>
        [OperationContract]
        List<SysTypeModel> GetSysTypeListByType(int langID, string sysType);

        /// <summary>
        /// 获取有效的系统数据集合
        /// </summary>
        [OperationContract]
        List<SysTypeModel> GetValidSysTypeListByType(int langID, string sysType);

        /// <summary>
        /// 获取系统数据集合
        /// </summary>
        [OperationContract]
        List<SysTypeModel> GetSysTypeList(SysTypeConditionModel condition);
        /// <summary>
        /// Not an operation, so clients of the service cannot run this name search.
        /// </summary>
        List<SysTypeModel> GetSysTypeListByLikeName(string type, string name);

        /// <summary>
        /// 修改字典值的状态
        /// </summary>
        [OperationContract]
        int UpdateSysTypeStatus(int itemId);


        /// <summary>
        /// 同步对应智慧停车系统对应ID
        /// </summary>
        [OperationContract]
        bool UpdateOtherItemId(Dictionary<string, string> list);

        /// <summary>
        /// 获取字典异常配置表的数据
        /// </summary>
        [OperationContract]
        List<SysTypeModel> GetAbnormalTypeList();
        /// <summary>
        /// 插入或者更新字典与三方字典对应关系
        /// </summary>
        [OperationContract]
        bool UpInsertOtherItemID(string type, string name, string otherID);

        /// <summary>
        /// Both lookups return one SysTypeModel for a type plus a name or ID, and neither is
        /// exposed over WCF.
        /// </summary>
        SysTypeModel GetModelByName(string type, string name);


        SysTypeModel GetModelByID(string type, string ID);


        /// <summary>
        /// Returns one type's entries as a string-to-string map, and flag is passed through to the
        /// implementation. Like the lookups above, it is not part of the WCF contract.
        /// </summary>
        Dictionary<string, string> GetDictByType(string type, int flag);
    }
}
