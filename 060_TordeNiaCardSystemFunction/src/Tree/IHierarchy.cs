using System;

namespace TordeNia.CardSystem.Function.Tree
{
    /// <summary>
    /// 树形结构中节点信息
    /// </summary>
    public interface IHierarchy
    {
        /// <summary>
        /// 节点ID
        /// </summary>
        int ID { get; }

        /// <summary>
        /// 父节点ID
        /// </summary>
        int PID { get; }
    }

    /// <summary>
    /// 树形结构中节点信息
    /// </summary>
    public interface IHierarchy<T> where T : IComparable<T>
    {
        /// <summary>
        /// 节点ID
        /// </summary>
        T ID { get; }

        /// <summary>
        /// 父节点ID
        /// </summary>
        T PID { get; }
    }
}
