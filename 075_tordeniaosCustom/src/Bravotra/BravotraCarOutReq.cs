namespace tordenia.os.Custom.Bravotra {

    /// <summary>
    /// Request body for a vehicle exit record. Property names, including lower case, are sent as
    /// the field names.
    /// </summary>
    public class BravotraCarOutReq {

        /// <summary>
        /// 本次离场记录id
        /// </summary>
        public string outUuid { get; set; }

        /// <summary>
        /// 入场记录主键
        /// </summary>
        public string inUuid { get; set; }

        /// <summary>
        /// 机构编码
        /// </summary>
        public string orgUuid { get; set; }

        /// <summary>
        /// 车道主键
        /// </summary>
        public string laneUuid { get; set; }

        /// <summary>
        /// 停车场编码
        /// </summary>
        public string yardUuid { get; set; }

        /// <summary>
        /// 合作方编码
        /// </summary>
        public string factoryCode { get; set; }

        /// <summary>
        /// 离场类型值
        /// </summary>
        public int typeValue { get; set; }

        /// <summary>
        /// 离场类型名称
        /// </summary>
        public string typeText { get; set; }

        /// <summary>
        /// 入场登记车牌
        /// </summary>
        public string regAutoPlate { get; set; }

        /// <summary>
        /// 出场识别车牌
        /// </summary>
        public string outAutoPlate { get; set; }

        /// <summary>
        /// 手动输入证件号码
        /// </summary>
        public string certificateText { get; set; }

        /// <summary>
        /// 计费类别名称
        /// </summary>
        public string billingCategoryName { get; set; }

        /// <summary>
        /// 入场时间
        /// 格式：精确到s的时间戳
        /// </summary>
        public long inTime { get; set; }

        /// <summary>
        /// 出场时间
        /// 格式：精确到s的时间戳
        /// </summary>
        public long outTime { get; set; }

        /// <summary>
        /// 入场大图
        /// </summary>
        public string vehicleBigpic { get; set; }

        /// <summary>
        /// 出场大图
        /// </summary>
        public string outPlatepic { get; set; }

        /// <summary>
        /// 入场小图
        /// </summary>
        public string vehicleSmallpic { get; set; }

        /// <summary>
        /// 人员主键
        /// </summary>
        public string personUuid { get; set; }

        /// <summary>
        /// 人员姓名
        /// </summary>
        public string personName { get; set; }

        /// <summary>
        /// 入场特殊属性字符串
        /// </summary>
        public string vehicleAttributes { get; set; }

        /// <summary>
        /// 停车时长（单位：秒）
        /// </summary>
        public string staylasts { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 离场操作员姓名
        /// </summary>
        public string operName { get; set; }

        /// <summary>
        /// 数据来源
        /// </summary>
        public string dataSource { get; set; }

        /// <summary>
        /// 离场操作员ID
        /// </summary>
        public string operUuid { get; set; }
    }
}
