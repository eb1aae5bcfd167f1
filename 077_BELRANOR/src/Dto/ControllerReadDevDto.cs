using System;

namespace BELRANOR.Dto
{
    /// <summary>
    /// 控制器读头
    /// </summary>
    public class ControllerReadDevDto : BaseDto
    {
        /// <summary>
        /// 设备:VideoRead.Addr+VideoRead.ReadNo
        /// </summary>
        public String ReadNo { get; set; }

        /// <summary>
        /// 读头名称
        /// </summary>
        public String ReadName { get; set; }

        /// <summary>
        /// 控制器编号
        /// </summary>
        public String ControllerNo { get; set; }

        /// <summary>
        /// 控制器名称
        /// </summary>
        public String ControllerName { get; set; }
        /// <summary>
        /// 控制器读头ID
        /// </summary>
        public int ControllerReadId { get; set; }
        /// <summary>
        /// 楼层ID
        /// </summary>
        public int? FloorId { get; set; }

        /// <summary>
        /// 楼层名称
        /// </summary>
        public String FloorName { get; set; }
        /// <summary>
        /// 电梯ID
        /// </summary>
        public int? ElevId { get; set; }
        /// <summary>
        /// 电梯名称
        /// </summary>
        public String ElevName { get; set; }

        /// <summary>
        /// 读头投放点
        /// </summary>
        public String ReadPlace { get; set; }
    }
}
