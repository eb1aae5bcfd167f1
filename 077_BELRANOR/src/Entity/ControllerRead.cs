namespace BELRANOR.Entity
{
    /// <summary>
    /// Maps one card reader to its controller, building, unit, floor and elevator. Building, unit
    /// and elevator numbers are kept as strings here, unlike the integer ids used on call records.
    /// </summary>
    public class ControllerRead:Entity
    {
        /// <summary>
        /// 控制器 read Number
        /// </summary>
        public string ReadNo { get; set; }
        /// <summary>
        /// 控制器号
        /// </summary>
        public string ControllerNo { get; set; }
        /// <summary>
        /// 虚拟 呼梯器
        /// </summary>
        public string ControllerReadId { get; set; }
        /// <summary>
        /// 栋号
        /// </summary>
        public string BuildNo { get; set; }
        /// <summary>
        /// 单元号
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// 楼层
        /// </summary>
        public short Floor { get; set; }
        /// <summary>
        /// 电梯编号
        /// </summary>
        public string ElevNo { get; set; }
        /// <summary>
        /// 安放位置
        /// </summary>
        public string ReadPlace { get; set; }
    }
}
