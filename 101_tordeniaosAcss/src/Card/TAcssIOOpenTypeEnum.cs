namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// The door controller's open types (IORecordModel.OpenModeID), as the security-platform alarm upload (075 RalraVia)
    /// names them. The numbers are not in the tree: members are numbered in order of first appearance there, from 1
    /// (0 is an unset int), skipping 13, which that upload matches as a raw value beside these names.
    /// </summary>
    public enum TAcssIOOpenTypeEnum
    {
        AcssIOOpenType_InvalidCard = 1,
        AcssIOOpenType_CardDisable,
        AcssIOOpenType_NotInZone,
        AcssIOOpenType_SNAntiPassback,
        AcssIOOpenType_AntiPassback,
        AcssIOOpenType_IllegalTimeZone,
        AcssIOOpenType_Gather,
        AcssIOOpenType_VisitorCardInHand,
        AcssIOOpenType_InvalidCab,
        AcssIOOpenType_CheckCardFail,
        AcssIOOpenType_LocalMoreCheck,
        AcssIOOpenType_RemoteMoreCheck,
        AcssIOOpenType_VisitorMoreCheck = 14,
        AcssIOOpenType_UnKnownMoreCheck,
        AcssIOOpenType_Door_Button_Open,
        AcssIOOpenType_Door_Software_Open,
        AcssIOOpenType_Door_Button_Open_Always,
        AcssIOOpenType_Door_Button_Open_VisitorMode,
        AcssIOOpenType_Door_Button_Open_FireAlarm,
        AcssIOOpenType_InputAlarm,
        AcssIOOpenType_Normal,
        AcssIOOpenType_AcDisabled,
        AcssIOOpenType_Alarm_TamperSW,
        AcssIOOpenType_BreakAcDoor,
        AcssIOOpenType_Bat_FLow,
        AcssIOOpenType_ElectricLock,
        AcssIOOpenType_IllegalForce,
        AcssIOOpenType_IllegalLogic,
        AcssIOOpenType_LockAlwaysOpen,
        AcssIOOpenType_LockAlwaysOpenClose,
        AcssIOOpenType_LockCheckSelf,
        AcssIOOpenType_LockFail,
        AcssIOOpenType_SubScript,
        AcssIOOpenType_CardKeyIDErr,
        AcssIOOpenType_CardExists,
        AcssIOOpenType_VisitorFull,
        AcssIOOpenType_UnKnown,
        AcssIOOpenType_Biometric_ID_Comparator_Fail,
    }

    /// <summary>
    /// The face comparison result of a VIO record (VIORecordModel.FaceContrast): the column is a bit (004's DAL writes it
    /// as SqlDbType.Bit, the face services set it true on a match), so 0 is a failed and 1 a matched comparison.
    /// </summary>
    public enum TVIOFaceContrastModeEnum
    {
        AcssIOOpenType_FaceContrast_Fail = 0,
        AcssIOOpenType_FaceContrast_OK = 1,
    }
}
