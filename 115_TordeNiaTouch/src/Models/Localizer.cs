/*
 * Describes a vehicle locator on a map. Its base-class position comes from its logical
 * coordinates, and its tip text combines the map's category name with its area name.
 */
namespace TordeNia.Touch.Models
{
    public class Localizer : Position
    {
        #region 属性

        /// <summary>
        /// 车辆定位号
        /// </summary>
        public string No
        {
            get;
            set;
        }

        /// <summary>
        /// 车辆定位名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 逻辑X坐标
        /// </summary>
        public int LogicX
        {
            get;
            set;
        }

        /// <summary>
        /// 逻辑Y坐标
        /// </summary>
        public int LogicY
        {
            get;
            set;
        }

        /// <summary>
        /// X坐标
        /// </summary>
        public override int X
        {
            // X and Y are read-only overrides, so the locator's position changes only through
            // LogicX and LogicY.
            get { return LogicX; }
        }

        /// <summary>
        /// Y坐标
        /// </summary>
        public override int Y
        {
            get { return LogicY; }
        }

        /// <summary>
        /// 区域名称
        /// </summary>
        public string AreaName
        {
            get;
            set;
        }

        public override string Tip
        {
            get
            {
                // Renders as the map's CategoryName, a space, the label 分区: and then AreaName; a
                // null AreaName formats as empty text.
                string temp = "{0} 分区:{1}";

                string cmd = string.Format(temp, Map.CategoryName, AreaName);
                return cmd;
            }
        }
        #endregion
    }
}
