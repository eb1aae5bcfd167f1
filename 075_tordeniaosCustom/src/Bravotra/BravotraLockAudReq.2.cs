namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// 地锁状态
    /// </summary>
    public partial class BravotraLockAudReq
    {
    }
}
