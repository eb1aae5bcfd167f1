namespace TordeNia.CardSystem.Server.Communicate.Udp
{
    /// <summary>
    /// Return values of a ShortUDPServiceCom.ShortUDPServiceStopReceiveMsg callback: 1 stops
    /// collecting and keeps this reply, anything else keeps it and goes on.
    /// </summary>
    public static class ShortUDPServiceComStopReceiveMsg
    {
        public const int Continue = 0;
        public const int StopAndContinue = 1;
    }
}
