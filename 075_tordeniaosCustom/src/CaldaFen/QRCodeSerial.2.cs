namespace tordenia.os.Custom.CaldaFen
{
    /// <summary>
    /// 二维码主要字段定义
    /// </summary>
    public partial class QRCodeSerial
    {
    }
}
