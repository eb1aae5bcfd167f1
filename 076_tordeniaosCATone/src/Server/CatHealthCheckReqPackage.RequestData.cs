/*
 * Request-side data of the health check package that a client sends to the server: park ID,
 * current time, check interval, software number and version, tariff and calendar version numbers,
 * free spaces, free-leave minutes and a Bluetooth key. Every property only reads and writes its
 * private backing field, with no checks or conversion. Only ParkID, FreeLeaveMinutes and
 * BlueSecret carry [DataMember] in this part of the class.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.CATone.Server
{
    public partial class CatHealthCheckReqPackage : ClientReqPackage
    {

        #region 请求数据块
        private int parkID;
        /// <summary>
        /// Marked for data-contract serialization; CurrentTime, CurrentCheckInterval, SoftNo,
        /// SoftVersion, TariffNo, CalendarNo and ParkAvailable carry no such attribute here.
        /// </summary>
        [DataMember]
        public int ParkID
        {
            get { return this.parkID; }
            set { this.parkID = value; }
        }

        /// <summary>
        /// Kept as a string, so this class neither enforces nor parses any date format.
        /// </summary>
        private string currentTime;

        public string CurrentTime
        {
            get { return this.currentTime; }
            set { this.currentTime = value; }
        }

        private int currentCheckInterval;
        public int CurrentCheckInterval
        {
            get { return this.currentCheckInterval; }
            set { this.currentCheckInterval = value; }
        }

        private string softNo;
        public string SoftNo
        {
            get { return this.softNo; }
            set { this.softNo = value; }
        }

        private string softVersion;
        public string SoftVersion
        {
            get { return this.softVersion; }
            set { this.softVersion = value; }
        }

        private string tariffNo;
        /// <summary>
        /// 电价版本号
        /// </summary>
        public string TariffNo
        {
            get { return this.tariffNo; }
            set { this.tariffNo = value; }
        }

        private string calendarNo;
        /// <summary>
        /// 节假日版本号 “0年年月”
        /// </summary>
        public string CalendarNo
        {
            get { return this.calendarNo; }
            set { this.calendarNo = value; }
        }

        private int parkAvailable;
        /// <summary>
        /// 停车可用位数
        /// </summary>
        public int ParkAvailable
        {
            get { return this.parkAvailable; }
            set { this.parkAvailable = value; }
        }

        private int freeLeaveMinutes;
        /// <summary>
        /// 免费离场时长(分钟)
        /// </summary>
        [DataMember]
        public int FreeLeaveMinutes
        {
            get { return this.freeLeaveMinutes; }
            set { this.freeLeaveMinutes = value; }
        }

        private string blueSecret;
        /// <summary>
        /// 蓝牙秘钥
        /// </summary>
        [DataMember(IsRequired = false)]
        public string BlueSecret
        {
            get { return this.blueSecret; }
            set { this.blueSecret = value; }
        }

#endregion
    }
}
