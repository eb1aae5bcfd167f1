namespace TordeNia.CardSystem.Server.Models
{
    /// <summary>
    /// Local open-mode codes of the access records. 1 card pass and 119 not on the white list are
    /// the codes SKPackageUtility.ConvertToLocalOpenMode gives; 7 password open and 256 button open
    /// as the access monitor records them. No local code for a wrong password stands anywhere, so
    /// it is numbered apart (1001) to clash with no known code.
    /// </summary>
    public enum OpenModeType
    {
        CardOpen = 1,
        PwdOpen = 7,
        IllegalCard = 119,
        KeyOpen = 256,
        WrongPassword = 1001
    }

    /// <summary>
    /// Local refusal and alarm codes of the community access records. 39 expired and 259 over the
    /// use count are the codes SKPackageUtility gives; 103 outside the open time and 260 lock
    /// forced as the access monitor records them. Codes that stand nowhere are numbered apart
    /// (1002..) to clash with no known code.
    /// </summary>
    public enum CommunityLocalOpenMode
    {
        OutofDate = 39,
        ForbidenPeriod = 103,
        ReachLimitCount = 259,
        AntiDemolitionAlarm = 260,
        EmergencyRefuse = 1002,
        ErrorTimes = 1003,
        DoorExceptionInClose = 1004
    }
}
