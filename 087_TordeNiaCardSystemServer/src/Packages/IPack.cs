namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// Converts between Package objects and wire bytes or text.
    /// </summary>
    public interface IPack
    {
        byte[] Pack(Package data);
        Package UnPack(byte[] package);
        Package UnPack(byte[] package, ref int pos);
        Package UnPack(string message);
    }
}
