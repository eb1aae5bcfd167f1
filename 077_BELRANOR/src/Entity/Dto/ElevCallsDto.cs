namespace BELRANOR.Entity.Dto
{
    /// <summary>
    /// 电梯呼叫Dto
    /// </summary>
    public class ElevCallsDto
    {
        /// <summary>
        /// 呼叫设备
        /// </summary>
        public string LicensePlate { get; set; }
        /// <summary>
        /// 电梯编号
        /// </summary>
        public int ElevNo { get; set; }
       
        /// <summary>
        /// 呼叫时间
        /// </summary>
        public string CallsDateTime  { get; set; }
        /// <summary>
        /// 小区名
        /// </summary>
        public string VillageName { get; set; }
        /// <summary>
        /// 楼盘名
        /// </summary>
        public string BuildName { get; set; }
        /// <summary>
        /// 目的楼层
        /// </summary>
        public string ObjFloorName { get; set; }
        /// <summary>
        /// 呼叫位置
        /// </summary>
        public string SrcFloorName { get; set; }
        /// <summary>
        /// 上下行
        /// </summary>
        public string UpDownFlagName { get; set; }
        /// <summary>
        /// 呼叫状态
        /// </summary>
        public string CallStatusName { get; set; }

        /// <summary>
        /// 控制结果
        /// </summary>
        public string FinishName { get; set; }
        /// <summary>
        /// 发送时间
        /// </summary>
        public string SendTime { get; set; }
        /// <summary>
        /// 接收时间
        /// </summary>
        public string  ReplyTime { get; set; }
 
        
    }
}
