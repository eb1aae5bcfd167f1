namespace tordenia.os.Park.ParkBlackList
{
    /// <summary>
    ///  车场黑名单信息接口。
    /// </summary>
    public partial interface ParkBlackListDao
    {
    }

}
