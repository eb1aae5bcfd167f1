namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// Converts between Package objects and wire bytes or text.
    /// </summary>
    public partial interface IPack
    {
    }
}
