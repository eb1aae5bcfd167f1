/*
 * Data-contract message that carries a licence plate and a time, serialized under the keys carNum
 * and time.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor
{
    [DataContract]
    public class LandedorUnlockWarning
    {
        [DataMember(Name = "carNum")]
        public string LicensePlate { get; set; }

        [DataMember(Name = "time")]
        public string Time { get; set; }

        public LandedorUnlockWarning()
        {
        }

        public LandedorUnlockWarning(string licensePlate, DateTime time)
        {
            this.LicensePlate = licensePlate;
            // The time is kept as text, in whatever format Util.DateUtil.Format produces.
            this.Time = Util.DateUtil.Format(time);
        }
    }
}
