using System.Collections.Generic;

namespace tordenia.os.Pub.SysType
{
    /// <summary>
    /// 系统数据字典管理器接口
    /// Dictionary storage. Entries are looked up by seqNo, by itemID or by otherItemID, each within
    /// a sysType.
    /// </summary>
    public interface SysTypeDao
    {
        /// <summary>
        /// 获取数据字典信息
        /// </summary>
        DictCategoryModel GetDictCategory(string code);

        /// <summary>
        /// 获取数据字典信息
        /// </summary>
        List<DictCategoryModel> GetDictCategoryList();

        /// <summary>
        /// 获取有效的数据字典信息
        /// </summary>
        List<DictCategoryModel> GetValidDictCategoryList();

        /// <summary>
        /// 获得数据字典版本号
        /// </summary>
        int GetVersion();

        /// <summary>
        /// 获取数据字典信息
        /// </summary>
        SysTypeModel GetSysTypeByID(long seqNo);

        /// <summary>
        /// 通过类型和名称获取系统数据信息
        /// </summary>
        SysTypeModel GetSysTypeByItemID(string sysType, int itemID);

        /// <summary>
        /// 通过类型和名称获取系统数据信息
        /// </summary>
        SysTypeModel GetSysTypeByOtherItemID(string sysType, string otherItemID);

        /// <summary>
        /// 获取系统数据集合
        /// </summary>
        List<SysTypeModel> GetSysTypeListByType(int langID, string sysType);


        /// <summary>
        /// 获取有效的系统数据集合
        /// </summary>
        List<SysTypeModel> GetValidSysTypeListByType(int langID, string sysType);

        /// <summary>
        /// 获取系统数据集合
        /// </summary>
        List<SysTypeModel> GetSysTypeList(SysTypeConditionModel condition);

        /// <summary>
        /// 获取ID和name并模糊匹配字典表
        /// </summary>
        List<SysTypeModel> GetSysTypeListByLikeName(string type, string name);

        /// <summary>
        /// 修改字典值的状态
        /// </summary>
        int UpdateSysTypeStatus(int itemId);
        /// <summary>
        /// 修改对应系统ID
        /// </summary>
        bool UpdateOtherItemId(Dictionary<string, string> list);
        /// <summary>
        /// 更新或者添加字典中跟第三方字典关联字段
        /// </summary>
        bool UpInsertOtherItemID(string type, string name, string otherID);

        /// <summary>
        /// Has the same signature as SysTypeService.GetModelByName, so the service can expose this
        /// lookup without changing its shape.
        /// </summary>
        SysTypeModel GetModelByName(string type, string name);

        /// <summary>
        /// ID is a string here, unlike the int itemID taken by GetSysTypeByItemID.
        /// </summary>
        SysTypeModel GetModelByID(string type, string ID);

        /// <summary>
        /// Keys and values are both strings. Use GetModelByName or GetModelByID when the full
        /// SysTypeModel is needed. This interface gives flag values no meaning.
        /// </summary>
        Dictionary<string, string> GetDictByType(string type, int flag);
    }
}
