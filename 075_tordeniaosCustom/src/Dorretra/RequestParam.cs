namespace tordenia.os.Custom.Dorretra
{
    /// <summary>
    /// 参数组基类: the parameter groups a RequestModel carries derive from it
    /// </summary>
    public class RequestParam
    {
    }
}
