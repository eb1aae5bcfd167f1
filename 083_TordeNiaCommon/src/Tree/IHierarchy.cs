using System;

namespace TordeNia.Common.Tree
{
    /// <summary>
    /// A node of a tree: its own ID and its parent's ID.
    /// </summary>
    public interface IHierarchy
    {
        int ID { get; }

        int PID { get; }
    }

    /// <summary>
    /// A node of a tree keyed by K.
    /// </summary>
    public interface IHierarchy<T> where T : IComparable<T>
    {
        T ID { get; }

        T PID { get; }
    }
}
