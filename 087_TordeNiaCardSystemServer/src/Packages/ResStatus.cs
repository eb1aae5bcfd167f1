namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// Status byte of a reply package; 0 is a normal reply (as the X22.. replies set Status = 0x00).
    /// </summary>
    public enum ResStatus : byte
    {
        Normal = 0
    }
}
