namespace TordeNia.Touch.Models
{
    /// <summary>
    /// 电梯
    /// </summary>
    public class Elevator:Position
    {
        /// <summary>
        /// 电梯编号
        /// </summary>
        public string ElevatorNo { get; set; }

        /// <summary>
        /// 电梯全称
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// 开始营业时间
        /// </summary>
        public string StartOpenTime { get; set; }

        /// <summary>
        /// 结束营业时间
        /// </summary>
        public string EndOpenTime { get; set; }

        /// <summary>
        /// 可达楼层 用于导航
        /// </summary>
        public string ValidFloors { get; set; }

        public override int X
        {
            get
            {
                return PixelX;
            }
        }

        public override int Y
        {
            get
            {
                return PixelY;
            }
        }
        public override string Tip
        {
            get
            {
                // Reading Tip loads Map through the lazy getter, and the text uses its
                // CategoryName.
                return string.Format("请前往{0} 电梯名称：{1} 电梯开放时间：{2}~{3}", Map.CategoryName, FullName, StartOpenTime, EndOpenTime);
            }
        }

        /// <summary>
        /// 获取或设置 X轴像素点坐标
        /// </summary>
        public int PixelX { get; set; }

        /// <summary>
        /// 获取或设置 Y轴像素点坐标
        /// </summary>
        public int PixelY { get; set; }

    }
}
