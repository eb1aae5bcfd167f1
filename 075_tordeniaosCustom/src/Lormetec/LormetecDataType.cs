namespace tordenia.os.Custom.Lormetec
{
    /// <summary>
    /// 上传数据的类型：其名称作为事件Id的前缀，区分同一序号的不同数据
    /// </summary>
    public enum LormetecDataType
    {
        /// <summary>
        /// 中央收费（入场收费）数据
        /// </summary>
        CarInChargeCenter,
        /// <summary>
        /// 出场收费明细数据
        /// </summary>
        CarOutDetail,
    }
}
