/*
 * Data contract pairing a plate number with an entry time stored as a 64-bit integer whose decimal
 * digits follow yyyyMMddHHmmss, so the last six digits give hours, minutes and seconds.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.InOut
{
    [DataContract]
    public class ParkingData
    {
        private string carLicense;
        /// <summary>
        /// Int64 is needed because fourteen digits exceed the range of Int32.
        /// </summary>
        private Int64 inTime;
        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "carLicense")]
        public string CarLicense
        {
            set { carLicense = value; }
            get { return carLicense; }
        }
        /// <summary>
        /// 进场时间(值是yyyyMMddHHmmss)获取的时间
        /// </summary>
        [DataMember(Name = "inTime")]
        public Int64 InTime
        {
            set { inTime = value; }
            get { return inTime; }
        }
    }
}
