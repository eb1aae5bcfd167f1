using System.Collections.Generic;
using PELVOTO.DeviceDeploy.Models;

namespace PELVOTO.DeviceDeploy.Services
{
    /// <summary>
    /// 数据层接口
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IRepository<T>
    {
        /// <summary>
        /// 列表
        /// </summary>
        /// <returns></returns>
        IEnumerable<T> Gets();

        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        T Get(int id);

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        bool Save(T record);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        bool Delete(T record);
    }
    /// <summary>
    /// 关联服务
    /// </summary>
    public interface IParent
    {
        WorkstationDevice GetAncestorWorkstation(RealNode realNode);
        NodeDevice GetAncestorNode(RealNode realNode);
    }
}
