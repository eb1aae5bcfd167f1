using System;

namespace TordeNia.Touch.Models
{
    public abstract class Position:ModelBase
    {
        /// <summary>
        /// 获取或设置 X轴像素点坐标
        /// </summary>
        public abstract int X { get; }

        /// <summary>
        /// 获取或设置 Y轴像素点坐标
        /// </summary>
        public abstract int Y { get; }

        /// <summary>
        /// 获取或设置 商户名称
        /// </summary>
        public abstract string Tip { get; }

        /// <summary>
        /// 获取或设置 地图编号
        /// </summary>
        public string MapNo { get; set; }
        private Map _map;
        /// <summary>
        /// 获取或设置 加载好的地图资源
        /// </summary>
        public Map Map
        {
            get
            {
                if (_map == null)
                {
                    // Loaded once on first read; a null result is not cached, so lookup repeats
                    // until a map is found.
                    _map = Service.FindMapByNo(MapNo);
                }
                return _map;
            }
        }

        /// <summary>
        /// 获取或设置 是否为集合
        /// </summary>
        public bool IsGroup { get; set; }

        public static float Angle(Position cen, Position first, Position second)
        {

            // AngleAcos returns -1 as a marker when either vector has zero length, and that -1 is
            // passed through unconverted.
            var angle = Position.AngleAcos(cen, first, second);
            if (angle == -1) return angle;
            return (float)((angle * 180) / Math.PI);
        }
        public static float AngleCos(Position cen, Position first, Position second)
        {

            var a = (float)first.GetDistance(cen);
            var b = (float)cen.GetDistance(second);
            var c = (float)second.GetDistance(first);
            // Law of cosines; divides by zero when cen coincides with either other point.
            float cosAngle = (a * a + b * b - c * c) / (2 * a * b);
            return cosAngle;
        }
        public static float AngleAcos(Position cen, Position first, Position second)
        {
            float vector1x = first.X - cen.X;
            float vector1y = first.Y - cen.Y;
            float vector2x = second.X - cen.X;
            float vector2y = second.Y - cen.Y;
            float radian;
            var temp = (float)Math.Sqrt(vector1x * vector1x + vector1y * vector1y) * (float)Math.Sqrt(vector2x * vector2x + vector2y * vector2y);
            if (temp == 0) return -1;
            // Dot product over the product of lengths; float rounding can push the ratio just past
            // ±1, so it is clamped to [-1, 1] before Math.Acos.
            radian = (float)Math.Acos(Math.Max(-1.0, Math.Min(1.0, (vector1x * vector2x + vector1y * vector2y) / temp)));
            return radian;
        }

        /// <summary>
        /// 获取两个点离目标点的距离
        /// </summary>
        /// <returns></returns>
        public virtual double GetDistance(Position target)
        {
            var x = Math.Abs(target.X - X);
            var y = Math.Abs(target.Y - Y);
            return Math.Sqrt(x * x + y * y);
        }
    }
}
