using NORLALIX.DeviceDeploy.Models;

namespace NORLALIX.DeviceDeploy.Services
{
    /// <summary>
    /// 实现此接口将能查找父级节点
    /// </summary>
    public interface IParent
    {
        /// <summary>
        /// 获取节点的父级设备节点
        /// </summary>
        /// <param name="realNode">节点</param>
        /// <returns></returns>
        WorkstationDevice GetAncestorWorkstation(RealNode realNode);

        /// <summary>
        /// 获取节点的父级设备节点
        /// </summary>
        /// <param name="realNode">节点</param>
        /// <returns></returns>
        NodeDevice GetAncestorNode(RealNode realNode);
    }
}
