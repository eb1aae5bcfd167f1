/*
 * Reply type that makes its inherited payload publicly readable through Data.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class SimpleResPackage : ResPackage
    {
        public byte[] Data
        {
            get
            {
                return base.Data;
            }
        }
    }
}
