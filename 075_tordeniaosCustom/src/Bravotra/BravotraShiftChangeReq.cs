namespace tordenia.os.Custom.Bravotra {
    /// <summary>
    /// 交接班信息请求
    /// </summary>
    public class BravotraShiftChangeReq
    {
        /// <summary>
        /// 交接班流水号
        /// </summary>
        public string shiftUuid { get; set; }

        /// <summary>
        /// 机构编码
        /// </summary>
        public string orgUuid { get; set; }

        /// <summary>
        /// 停车场编码
        /// </summary>
        public string yardUuid { get; set; }

        /// <summary>
        /// 合作方编码
        /// 临停收费系统提供
        /// </summary>
        public string factoryCode { get; set; }

        /// <summary>
        /// 数据来源
        /// 临停收费系统提供
        /// </summary>
        public string dataSource { get; set; }

        /// <summary>
        /// 操作类型
        /// 10新增 11修改 12删除
        /// </summary>
        public int operatiorType { get; set; }

        /// <summary>
        /// 车道主键
        /// </summary>
        public string laneUuid { get; set; }

        /// <summary>
        /// 当班操作员ID
        /// </summary>
        public string currentOperUuid { get; set; }

        /// <summary>
        /// 当班操作员姓名
        /// </summary>
        public string currerntOperName { get; set; }

        /// <summary>
        /// 接班操作员ID
        /// </summary>
        public string takeOverOperUuid { get; set; }

        /// <summary>
        /// 接班操作员姓名
        /// </summary>
        public string takeOverOperName { get; set; }

        /// <summary>
        /// 当班开始时间
        /// 格式：时间戳（秒）
        /// </summary>
        public long workTimeBtime { get; set; }

        /// <summary>
        /// 当班时长
        /// 停车时长（单位：秒）
        /// </summary>
        public long shiftWorkTime { get; set; }

        /// <summary>
        /// 总金额
        /// 本班次总金额（单位：分）
        /// </summary>
        public int totalMoney { get; set; }

        /// <summary>
        /// 实收金额
        /// 本班次实收金额（单位：分）
        /// </summary>
        public int actualMoney { get; set; }

        /// <summary>
        /// 免费金额
        /// 本班次免费金额（单位：分）
        /// </summary>
        public int freeMoney { get; set; }

        /// <summary>
        /// 减免金额（单位：分）
        /// </summary>
        public int deductibleMoney { get; set; }

        /// <summary>
        /// 手动开闸次数
        /// </summary>
        public int manualOpenGateNum { get; set; }

        /// <summary>
        /// 非法开闸次数
        /// </summary>
        public int illegalOpenGateNum { get; set; }

        /// <summary>
        /// 入场车数
        /// </summary>
        public int inVehicleNum { get; set; }

        /// <summary>
        /// 离场车数
        /// </summary>
        public int outVehicleNum { get; set; }
    }
}
