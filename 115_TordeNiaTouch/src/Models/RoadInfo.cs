/*
 * Holds a road as start and end vertices, an ordered list of points and a width. ToString renders
 * only the points, as space-separated "X,Y" pairs; the width and the endpoints play no part in
 * that text.
 */
namespace TordeNia.Touch.Models
{
    using System.Collections.Generic;
    using System.Text;

    public class RoadInfo
    {
        private Vertex start;
        private Vertex end;
        private List<Vertex> points;
        private double width;

        /// <summary>
        /// Writes each point as "X,Y" and puts a single space before every pair after the first, so
        /// points (3,4) and (10,2) give "3,4 10,2". A null or empty list falls back to
        /// object.ToString, which gives the type name.
        /// </summary>
        public override string ToString()
        {
            if ((this.Points != null) && (this.Points.Count != 0))
            {
                StringBuilder builder = new StringBuilder();
                foreach (Vertex vertex in this.Points)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(" ");
                    }
                    builder.AppendFormat("{0},{1}", vertex.X, vertex.Y);
                }
                return builder.ToString();
            }
            return base.ToString();
        }

        public Vertex Start
        {
            get
            {
                return this.start;
            }
            set
            {
                this.start = value;
            }
        }

        public Vertex End
        {
            get
            {
                return this.end;
            }
            set
            {
                this.end = value;
            }
        }

        public List<Vertex> Points
        {
            get
            {
                return this.points;
            }
            set
            {
                this.points = value;
            }
        }

        public double Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }
    }
}
