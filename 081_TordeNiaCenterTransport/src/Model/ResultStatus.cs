namespace TordeNia.Center.Transport.Model
{
    /// <summary>
    /// Status codes a response package carries; the handlers answer 500 when a row or image
    /// could not be stored.
    /// </summary>
    public static class ResultStatus
    {
        public const int Exception = 500;
    }
}
