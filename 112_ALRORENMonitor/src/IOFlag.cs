namespace ALROREN.Monitor
{
    /// <summary>
    /// Direction of a door: 1 entry, 2 exit.
    /// </summary>
    public enum IOFlag
    {
        In = 1,
        Out = 2
    }
}
