namespace tordenia.os.Gate.Card
{
    /// <summary>
    /// The gate controller's open types (GateIORecordModel.OpenMode), as the security-platform alarm upload (075 RalraVia)
    /// names them. The numbers are not in the tree: members are numbered in order of first appearance there, from 1
    /// (0 is an unset int), skipping 10 and 12, which GateIORecordModel names as card-reader passage and multi-check.
    /// </summary>
    public enum EnumIOOpenType
    {
        InvalidCard = 1,
        SNAntiPassback,
        AntiPassback,
        IllegalTimeZone,
        GroupAntiPassback,
        NoPermission,
        LockCheckSelf,
        IntelligentLockFail,
        ExpireCard,
        CardKeyIDErr = 11,
        VisitorOverTime = 13,
        VisitorSwipeCard,
        DoorButtonOpen,
        RemoteOpen,
        ConstantOpenByButton,
        ConstantOpenByCard,
        FireOpen,
        InputAlarm,
        OpenOvertime,
    }
}
