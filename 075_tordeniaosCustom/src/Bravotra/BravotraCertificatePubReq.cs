namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// Request body for a permit issue notice. Property names are the wire field names, so they
    /// must not be renamed.
    /// </summary>
    public class BravotraCertificatePubReq
    {
        /// <summary>
        /// 证件发行通知流水ID
        /// 临停收费系统提供
        /// </summary>
        public string certificateReleaseUuid { get; set; }
        /// <summary>
        /// 证件流水号
        /// 临停收费系统提供
        /// </summary>
        public string certificateUuid { get; set; }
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
        /// </summary>
        public string factoryCode { get; set; }
        /// <summary>
        /// 数据来源
        /// </summary>
        public string dataSource { get; set; }
        /// <summary>
        /// 操作类型  10 新增  11 修改  12 删除
        /// </summary>
        public int operatiorType { get; set; }
        /// <summary>
        /// 有效开始时间
        /// </summary>
        public long beginTime { get; set; }
        /// <summary>
        /// 有效结束时间
        /// </summary>
        public long endTime { get; set; }
        /// <summary>
        /// 计费类别id  
        /// 临停收费系统提供 
        /// </summary>
        public string billingCategoryRid { get; set; }
        /// <summary>
        /// 计费类别名称  
        /// 临停收费系统提供 
        /// </summary>
        public string billingCategoryName { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        public string regAutoPlate { get; set; }
        /// <summary>
        /// 证件类型值
        /// 临停收费系统提供
        /// </summary>
        public int certificateTypeValue { get; set; }
        /// <summary>
        /// 证件类型名称
        /// 临停收费系统提供
        /// </summary>
        public string certificateTypeText { get; set; }
    }
}
