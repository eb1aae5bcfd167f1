using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.CATone.Server
{
    public class CatHealthCheckReqPackage : ClientReqPackage
    {
        /// <summary>
        /// Command identifier that marks a body as this heartbeat request.
        /// </summary>
        public const int PACKAGE_TYPE = 0x1002;

        #region 请求数据块
        private int parkID;
        [DataMember]
        public int ParkID
        {
            get { return this.parkID; }
            set { this.parkID = value; }
        }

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

        public override string GetPackageName()
        {
            return "心跳检查请求";
        }

        /// <summary>
        /// Reads the fixed layout from offset 0; a body shorter than the 64 bytes required up to
        /// ParkAvailable cannot be fully read.
        /// </summary>
        public override void SetBody(byte[] body)
        {
            int offset = 0;
            this.ParkID = ExternalBitConverter.ToInt32(body, offset);
            offset += 4;
            // CurrentTime takes a fixed 14-byte slot; each string field advances the offset by its
            // full declared width whatever the text length.
            this.CurrentTime = ExternalBitConverter.ToString(body, offset, 14);
            offset += 14;
            this.CurrentCheckInterval = ExternalBitConverter.ToInt32(body, offset);
            offset += 4;
            this.SoftNo = ExternalBitConverter.ToString(body, offset, 8);
            offset += 8;
            this.SoftVersion = ExternalBitConverter.ToString(body, offset, 16);
            offset += 16;
            this.TariffNo = ExternalBitConverter.ToString(body, offset, 8);
            offset += 8;
            this.CalendarNo = ExternalBitConverter.ToString(body, offset, 6);
            offset += 6;
            this.ParkAvailable = ExternalBitConverter.ToInt32(body, offset);
            offset += 4;
            // The final four bytes are optional on read: a body that stops after ParkAvailable
            // leaves FreeLeaveMinutes unchanged, so shorter bodies from senders without that field
            // still parse.
            if (offset < body.Length)
            {
                this.FreeLeaveMinutes = ExternalBitConverter.ToInt32(body, offset);
                offset += 4;
            }
        }

        /// <summary>
        /// Field order and widths must match SetBody exactly: 4+14+4+8+16+8+6+4+4 = 68 bytes.
        /// BlueSecret is never packed or read here, so it never travels in this binary body.
        /// </summary>
        protected override byte[] PackBody()
        {
            List<byte> data = new List<byte>();
            data.AddRange(ExternalBitConverter.GetBytes(this.ParkID));
            data.AddRange(ExternalBitConverter.GetBytes(this.CurrentTime, 14));
            data.AddRange(ExternalBitConverter.GetBytes(this.CurrentCheckInterval));
            data.AddRange(ExternalBitConverter.GetBytes(this.SoftNo, 8));
            data.AddRange(ExternalBitConverter.GetBytes(this.SoftVersion, 16));
            data.AddRange(ExternalBitConverter.GetBytes(this.TariffNo, 8));
            data.AddRange(ExternalBitConverter.GetBytes(this.CalendarNo, 6));
            data.AddRange(ExternalBitConverter.GetBytes(this.ParkAvailable));
            data.AddRange(ExternalBitConverter.GetBytes(this.FreeLeaveMinutes));
            return data.ToArray();
        }

        /// <summary>
        /// Builds an outgoing request with a fresh sequence number and the configured site and
        /// interval; string fields start empty rather than null so packing always has a value to
        /// write.
        /// </summary>
        public static Package Create()
        {
            return new CatHealthCheckReqPackage()
            {
                Version = PackageUtil.NewSeqNo(),
                CommandID = PACKAGE_TYPE,
                ParkID = ServerConfig.ToAddr,
                CurrentCheckInterval = ServerConfig.HealthCheckInterval,
                SoftNo = string.Empty,
                SoftVersion = string.Empty,
                TariffNo = string.Empty,
                CalendarNo = string.Empty,
                ParkAvailable = 0,
                CurrentTime = DateUtil.GetCurrentLongTime(),
            };
        }

        /// <summary>
        /// Despite the name, this returns plain text listing only header fields, none of the body.
        /// </summary>
        public override string ToXml()
        {
            string s = string.Empty;
            s += string.Format("{0}: \r\n", "Head");
            s += string.Format("{0} = {1}\r\n", "Version", this.Version);
            s += string.Format("{0} = {1}\r\n", "Length", this.Length);
            s += string.Format("{0} = {1}\r\n", "Status", this.Status);
            s += string.Format("{0} = {1}", "CommandID", this.CommandID);
            return s;
        }
    }
}
