/*
 * Orders vertices by DistanceToEnd ascending, for non-generic sorts. Both arguments must be Vertex
 * objects, or the casts throw.
 */
namespace TordeNia.Touch.Models
{
    using System;
    using System.Collections;

    public class VertexCompare : IComparer
    {
        public int Compare(object manA, object manB)
        {
            Vertex vertex = (Vertex) manA;
            Vertex vertex2 = (Vertex) manB;
            return vertex.DistanceToEnd.CompareTo(vertex2.DistanceToEnd);
        }
    }
}
