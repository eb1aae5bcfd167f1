using TordeNia.CardSystem.Server.Packages;
using TordeNia.Common.Core;
using TordeNia.Common.Util;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Web;

namespace ALROREN.Monitor.TalraViaQRCode
{
    public class TalraviaOpenCode
    { 
        public bool IsUrl { get; set; }  
        public string SsmUrl { get; set; }  
        public string openId { get; set; }
        public string sbbh { get; set; }
        public string time { get; set; }
        public string type { get; set; }
    }
}
