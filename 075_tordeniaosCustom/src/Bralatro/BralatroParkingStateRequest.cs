/*
 * Builds the parking-state upload for one car park from a realtime stall snapshot. The constructor
 * stamps the configured park code and the current local time, and From copies the counts from the
 * snapshot.
 */
using System;
using System.Runtime.Serialization;

using tordenia.os.Util;
using tordenia.os.Custom.Bralatro;

namespace tordenia.os.Custom.Bralatro
{
    [DataContract]
    public class BralatroParkingStateRequest : BralatroResquest {
        #region 私有变量
        private string parkCode;
        private int totalBerthNum;
        private int openBerthNum;
        private int freeBerthNum;
        private string uploadTime;
        #endregion

        #region 公共属性
        /// <summary>
        /// 対象停车场编号
        /// 是
        /// </summary>
        [DataMember(Name = "parkCode")]
        public string ParkCode {
            get { return parkCode; }
            set { parkCode = value; }
        }

        /// <summary>
        /// 该停车场总停车位数 
        /// 是
        /// </summary>
        [DataMember(Name = "totalBerthNum")]
        public int TotalBerthNum {
            get { return totalBerthNum; }
            set { totalBerthNum = value; }
        }

        /// <summary>
        /// 目前已开放的停车位数
        /// 是
        /// </summary>
        [DataMember(Name = "openBerthNum")]
        public int OpenBerthNum {
            get { return openBerthNum; }
            set { openBerthNum = value; }
        }

        /// <summary>
        /// 目前空闲的停车位数
        /// 是
        /// </summary>
        [DataMember(Name = "freeBerthNum")]
        public int FreeBerthNum {
            get { return freeBerthNum; }
            set { freeBerthNum = value; }
        }

        /// <summary>
        /// 上传时间 yyyy-MM-dd HH:mm:ss
        /// 是
        /// </summary>
        [DataMember(Name = "uploadTime")]
        public string UploadTime {
            get { return uploadTime; }
            set { uploadTime = value; }
        }
        #endregion

        /// <summary>
        /// The object initializer in From runs after this, so every instance gets ParkCode and
        /// UploadTime from here. The time uses the "yyyy-MM-dd HH:mm:ss" text format the field
        /// documents.
        /// </summary>
        public BralatroParkingStateRequest() {
            this.ParkCode = BralatroConfig.ParkCode;
            this.UploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// A null snapshot yields null rather than a request. Both TotalBerthNum and OpenBerthNum
        /// take model.Total. For example, Total 200 and Available 35 give total 200, open 200 and
        /// free 35.
        /// </summary>
        public static BralatroParkingStateRequest From(tordenia.os.Park.Area.AreaRealtimeStallInfo model) {
            if(model == null) {
                return null;
            }
            return new BralatroParkingStateRequest() {
                TotalBerthNum = model.Total,
                OpenBerthNum = model.Total,
                FreeBerthNum = model.Available
            };
        }
    }
}
