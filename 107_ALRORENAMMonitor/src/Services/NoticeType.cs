namespace ALROREN.AM.Monitor.Services
{
    /// <summary>
    /// Notice kinds; Alarm is the only value, stored as 1.
    /// </summary>
    public enum NoticeType
    {
        Alarm = 1
    }
}
