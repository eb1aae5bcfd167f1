namespace tordenia.WSConsole
{
    /// <summary>
    /// Command IDs ClientCommunicatorDortaviaYs tests (written for this build; 23 is HstConfirmDataResPackage.PACKAGE_TYPE).
    /// </summary>
    static class CommandID
    {
        public const int HstConfirm = 23;
    }

    /// <summary>
    /// Response types of a data confirmation (1-4 as ClientCommunicatorHst reads them; SysCheck's number is not in the tree, taken next in order).
    /// </summary>
    enum ResponseType : byte
    {
        ParkEnter = 1,
        ParkLeave = 2,
        ParkingSpot = 3,
        ChargeSysStatus = 4,
        SysCheck = 5
    }

    /// <summary>
    /// Values of Config.SystemStatus (system.status); 1 is the station system, as ClientCommunicatorHst tests it.
    /// </summary>
    static class SystemStatus
    {
        public const int Station = 1;
    }
}
