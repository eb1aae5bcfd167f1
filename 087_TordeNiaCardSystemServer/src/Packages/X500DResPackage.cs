/*
 * Reply to the single-LED request; the constructor starts it with an empty payload.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// LED控制单灯回复帧
    /// </summary>
    public class X500DResPackage : ResPackage
    {
        public X500DResPackage()
        {
            this.Data = new byte[0];
        }
    }
}
