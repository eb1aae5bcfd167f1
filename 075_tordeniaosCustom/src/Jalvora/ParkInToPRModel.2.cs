using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Util;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Jalvora
{
    [DataContract]
    public class ParkInToPRModel
    {
        [DataMember(Name = "carNum")]
        public string CarNum { get; set; }

        [DataMember(Name = "colour")]
        public string Color { get; set; }

        [DataMember(Name = "startTime")]
        public string InTime { get; set; }

        [DataMember(Name = "parkId")]
        public string ParkId { get; set; }

        [DataMember(Name = "parkName")]
        public string ParkName { get; set; }

        [DataMember(Name = "carType")]
        public string CarType { get; set; }

        [DataMember(Name = "channelId")]
        public string ChannelId { get; set; }

        [DataMember(Name = "channelName")]
        public string ChannelName { get; set; }

        [DataMember(Name = "channelType")]
        public string ChannelType { get; set; }

        [DataMember(Name = "picture")]
        public string Picture { get; set; }

        [DataMember(Name = "abnormalType")]
        public string AbnormalType { get; set; }

        [DataMember(Name = "orderNo")]
        public string OrderNo { get; set; }

        /// <summary>
        /// Serialized under the key "from".
        /// </summary>
        [DataMember(Name = "from")]
        public string DataFrom { get; set; }

        public ParkInToPRModel()
        {
            // Every instance, including those built by From, carries the source marker "CA" unless
            // it is overwritten.
            this.DataFrom = "CA";
        }

        public static ParkInToPRModel From(HstParkEnterModel model)
        {
            // A null entry record yields null rather than an empty model, so callers must check
            // for null.
            if (model == null) return null;
            return new ParkInToPRModel()
            {
                CarNum = model.CarNumber,
                Color = "0",
                InTime = DateUtil.Format(DateUtil.FromLongText(model.ActTime)),
                ParkId = Config.Get("system.parkID"),
                ParkName = Config.Get("system.parkName"),
                CarType = string.IsNullOrEmpty(model.MonthlyCertNumber) ? "2" : "3",
                ChannelId = model.ControllerNo,
                ChannelName = model.ControllerName,
                ChannelType = "00",
                Picture = "",
                AbnormalType = "0",
                OrderNo = Convert.ToString(model.BizSn)
            };
        }
    }
}
