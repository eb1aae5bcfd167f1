/*
 * Serializable holder of QR open-code fields: openId, sbbh, time, type, an IsUrl flag and SsmUrl.
 */
using System;

namespace ALROREN.Monitor.TalraViaQRCode
{
    [Serializable]
    public class TalraviaOpenCode
    {
        public bool IsUrl { get; set; }
        public string openId { get; set; }
        public string sbbh { get; set; }
        public string time { get; set; }
        public string type { get; set; }
        public string SsmUrl { get; set; }
    }
}
