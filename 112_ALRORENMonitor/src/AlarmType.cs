namespace ALROREN.Monitor
{
    /// <summary>
    /// Alarm codes kept per card; NoRight is the open mode 277 logged after three swipes without right.
    /// </summary>
    public enum AlarmType
    {
        NoRight = 277
    }
}
