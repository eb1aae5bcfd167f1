namespace PELVOTO.Charge.Default
{
    /// <summary>
    /// Park_Recharge.BuildType codes written for a stored-value card (1 top-up, 2 payment, 3 reversal); kept as
    /// int constants so the value goes into the row as a number.
    /// </summary>
    public static class StorableActionType
    {
        public const int 消费 = 2;
    }
}
