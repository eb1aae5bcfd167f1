/*
 * Three enums with explicit values: certification method, entrance event and person type.
 */
namespace tordenia.os.Custom.RalraVia.Entrance
{
    /// <summary>
    /// 门禁认证方式
    /// </summary>
    public enum EntranceCertifiedTypeCode
    {
        ICCard = 1,
        Face = 2,
        /// <summary>
        /// Values jump from 2 to 12; because every number is set explicitly, members can be
        /// renamed, but changing a number changes the integer any cast produces.
        /// </summary>
        Other = 12,
    }

    /// <summary>
    /// 门禁事件类型
    /// </summary>
    public enum EntranceEventTypeCode
    {
        ResidentIn = 1,
        ResidentOut = 2,
        LesseeIn = 3,
        LesseeOut = 4,
        OtherIn = 25,
        OtherOut = 26,
        DeviceFualt = 27,
        DeviceFualtCancel = 28,
    }

    /// <summary>
    /// 门禁人员类型
    /// </summary>
    public enum EntrancePersonType
    {
        Resident = 1,
        Lessee = 2,
        Relative = 3,
        Other = 12,
    }
}
