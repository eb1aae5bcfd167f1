namespace TordeNia.Common.Log
{
    /// <summary>
    /// Log level; Logger filters on this order (DEBUG &lt; INFO &lt; WARN &lt; ERROR).
    /// </summary>
    public enum LogType
    {
        DEBUG,
        INFO,
        WARN,
        ERROR
    }
}
