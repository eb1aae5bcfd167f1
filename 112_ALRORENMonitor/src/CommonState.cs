namespace ALROREN.Monitor
{
    /// <summary>
    /// Running (map) state of a controller room: 1 armed, 2 disarmed, 3 normal, 10 closed.
    /// </summary>
    public enum CommonState
    {
        Armed = 1,
        Disarmed = 2,
        Normal = 3,
        Close = 10
    }
}
