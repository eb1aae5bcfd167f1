namespace tordenia.os.Custom.CaldaFen
{
    /** 查询临停费用 请求 */
    public class QueryTemporaryFeeRequest
    {
        /** 停车场业务系统流水号 */
        public string serial { get; set; }         
        /** 车牌 */
        public string plate { get; set; }
    }
    /** 查询出口车牌 请求 */
    public class QueryExitPlateRequest
    {
        /** 停车场业务系统流水号 */
        public string serial { get; set; }
        /** 出口编号;出口编号由用户自定义，与通道名称无强制性关系 */
        public string exit { get; set; }
    }
}
