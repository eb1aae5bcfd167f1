using System.Collections.Generic;

namespace NORLALIX.DeviceDeploy.Services
{
    /// <summary>
    /// 访问设备仓库接口
    /// </summary>
    /// <typeparam name="T">记录类型/设备或节点</typeparam>
    public interface IRepository<T>
    {
        /// <summary>
        /// 获取所有记录
        /// </summary>
        /// <returns></returns>
        IEnumerable<T> Gets();

        /// <summary>
        /// 根据编号获取一条记录
        /// </summary>
        /// <param name="id">记录编号</param>
        /// <returns></returns>
        T Get(int id);

        /// <summary>
        /// 新建或更新一条记录
        /// </summary>
        /// <param name="record">记录</param>
        /// <returns></returns>
        bool Save(T record);

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="record">记录</param>
        /// <returns></returns>
        bool Delete(T record);
    }
}
