// TEMP until 087 builds its Dog/DogHelper.cs again (it stays out there while DogInfo waits for TordeNia.Common.DateUtil):
// the same key read as 087's DogHelper.Read, through the dongle stand-in, which always refuses. Delete this file then.
namespace TordeNia.CardSystem.Server.Dog
{
    using ATLComLib;

    internal static class DogHelper
    {
        public static string Read()
        {
            ICSoftDog cSoftDog = new CSoftDog();
            string str = null;
            cSoftDog.ReadString(ref str);
            if (string.IsNullOrEmpty(str))
            {
                System.Threading.Thread.Sleep(300);
                cSoftDog.ReadString(ref str);
            }
            return str;
        }
    }
}
