/*
 * Request body whose JSON keys come from the data-member names; the constructor fills sign, area
 * code and park name from shared helpers and config, and leaves Seats for the caller.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace tordenia.os.Custom.AlriRex
{
    [DataContract]
    public class ParkSeatsRequest
    {
        [DataMember(Name = "areaCode")]
        public string AreaCode { get; set; }
        [DataMember(Name = "parkType")]
        public string ParkType { get; set; }
        [DataMember(Name = "parkName")]
        public string ParkName { get; set; }
        [DataMember(Name = "seats")]
        public string Seats { get; set; }
        [DataMember(Name = "sign")]
        public string Sign { get; set; }

        public ParkSeatsRequest()
        {
            Sign = AlriRexUtil.GetSign();
            AreaCode = AlriRexConfig.AreaCode;
            // The park name is URL-encoded with the GB2312 code page before serialization, so the
            // JSON carries encoded text rather than the raw name.
            ParkName = HttpHelper.UrlEncode(AlriRexConfig.ParkName, Encoding.GetEncoding("GB2312"));
            ParkType = "";
        }
    }
}
