namespace tordenia.os.Pub.MonDeviceType
{
    /// <summary>
    /// 监控设备类型
    /// </summary>
    public partial class MonDeviceTypeModel
    {
    }
}
