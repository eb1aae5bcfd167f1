/*
 * A grid vertex that packs its integer coordinates into one ID, with height in the upper 16 bits
 * and width in the lower 16, and exposes them as Position's X and Y. Each vertex also carries a
 * neighbor list, a Weight that CompareTo orders by and a DistanceToEnd that VertexCompare orders
 * by. Static helpers project a point onto a line and format a sequence of vertices.
 */
namespace TordeNia.Touch.Models
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;

    public class Vertex : Position, IComparable
    {
        /// <summary>
        /// Packed coordinates that X and Y are read back from, so assigning ID moves the vertex.
        /// </summary>
        public int ID;
        private List<Vertex> neighbors;
        private int widths;
        private int heights;
        private double distanceToEnd;
        public int Weight;

        public Vertex()
        {
            this.Neighbors = new List<Vertex>();
        }

        public Vertex(int width, int height)
        {
            // Each coordinate has to fit in 16 bits, so values above 65535 are rejected before
            // packing.
            if ((width > 0xffff) || (height > 0xffff))
            {
                throw new Exception("参数超出最大值");
            }
            // Width 5 and height 3 give ID = (3 << 16) + 5 = 196613. Width reads it back as 196613
            // & 0xffff = 5, and Height as 196613 >> 16 = 3.
            this.ID = (height << 0x10) + width;
            this.Neighbors = new List<Vertex>();
        }

        /// <summary>
        /// Sorts by Weight ascending, so the lowest weight comes first. The argument must be a
        /// Vertex, or the cast throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            Vertex vertex = (Vertex) obj;
            if (this.Weight > vertex.Weight)
            {
                return 1;
            }
            if (this.Weight < vertex.Weight)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Multiplies the distance from cen to first by the value from AngleCos to get a projected
        /// length, then steps that far from cen along the direction to second. The result is
        /// truncated to int. For example, with cen (0,0), second (10,0), a distance of 5 and a
        /// cosine of 0.8, the length is 4 and the result is (4,0).
        /// </summary>
        public static Vertex GetVerticalPoint(Position cen, Position first, Position second)
        {
            float cos = Position.AngleCos(cen, first, second);
            float secondDistance = (float) cen.GetDistance(second);
            float projectedLength = ((float) first.GetDistance(cen)) * cos;
            int width = (int) ((((second.X - cen.X) * projectedLength) / secondDistance) + cen.X);
            int height = (int) ((((second.Y - cen.Y) * projectedLength) / secondDistance) + cen.Y);
            return new Vertex(width, height);
        }

        /// <summary>
        /// Uses the same "X,Y" formatting as RoadInfo.ToString, but a null sequence and an empty
        /// one both give an empty string.
        /// </summary>
        public static string ToString(IEnumerable<Vertex> vertexes)
        {
            if (vertexes == null)
            {
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder();
            foreach (Vertex vertex in vertexes)
            {
                if (builder.Length > 0)
                {
                    builder.Append(" ");
                }
                builder.AppendFormat("{0},{1}", vertex.X, vertex.Y);
            }
            return builder.ToString();
        }

        public List<Vertex> Neighbors
        {
            get
            {
                return this.neighbors;
            }
            set
            {
                this.neighbors = value;
            }
        }

        public int Width
        {
            get
            {
                return (this.ID & 0xffff);
            }
        }

        public int Height
        {
            get
            {
                return (this.ID >> 0x10);
            }
        }

        public int Widths
        {
            get
            {
                return this.widths;
            }
            set
            {
                this.widths = value;
            }
        }

        public int Heights
        {
            get
            {
                return this.heights;
            }
            set
            {
                this.heights = value;
            }
        }

        public override int X
        {
            get
            {
                return this.Width;
            }
        }

        public override int Y
        {
            get
            {
                return this.Height;
            }
        }

        public override string Tip
        {
            get
            {
                return "";
            }
        }

        public double DistanceToEnd
        {
            get
            {
                return this.distanceToEnd;
            }
            set
            {
                this.distanceToEnd = value;
            }
        }
    }
}
