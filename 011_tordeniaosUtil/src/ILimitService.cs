namespace tordenia.os.Util
{
    /// <summary>
    /// 受限服务：实现此接口的服务在服务端模式下只接受已登记应用的调用(见 MessageInspector、AppUserUtil.ValidateAppUserOnServer)
    /// </summary>
    public interface ILimitService
    {
    }
}
