/*
 * Request packet carrying ParkNo, PlateNo and a Data token through the common JsonPacket contract;
 * each is a plain get/set property that starts at null and is stored as assigned, without
 * validation.
 */
using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    /// <summary>
    /// 请求json包
    /// </summary>
    public class ZaltavoReqBaseJsonPacket : JsonPacket
    {
        /// <summary>
        /// ParkNo
        /// </summary>
        private string _parkNo = null;
        public string ParkNo
        {
            get { return _parkNo; }
            set { _parkNo = value; }
        }

        /// <summary>
        /// PlateNo
        /// </summary>
        private string _plateNo = null;
        public string PlateNo
        {
            get { return _plateNo; }
            set { _plateNo = value; }
        }

        /// <summary>
        ///  Data json数据
        /// </summary>
        private JToken _data = null;
        /// <summary>
        /// The token reference is kept as given, so later changes a caller makes to the same JToken
        /// show through Data.
        /// </summary>
        public override JToken Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// 把包转换成json数据
        /// </summary>
        public override JObject ToJObject()
        {
            var jObject = new JObject();
            return jObject;
        }
    }
}
