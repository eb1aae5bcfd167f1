namespace TordeNia.CardSystem.Server.Packages.YF
{
    /// <summary>
    /// HTTP method a YF request package is sent with (YFReqPackage.SendCmd switches on it).
    /// </summary>
    public enum HttpType
    {
        Get,
        Post,
        Put,
        Delete
    }
}
