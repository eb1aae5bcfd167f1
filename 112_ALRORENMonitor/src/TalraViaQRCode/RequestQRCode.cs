/*
 * DataContract request for command 2000, carrying a visitor-machine serial number under member
 * name Sbbh, with AppID preset in the constructor.
 */
using System.Runtime.Serialization;

namespace ALROREN.Monitor.TalraViaQRCode
{
    [DataContract]
    public class RequestQRCode : RequestBase
    {
        public RequestQRCode()
        {
            Cmd = "2000";
            AppID = "YOUR_APP_ID";
        }

        /// <summary>
        /// 访客机序列号
        /// </summary>
        [DataMember(Name = "Sbbh")]
        public string Sbbh { get; set; }
    }
}
