namespace tordenia.os.Custom.Talrato
{
    /// <summary>
    /// Values run from 1 to 7, so 0 is not a defined member.
    /// </summary>
    public enum OaDataType
    {
        OaData1 = 1,
        OaData2 = 2,
        OaData3 = 3,
        OaData4 = 4,
        OaData5 = 5,
        OaData6 = 6,
        OaData7 = 7,
    }
}
