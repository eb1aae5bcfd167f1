/*
 * Defines the data contract for a vehicle exit event, serialized through the DataMember names
 * below. Because it derives from ObsadexParkIndataRequest, one instance carries both the base
 * request's members and the duration and payment values declared here. Every property reads and
 * writes its backing field directly, with no validation or conversion.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Web;

namespace tordenia.os.Custom.Obsadex
{
    // 进出场
    [DataContract]
    public class ObsadexParkOutdataRequest : ObsadexParkIndataRequest
    {
        /// <summary>
        /// Carries the entry fields from ObsadexParkIndataRequest and adds the parking duration and
        /// payment fields the exit event needs.
        /// </summary>
        private string lengthTime;

        /// <summary>
        /// The int payment fields start at 0, and the serializer emits default values unless told
        /// otherwise, so an unset payment goes out as 0 rather than being left out.
        /// </summary>
        private int paySource;

        private int dealAmount;

        private int payAmount;

        private int payStatus;

        /// <summary>
        /// This is a long, so it can hold values beyond the int range that limits the other payment
        /// fields.
        /// </summary>
        private long payTime;

        /// <summary>
        /// lengthTime is sent as a string exactly as the caller set it, and it is null if never
        /// assigned.
        /// </summary>
        [DataMember(Name = "lengthTime")]
        public string LengthTime
        {
            get => lengthTime;
            set => lengthTime = value;
        }

        [DataMember(Name = "paySource")]
        public int PaySource
        {
            get => paySource;
            set => paySource = value;
        }

        [DataMember(Name = "dealAmount")]
        public int DealAmount
        {
            get => dealAmount;
            set => dealAmount = value;
        }

        [DataMember(Name = "payAmount")]
        public int PayAmount
        {
            get => payAmount;
            set => payAmount = value;
        }

        [DataMember(Name = "payStatus")]
        public int PayStatus
        {
            get => payStatus;
            set => payStatus = value;
        }

        [DataMember(Name = "payTime")]
        public long PayTime
        {
            get => payTime;
            set => payTime = value;
        }
    }
}
