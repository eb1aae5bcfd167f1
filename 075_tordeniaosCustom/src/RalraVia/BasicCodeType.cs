/*
 * Holds string keys, each with its own value, one per code category such as credential, plate,
 * alarm, parking, entrance and snap types.
 */
namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// 基础代码类型
    /// </summary>
    public static class BasicCodeType
    {
        /// <summary>
        /// These are const fields, so assemblies compiled against them embed the values; changing
        /// one requires rebuilding every caller to pick up the new text.
        /// </summary>
        public const string PersonCredentialType = "ralravia_CredentialType";
        public const string PeopleTypeCode = "ralravia_PeopleTypeCode";
        public const string CardTypeCode = "ralravia_CardTypeCode";
        public const string CarPlateTypeCode = "ralravia_PlateTypeCode";
        public const string CarTypeCode = "ralravia_CarTypeCode";
        public const string CarPlateColorCode = "ralravia_PlateColorCode";
        public const string AlarmSystemCode = "ralravia_alarm_SysCode";
        public const string AlarmEventCode = "ralravia_alarm_EventCode";
        public const string ParkingEventCode = "ralravia_park_EventCode";
        public const string EntranceEventCode = "ralravia_entr_EventCode";
        public const string EntrancePersonTypeCode = "ralravia_entr_PersonType";
        public const string EntranceCertifiedTypeCode = "ralravia_entr_CertType";
        public const string SnapTypeCode = "ralravia_SnapTypeCode";
    }
}
