namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// Controller's reply to the 0x2102 system settings download; its arrival is the acknowledgement.
    /// </summary>
    public class X2102ResPackage : ResPackage
    {
    }
}
