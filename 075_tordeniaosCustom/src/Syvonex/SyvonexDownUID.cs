/*
 * Models a Syvonex request body that nests its payload under a "data" key. The payload's
 * constructor fills in the parking code from SyvonexConfig and stamps the current local time, so a
 * caller only sets the account date and data type before serializing.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Syvonex
{
    [DataContract]
    public class SyvonexDownUID
    {
        /// <summary>
        /// Null until a caller assigns it. The outer object adds no fields of its own.
        /// </summary>
        private SyvonexDownUIDData data;
        /// <summary>
        /// json
        /// </summary>
        [DataMember(Name = "data")]
        public SyvonexDownUIDData Data
        {
            get { return data; }
            set { data = value; }
        }
    }

    [DataContract]
    public class SyvonexDownUIDData
    {
        /// <summary>
        /// 停车场编码
        /// </summary>
        private string parkingCode;
        /// <summary>
        /// 数据日期
        /// </summary>
        private string accountDate;
        /// <summary>
        /// 数据类型
        /// </summary>
        private int type;
        /// <summary>
        /// 当前时间
        /// </summary>
        private string uploadTime;

        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "parkingCode")]
        public string ParkingCode
        {
            get { return parkingCode; }
            set { parkingCode = value; }
        }

        /// <summary>
        /// 数据日期
        /// </summary>
        [DataMember(Name = "accountDate")]
        public string AccountDate
        {
            get { return accountDate; }
            set { accountDate = value; }
        }

        /// <summary>
        /// 数据类型
        /// </summary>
        [DataMember(Name = "type")]
        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// 当前时间
        /// </summary>
        [DataMember(Name = "uploadTime")]
        public string UploadTime
        {
            get { return uploadTime; }
            set { uploadTime = value; }
        }
        /// <summary>
        /// 构造，填入停车场编码和当前时间
        /// </summary>
        public SyvonexDownUIDData()
        {
            // Read once at construction, so a later change to SyvonexConfig.ParkingCode does not
            // reach an existing instance.
            this.ParkingCode = SyvonexConfig.ParkingCode;
            // Local time on a 24-hour clock with no time zone, taken when the payload is built and
            // not when it is sent.
            this.UploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }

}
