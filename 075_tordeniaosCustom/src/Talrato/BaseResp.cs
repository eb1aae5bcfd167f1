namespace tordenia.os.Custom.Talrato
{
    /// <summary>
    /// Common reply fields; derived types add data.
    /// </summary>
    public class DataResp
    {
        /// <summary>
        /// 状态码
        /// </summary>
        public int code { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string msg { get; set; }
    }

    public class OaDataResp : DataResp
    {
        /// <summary>
        /// 数据
        /// </summary>
        public OaData data { get; set; }
    }

    /// <summary>
    /// Each list carries one kind of parameter set from the response, for example list5 holding the
    /// segmented billing rules.
    /// </summary>
    public class OaData
    {
        /// <summary>
        /// 本地运行工作计划
        /// </summary>
        public System.Collections.Generic.List<OaData1Model> list1 { get; set; }

        /// <summary>
        /// 停车场参数
        /// </summary>
        public System.Collections.Generic.List<OaData2Model> list2 { get; set; }

        /// <summary>
        /// 临停运营信息
        /// </summary>
        public System.Collections.Generic.List<OaData3Model> list3 { get; set; }
        /// <summary>
        /// 月租户播放信息
        /// </summary>
        public System.Collections.Generic.List<OaData4Model> list4 { get; set; }
        /// <summary>
        /// 分段计费规则
        /// </summary>
        public System.Collections.Generic.List<OaData5Model> list5 { get; set; }
        /// <summary>
        /// 实用状态策略
        /// </summary>
        public System.Collections.Generic.List<OaData6Model> list6 { get; set; }
        /// <summary>
        /// 免费时长策略
        /// </summary>
        public System.Collections.Generic.List<OaData7Model> list7 { get; set; }
    }

    /// <summary>
    /// Vehicle in/out request; interfaceCode selects the remote interface and data holds one or
    /// more records.
    /// </summary>
    public class CarInOutReq
    {
        /// <summary>
        /// 接口名
        /// </summary>
        public string interfaceCode { get; set; }

        /// <summary>
        /// 请求参数
        /// </summary>
        public System.Collections.Generic.List<CarInOutModel> data { get; set; }
    }
}
