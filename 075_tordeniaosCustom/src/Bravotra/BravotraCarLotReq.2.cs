namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// 停车场中心向外双方推送车辆进离场数据-请求参数模型
    /// </summary>
    public  class BravotraCarLotReq
    {

        /// <summary>
        /// Property names are lower camel case as they stand, so default JSON serialization emits
        /// them as keys without attributes.
        /// </summary>
        public string lotUuid { get; set; }
        public string orgUuid { get; set; }
        public string yardUuid { get; set; }
        public int lotTypeValue { get; set; }
        public string lotTypeText { get; set; }
        public string lotNo { get; set; }
        public string personUuid { get; set; }

        public string factoryCode { get; set; }
        public string dataSource { get; set; }

        /// <summary>
        /// 4表示缴费
        /// 5是进行数据搬运首次加载，6是下载单进出数据
        /// </summary>
        public int operatiorType { get; set; }

    }
}
