/*
 * Builds the exit record reported to the platform from a leave-history row. The constructor fills
 * the parking identity and lot counts from PelsarexConfig. From then fills the plate, colour code,
 * channel, exit time, order number and free-lot count from the model. Configuration is read when
 * the object is built, so each instance keeps the values current at that moment.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;

namespace tordenia.os.Custom.Pelsarex
{
    /// <summary>
    /// Vehicle exit record sent to the platform ("/CarOut"): the same fields as the entry record
    /// (PelsarexCarInData), filled from the exit; parking identity and lot totals come from configuration.
    /// </summary>
    [DataContract]
    public class PelsarexCarOutData
    {
        [DataMember(Name = "accessId")]
        public string AccessId { get; set; }

        [DataMember(Name = "park_no")]
        public string ParkNo { get; set; }

        [DataMember(Name = "plate")]
        public string Plate { get; set; }

        [DataMember(Name = "plate_color")]
        public int PlateColor { get; set; }

        [DataMember(Name = "vehicle_type")]
        public int VehicleType { get; set; }

        /// <summary>
        /// Because EmitDefaultValue is false, owner_name is left out of the output while it is
        /// null, and From never sets it.
        /// </summary>
        [DataMember(Name = "owner_name", IsRequired = false, EmitDefaultValue = false)]
        public string OwnerName { get; set; }

        [DataMember(Name = "channel_name")]
        public string ChannelName { get; set; }

        [DataMember(Name = "io_time")]
        public string IoTime { get; set; }

        [DataMember(Name = "order_no")]
        public string OrderNo { get; set; }

        [DataMember(Name = "io_pic")]
        public string IoPic { get; set; }

        [DataMember(Name = "total_lot")]
        public int TotalLot { get; set; }

        [DataMember(Name = "free_lot")]
        public int FreeLot { get; set; }

        /// <summary>
        /// public_total_lot and public_free_lot are left out when they are 0, so a lot configured
        /// without public spaces sends neither field.
        /// </summary>
        [DataMember(Name = "public_total_lot", IsRequired = false, EmitDefaultValue = false)]
        public int PublicTotalLot { get; set; }

        [DataMember(Name = "public_free_lot", IsRequired = false, EmitDefaultValue = false)]
        public int PublicFreeLot { get; set; }

        public PelsarexCarOutData()
        {
            this.AccessId = PelsarexConfig.AccessID;
            this.ParkNo = PelsarexConfig.ParkNo;
            this.TotalLot = PelsarexConfig.TotalLot;
            this.PublicTotalLot = PelsarexConfig.PublicTotalLot;
            this.PublicFreeLot = PelsarexConfig.PublicFreeLot;
        }

        /// <summary>
        /// Returns null when there is no model or no HZuId, the order number the entry was reported under.
        /// </summary>
        public static PelsarexCarOutData From(HstParkLeaveModel model)
        {
            if (model == null || string.IsNullOrEmpty(model.HZuId))
            {
                return null;
            }
            // The object initializer runs after the constructor, so the configured fields stay as
            // the constructor set them. Only the listed fields come from the model, and
            // vehicle_type is always 0.
            return new PelsarexCarOutData()
            {
                Plate = model.CarNumber,
                PlateColor = PelsarexUtil.GetPlateColorCode(model.PlateColor),
                VehicleType = 0,
                ChannelName = model.ControllerNo,
                IoTime = DateUtil.Format(DateUtil.FromLongText(model.ActTime)),
                OrderNo = model.HZuId,
                FreeLot = Convert.ToInt32(model.TotRemainNum),
            };
        }
    }
}
