/*
 * Builds the params part of a parking-entry upload from a park-entry history record. Because the
 * classes are data contracts, only the members marked DataMember are serialized, under the names
 * given there. UploadParkInModel.From converts a HstParkEnterModel into this shape, filling the
 * park id from configuration and setting the plate type and car type to fixed values.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Valnoto
{
    [DataContract]
    public class ValnotoUploadParkIn : ValnotoRequest
    {
        [DataMember(Name = "params")]
        public UploadParkInModel Params { set; get; }
    }

    [DataContract]
    public class UploadParkInModel
    {
        [DataMember(Name = "parkRecordId")]
        public string ParkRecordId { set; get; }

        [DataMember(Name = "carNum")]
        public string carNum { get; set; }

        [DataMember(Name = "parkId")]
        public string ParkId { get; set; }

        [DataMember(Name = "carNumType")]
        public int CarNumType { get; set; }

        [DataMember(Name = "carType")]
        public int CarType { get; set; }

        [DataMember(Name = "inTime")]
        public long InTime { get; set; }

        [DataMember(Name = "inEntranceId")]
        public string InEntranceId { get; set; }

        /// <summary>
        /// For a null record the method returns null, so the caller needs to check for null before
        /// assigning the result to Params.
        /// </summary>
        public static UploadParkInModel From(Pub.Sync.HstParkEnter.HstParkEnterModel model)
        {
            if (model == null)
                return null;
            return new UploadParkInModel()
            {
                ParkId = Config.Get("system.parkID"),
                ParkRecordId = Convert.ToString(model.BizSn),
                carNum = model.CarNumber,
                CarNumType = 1,
                CarType = 1,
                InTime = DateUtil.GetTimestampMs(DateUtil.FromLongText(model.ActTime)),
                InEntranceId = model.HZentryNum
            };
            
        }
    }
}
