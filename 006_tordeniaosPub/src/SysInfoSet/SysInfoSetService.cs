using System.ServiceModel;

namespace tordenia.os.Pub.SysInfoSet
{
    /// <summary>
    /// 系统参数信息服务接口
    /// </summary>
    [ServiceContract]
    public interface SysInfoSetService
    {
        /// <summary>
        /// 获取系统参数名称对应的值
        /// </summary>
        [OperationContract]
        string GetItemValue(string sysType, string itemName);

        /// <summary>
        /// 获取停车费单价
        /// </summary>
        [OperationContract]
        int GetUnitPrice();

        /// <summary>
        /// 修改系统参数设置
        /// </summary>
        [OperationContract]
        int UpdateItemValue(string sysType, string itemName, string itemValue);

        /// <summary>
        /// 新增系统参数
        /// </summary>
        /// <param name="sysType">系统类型</param>
        /// <param name="itemName">参数名称</param>
        /// <param name="itemValue">参数值</param>
        [OperationContract]
        int InsertItemValue(string sysType, string itemName, string itemValue);
    }
}
