/*
 * Data contract for one vehicle in/out event, made of a plate, a formatted time string and a
 * status string. STATUS_IN and STATUS_OUT are the provided status values. The three-argument
 * constructor converts the DateTime to text through DateUtil.Format at construction.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Landedor
{
    [DataContract]
    public class LandedorParkInOut
    {
        public const string STATUS_IN = "IN";
        public const string STATUS_OUT = "OUT";

        /// <summary>
        /// The wire key for the plate is "plant", and serialization uses that name.
        /// </summary>
        [DataMember(Name = "plant")]
        private string licensePlate;
        public string LicensePlate
        {
            get { return this.licensePlate; }
            set { this.licensePlate = value; }
        }

        [DataMember(Name = "time")]
        private string time;
        public string Time
        {
            get { return this.time; }
            set { this.time = value; }
        }

        [DataMember(Name = "status")]
        private string status;
        public string Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        public LandedorParkInOut()
        {
        }

        public LandedorParkInOut(string licensePlate, DateTime time, string status)
        {
            LicensePlate = licensePlate;
            // The time is stored only as formatted text, so the original DateTime is not kept on
            // the object.
            Time = DateUtil.Format(time);
            Status = status;
        }
    }
}
