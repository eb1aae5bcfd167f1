/*
 * Represents a grid point whose ID packs the height into the upper 16 bits and the width into the
 * lower 16, with a weight used for ordering and a list of neighbours.
 */
using System;
using System.Collections.Generic;

namespace PELVOTO.Common.PathGenerate
{
    public class Vertex : IComparable
    {
        public int ID;
        public Vertex() { }
        public Vertex(int width, int height)
        {
            if(width > 65535 || height > 65535) throw new Exception("参数超出最大值");
            // Example: width 3 and height 2 give ID 2·65536+3 = 131075, and Width and Height
            // unpack it back to 3 and 2.
            this.ID = (height << 16) + width;
        }
        public int Width
        {
            get
            {
                return ID & 0xffff;
            }
        }
        public int Height
        {
            get
            {
                return ID >> 16;
            }
        }
        public int Weight;
        List<Vertex> l;
        public List<Vertex> Neighbors
        {
            get
            {
                return l;
            }
            set
            {
                l = value;
            }
        }
        /// <summary>
        /// Orders vertices by Weight alone, so sorting puts the lightest first; obj must be a
        /// Vertex or the cast throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            Vertex b = (Vertex)obj;
            if(this.Weight > b.Weight)
                return 1;
            else
                if(this.Weight < b.Weight)
                    return -1;
                else
                    return 0;
        }
    }
}
