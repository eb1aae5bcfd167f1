using System.Collections.Generic;

namespace tordenia.os.Park.Status
{
    /// <summary>
    /// 设备状态表DAO接口
    /// </summary>
    public interface SysStatusDao
    {
        /// <summary>
        /// 获取所有设备状态记录
        /// </summary>
        /// <returns></returns>
        List<SysStatusModel> GetSysStatusList();
    }
}
