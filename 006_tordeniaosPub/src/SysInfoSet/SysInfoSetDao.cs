using System.Collections.Generic;

namespace tordenia.os.Pub.SysInfoSet
{
    /// <summary>
    /// 系统参数管理器接口
    /// Settings are stored as string values, keyed by sysType plus itemName.
    /// </summary>
    public interface SysInfoSetDao
    {
        /// <summary>
        /// 获取系统消息内容
        /// </summary>
        string GetItemValue(string sysType, string itemName);

        /// <summary>
        /// 修改系统参数的设置
        /// </summary>
        int UpdateItemValue(string sysType, string itemName, string itemValue);

        /// <summary>
        /// 新增系统参数
        /// </summary>
        /// <param name="sysType">系统类型</param>
        /// <param name="itemName">参数名称</param>
        /// <param name="itemValue">参数值</param>
        int InsertItemValue(string sysType, string itemName, string itemValue);

        /// <summary>
        /// 获取系统参数集合
        /// </summary>
        List<SysInfoSetModel> GetItemValues(string sysType);

        /// <summary>
        /// 更新系统参数信息
        /// </summary>
        int UpdateItemValues(List<SysInfoSetModel> itemValues);
    }
}
