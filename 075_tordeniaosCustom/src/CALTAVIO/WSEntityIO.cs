namespace tordenia.os.Custom.CALTAVIO {
    /// <summary>
    /// 上传车辆入场
    /// </summary>
    public class UploadCarIn {
        /// <summary>
        /// 接口命令编码
        /// </summary>
        public string service { get; set; }
        /// <summary>
        /// 车场编号
        /// </summary>
        public string parkid { get; set; }
        /// <summary>
        /// 交易单号
        /// </summary>
        public string order_id { get; set; }
        /// <summary>
        /// 车牌号码
        /// </summary>
        public string car_number { get; set; }
        /// <summary>
        /// 入场时间 格式(yyyy-MM-dd HH:mm)
        /// </summary>
        public string in_time { get; set; }
        /// <summary>
        /// 车辆类型1-正常车辆 2-免费车辆 3-储值车辆(周期缴费） 4 超时收费车辆  9-其他车辆
        /// </summary>
        public int car_type { get; set; }
        /// <summary>
        /// 卡片类型1-临停卡 2-储值卡 3-月卡（有时限）4-贵宾卡
        /// </summary>
        public int card_type { get; set; }
        /// <summary>
        /// 入口通道编号
        /// </summary>
        public int gateinid { get; set; }
        /// <summary>
        /// 入口通道名称
        /// </summary>
        public string gateinname { get; set; }
        /// <summary>
        /// 入口操作员 默认为system
        /// </summary>
        public string operatorin { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }

    }

    /// <summary>
    /// 上传车辆出场
    /// </summary>
    public class UploadCarOut {
        /// <summary>
        /// 接口命令编码
        /// </summary>
        public string service { get; set; }
        /// <summary>
        /// 车场编号
        /// </summary>
        public string parkid { get; set; }
        /// <summary>
        /// 交易单号
        /// </summary>
        public string order_id { get; set; }
        /// <summary>
        /// 车牌号码
        /// </summary>
        public string car_number { get; set; }
        /// <summary>
        /// 入场时间 格式(yyyy-MM-dd HH:mm)
        /// </summary>
        public string in_time { get; set; }
        /// <summary>
        /// 出场时间 格式(yyyy-MM-dd HH:mm)
        /// </summary>
        public string out_time { get; set; }
        /// <summary>
        /// 车辆类型1-正常车辆 2-免费车辆 3-储值车辆(周期缴费） 4 超时收费车辆  9-其他车辆
        /// </summary>
        public int car_type { get; set; }
        /// <summary>
        /// 卡片类型1-临停卡 2-储值卡 3-月卡（有时限）4-贵宾卡
        /// </summary>
        public int card_type { get; set; }
        /// <summary>
        /// 入口通道编号
        /// </summary>
        public int gateinid { get; set; }
        /// <summary>
        /// 入口通道名称
        /// </summary>
        public string gateinname { get; set; }
        /// <summary>
        /// 出口通道编号
        /// </summary>
        public int gateoutid { get; set; }
        /// <summary>
        /// 出口通道名称
        /// </summary>
        public string gateoutname { get; set; }
        /// <summary>
        /// 入口操作员 默认为system
        /// </summary>
        public string operatorin { get; set; }
        /// <summary>
        /// 出口操作员 默认为system
        /// </summary>
        public string operatorout { get; set; }
        /// <summary>
        /// 计费金额 单位为元
        /// </summary>
        public string paycharge { get; set; }
        /// <summary>
        /// 实际收费金额 单位为元
        /// </summary>
        public string realcharge { get; set; }
        /// <summary>
        /// 抹零金额 单位为元
        /// </summary>
        public string breaks_amount { get; set; }
        /// <summary>
        /// 折扣金额 单位为元
        /// </summary>
        public string discount_amount { get; set; }
        /// <summary>
        /// 折扣卡编号
        /// </summary>
        public string discount_no { get; set; }
        /// <summary>
        /// 折扣原因
        /// </summary>
        public string discount_reason { get; set; }
        /// <summary>
        /// 支付方式 0-现金 1-银行卡
        /// </summary>
        public string pay_type { get; set; }
        /// <summary>
        /// 是否在线支付 0-离线支付 1-在线支付
        /// </summary>
        public int payed { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
    }

    /// <summary>
    /// 上传车辆类型
    /// </summary>
    public class UploadCarType {
        /// <summary>
        /// 接口命令编码
        /// </summary>
        public string service { get; set; }
        /// <summary>
        /// 车场编号
        /// </summary>
        public string parkid { get; set; }
        /// <summary>
        /// 车辆类型编号
        /// </summary>
        public int car_type { get; set; }
        /// <summary>
        /// 车辆类型
        /// </summary>
        public string car_typedesc { get; set; }
        /// <summary>
        /// 操作类型 1-增加 2-修改 3-删除
        /// </summary>
        public int operate_type { get; set; }
    }

    /// <summary>
    /// 上传卡片类型
    /// </summary>
    public class UploadCardType {
        /// <summary>
        /// 接口命令编码
        /// </summary>
        public string service { get; set; }
        /// <summary>
        /// 车场编号
        /// </summary>
        public string parkid { get; set; }
        /// <summary>
        /// 卡片类型编号
        /// </summary>
        public int card_type { get; set; }
        /// <summary>
        /// 卡片类型
        /// </summary>
        public string card_typedesc { get; set; }
        /// <summary>
        /// 操作类型 1-增加 2-修改 3-删除
        /// </summary>
        public int operate_type { get; set; }
    }
}
