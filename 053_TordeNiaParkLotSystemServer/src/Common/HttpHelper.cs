// TordeNia.ParkLotSystem.Common.Http.HttpHelper: the name the server's CaCenter upload gives to 083's TordeNia.Common.HttpHelper.
namespace TordeNia.ParkLotSystem.Common.Http
{
    public class HttpHelper : TordeNia.Common.HttpHelper
    {
    }
}
