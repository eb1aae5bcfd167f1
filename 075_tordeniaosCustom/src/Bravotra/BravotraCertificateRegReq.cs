namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// Certificate registration record for UploadCertificatesReg. It is serialised with Json.NET
    /// using these property names exactly, so renaming a property changes the JSON field the
    /// platform receives. The type code and type name are sent separately, so both must be filled
    /// and must agree.
    /// </summary>
    public class BravotraCertificateRegReq
    {
        /// <summary>
        /// 证件唯一标识
        /// </summary>
        public string certificateUuid { get; set; }
        /// <summary>
        /// 企业唯一标识
        /// </summary>
        public string orgUuid { get; set; }
        /// <summary>
        /// 园区唯一标识
        /// </summary>
        public string yardUuid { get; set; }
        /// <summary>
        /// 厂区代号
        /// </summary>
        public string factoryCode { get; set; }
        /// <summary>
        /// 数据来源
        /// </summary>
        public string dataSource { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public int operatiorType { get; set; }
        /// <summary>
        /// 人员唯一标识
        /// </summary>
        public string personUuid { get; set; }
        /// <summary>
        /// 证件号码
        /// </summary>
        public string certificateNo { get; set; }
        /// <summary>
        /// 证件类型编号
        /// </summary>
        public int certificateTypeValue { get; set; }
        /// <summary>
        /// 证件类型名称
        /// </summary>
        public string certificateTypeText { get; set; }
        /// <summary>
        /// 车牌号码
        /// </summary>
        public string vehicleNo { get; set; }
        /// <summary>
        /// 车辆类型
        /// </summary>
        public string vehicleType { get; set; }
        /// <summary>
        /// 车辆品牌
        /// </summary>
        public string vehicleBrand { get; set; }
        /// <summary>
        /// 车辆颜色
        /// </summary>
        public string vehicleColor { get; set; }
        /// <summary>
        /// 车辆排放标准
        /// </summary>
        public string vehicleEmissions { get; set; }
        /// <summary>
        /// 操作人唯一标识
        /// </summary>
        public string operUuid { get; set; }
        /// <summary>
        /// 操作人名
        /// </summary>
        public string operName { get; set; }

    }
}
