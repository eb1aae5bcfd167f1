/*
 * Abstract IPack base: subclasses supply Pack and both byte-array UnPack overloads, and the string
 * UnPack throws NotImplementedException unless it is overridden.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public abstract class PackBase : IPack
    {
        public abstract byte[] Pack(Package data);

        public abstract Package UnPack(byte[] package);

        public abstract Package UnPack(byte[] package, ref int pos);

        public virtual Package UnPack(string message)
        {
            throw new System.NotImplementedException("未实现转换方法PackBase.UnPack");
        }
    }
}
