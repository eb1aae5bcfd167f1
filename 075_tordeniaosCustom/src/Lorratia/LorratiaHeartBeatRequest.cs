/*
 * Heartbeat request carrying the park code and the client's local time under the keys park_code
 * and park_client_time.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Lorratia
{
    [DataContract]
    public class LorratiaHeartBeatRequest
    {
        private string parkCode;
        private string parkClientTime;

        [DataMember(Name = "park_code")]
        public string ParkCode
        {
            get { return parkCode; }
            set { parkCode = value; }
        }

        [DataMember(Name = "park_client_time")]
        public string ParkClientTime
        {
            get { return parkClientTime; }
            set { parkClientTime = value; }
        }

        /// <summary>
        /// Both values are captured at construction, so an instance reused later still reports its
        /// creation time; the clock is the machine's local time in 24-hour form.
        /// </summary>
        public LorratiaHeartBeatRequest()
        {
            this.ParkCode = LorratiaConfig.ParkCode;
            this.ParkClientTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
