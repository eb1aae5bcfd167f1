using tordenia.os.Park.Car;

namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// Lock or unlock request for the Bravotra platform; lockUuiud is not filled by FromLockCarModel.
    /// </summary>
    public class BravotraLockCarReq
    {
        /// <summary>
        /// 车锁设备机身码
        /// </summary>
        public string lockUuiud { get; set; }
        /// <summary>
		/// 机构编码
        /// </summary>
		public string orgUuid { get; set; }

        /// <summary>
		/// 停车场编码
        /// </summary>
		public string yardUuid { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
		public string plateNo { get; set; }
        /// <summary>
		/// 锁车状态：0锁定，1解锁
        /// </summary>
		public int operationStatus { get; set; }
        /// <summary>
        /// 执行类型：0锁车成功，1解锁成功锁车
        /// </summary>
		public int operationType { get; set; }

        /// <summary>
        /// 发送时间
        /// </summary>
		public long sendTime { get; set; }
        /// <summary>
        /// 厂编
        /// </summary>
		public string factoryCode { get; set; }
        /// <summary>
        /// 数据来源
        /// </summary>
		public string dataSource { get; set; }

        /// <summary>
        /// Maps a local lock record; organisation, yard and factory fields come from BravotraConfig,
        /// not from the model.
        /// </summary>
        public void FromLockCarModel(LockCarModel model)
        {
            this.orgUuid = BravotraConfig.ParkOrgGuuid;
            this.yardUuid = BravotraConfig.ParkId;
            this.plateNo = model.LicensePlate;
            // Shifts the local status down by one, e.g. Status 1 becomes 0 and Status 2 becomes 1;
            // Status 0 would give -1.
            this.operationStatus = model.Status - 1;
            // Status 0 yields type 1; every other status yields 0.
            this.operationType = model.Status == 0 ? 1 : 0;
            // Sends DateTime ticks (100-nanosecond units since year 1), not a Unix timestamp.
            this.sendTime = model.ConfirmDate.Ticks;
            this.factoryCode = BravotraConfig.FactoryCode;
            this.dataSource = BravotraConfig.FactoryName;
        }
    }
}
