using TordeNia.CardSystem.Server.Packages;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Web;

namespace ALROREN.Monitor.TalraViaQRCode
{
    public partial class TalraviaOpenCode
    {
    }
}
