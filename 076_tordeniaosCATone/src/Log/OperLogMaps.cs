namespace tordenia.os.CATone.Log
{
    /// <summary>
    /// 操作日志的操作类型（LogID2），同 CATConstants.OPER_TYPE_*
    /// </summary>
    public enum OperTypeMap
    {
        DELETE = 0x02,
    }

    /// <summary>
    /// 操作日志的操作结果（OperResult）：成功 1，失败 0，同 AreaBusiness/SubSystemInfoBusiness 所记
    /// </summary>
    public enum OperResultMap
    {
        COMMON_FAILURE = 0,
        SUCCESS = 1,
    }
}
