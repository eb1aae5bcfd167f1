namespace ALROREN.AM.Unity
{
    /// <summary>
    /// Log Severity Type.
    /// </summary>
    public enum LogType : int
    {
        /// <summary>
        /// Power-of-two values let levels combine as bit flags.
        /// </summary>
        Fault = 1,
        Error = 2,
        Warn = 4,
        Info = 8,
        Debug = 16
    }
}
