namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// Device record sent to the partner. operatiorType picks add, update or delete, and deviceType
    /// holds a numeric code, so the same record shape serves all three operations.
    /// </summary>
    public class BravotraDeviceInfoReq
    {
        /// <summary>
        /// 设备信息通用唯一编码，必传
        /// </summary>
        public string deviceUuid { get; set; }

        /// <summary>
        /// 设备综合体uuid，必传
        /// </summary>
        public string orgUuid { get; set; }

        /// <summary>
        /// 车厂uuid，由停车宝提供，非必传
        /// </summary>
        public string yardUuid { get; set; }

        /// <summary>
        /// 设备出入口uuid，由停车宝提供，非必传
        /// </summary>
        public string laneUuid { get; set; }

        /// <summary>
        /// 设备名称，非必传
        /// </summary>
        public string deviceName { get; set; }

        /// <summary>
        /// 设备型号，必传
        /// </summary>
        public string deviceModel { get; set; }

        /// <summary>
        /// 备注，非必传
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 数据来源，非必传
        /// </summary>
        public string dataSource { get; set; }

        /// <summary>
        /// 1.车辆自动识别设备，2.闸道机，3.两端道闸，必传
        /// </summary>
        public int deviceType { get; set; }

        /// <summary>
        ///数据操作标识1:新增,2:更新,3:删除,必传
        /// </summary>
        public int operatiorType { get; set; }

        /// <summary>
        /// 车厂编码设备属性,可以不传
        /// </summary>
        public string factoryCode { get; set; }
    }
}
