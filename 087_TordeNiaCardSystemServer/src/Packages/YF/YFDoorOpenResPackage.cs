/*
 * Response to the remote door-open request, and its data payload is a plain string.
 */
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFDoorOpenResPackage : YFResPackage<string>
    {
        public override string GetPackageName()
        {
            return "远程开门";
        }
    }
}
