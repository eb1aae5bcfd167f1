namespace ALROREN.AM.Monitor.Services
{
    /// <summary>
    /// Notice kinds, stored as Pub_MonNotice.Type.
    /// </summary>
    public enum NoticeType
    {
        // Pub_MonNotice.Type: 0 and 1 are what 005's device status writes (abnormal, alarm); 2 is taken for control notices
        Abnormal = 0,
        Alarm = 1,
        Control = 2
    }
}
