namespace tordenia.os.Park.SignedInfo
{
    /// <summary>
    /// 车辆备案信息接口。
    /// </summary>
    public partial interface CarSignedInfoDao
    {
    }
}
