/*
 * Builds the body for uploading a car park's free-space count. ValnotoUploadParkingState wraps a
 * ValnotoUploadParkingModel under the JSON key "params". The model's From method fills park id,
 * free spaces and timestamp from config, the real-time stall info and the clock.
 */
using System;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Valnoto
{
    [DataContract]
    public class ValnotoUploadParkingState : ValnotoRequest
    {

        /// <summary>
        /// Left null by the constructor; callers must assign Params, or the "params" key is
        /// serialized as null.
        /// </summary>
        [DataMember(Name = "params")]
        private ValnotoUploadParkingModel parameters;
        public ValnotoUploadParkingModel Params
        {
            get { return this.parameters; }
            set { this.parameters = value; }
        }


        public ValnotoUploadParkingState()
            : base()
        {
        }
    }

    [DataContract]
    public class ValnotoUploadParkingModel 
    {

        [DataMember(Name = "parkId")]
        private string parkId;
        public string ParkId
        {
            get { return this.parkId; }
            set { this.parkId = value; }
        }

        [DataMember(Name = "freeParkNum")]
        private int freeParkNum;
        public int FreeParkNum
        {
            get { return this.freeParkNum; }
            set { this.freeParkNum = value; }
        }

        [DataMember(Name = "time")]
        private long time;
        public long Time
        {
            get { return this.time; }
            set { this.time = value; }
        }


        /// <summary>
        /// Null input gives null. Otherwise only Available is read from the model: ParkId comes
        /// from system.parkID in config, and Time is the current moment as a millisecond timestamp,
        /// not a time taken from the stall info.
        /// </summary>
        public static ValnotoUploadParkingModel From(AreaRealtimeStallInfo model)
        {
            if(model == null)
            {
                return null;
            }

            return new ValnotoUploadParkingModel()
            {
                ParkId = Config.Get("system.parkID"),
                FreeParkNum = model.Available,
                Time = DateUtil.GetTimestampMs(System.DateTime.Now)
            };
        }

    }


}
