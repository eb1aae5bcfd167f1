namespace tordenia.os.Pub.MonDeviceStatusInfo
{
    /// <summary>
    /// Plain holder for one device status entry. A picture can come as raw bytes in ImgData, as a
    /// path in ImgPath, or both; neither is required, and either may be null.
    /// </summary>
    public partial class MonDeviceStatusInfoModel
    {
 
    }
}
