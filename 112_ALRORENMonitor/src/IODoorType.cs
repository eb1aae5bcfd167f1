namespace ALROREN.Monitor
{
    /// <summary>
    /// Open mode written with an in/out record of a QR (0x2281) read. Held nowhere else in the
    /// tree; the number is an assumption (the names of the modes live in Sys_TypeList 'AcssOpenMode').
    /// </summary>
    public enum IODoorType
    {
        DoorAccessCardRecord = 1
    }
}
