/*
 * Holds a lot's space counts for the status upload: total and free spaces, a timestamp, and the
 * configured platform lot code. The DataContract and DataMember attributes mark all four
 * properties for serialization under the camel-case names shown. From builds an instance from an
 * AreaRealtimeStallInfo snapshot.
 */
using tordenia.os.Park.Area;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Valvotor
{
    /// <summary>
    /// 车场服务器停车场车位信息上报，请求数据对象
    /// </summary>
    [DataContract]
    public class ValvotorParkingInfoRequest
    {
        /// <summary>
        /// Filled from ValvotorConfig by the constructor, so every instance carries the configured
        /// facility code unless a caller overrides it.
        /// </summary>
        private string sysParkingCode;//平台停车场编码
        private long sysTime;//系统时间
        private int totalSpaceNum;//总车位数
        private int freeSpaceNum;//剩余车位数
        /// <summary>
        /// 平台停车场编码
        /// </summary>
        [DataMember(Name = "sysParkingCode")]
        public string SysParkingCode
        {
            get { return sysParkingCode; }
            set { sysParkingCode = value; }
        }
        /// <summary>
        /// 系统时间
        /// </summary>
        [DataMember(Name = "sysTime")]
        public long SysTime
        {
            get { return sysTime; }
            set { sysTime = value; }
        }
        /// <summary>
        /// 总车位数
        /// </summary>
        [DataMember(Name = "totalSpaceNum")]
        public int TotalSpaceNum
        {
            get { return totalSpaceNum; }
            set { totalSpaceNum = value; }
        }
        /// <summary>
        /// 剩余车位数
        /// </summary>
        [DataMember(Name = "freeSpaceNum")]
        public int FreeSpaceNum
        {
            get { return freeSpaceNum; }
            set { freeSpaceNum = value; }
        }
        public ValvotorParkingInfoRequest()
        {
            this.SysParkingCode = ValvotorConfig.SysParkingCode;
        }

        /// <summary>
        /// Returns null for a null snapshot. Otherwise it copies Total and Available into the space
        /// counts, so Total 200 and Available 35 give totalSpaceNum 200 and freeSpaceNum 35.
        /// </summary>
        public static ValvotorParkingInfoRequest From(AreaRealtimeStallInfo model)
        {
            // The instance is created before the null check, so the constructor's config lookup
            // runs even when null is returned.
            ValvotorParkingInfoRequest tempParm = new ValvotorParkingInfoRequest();
            if (model == null)
            {
                return null;
            }
            // SysTime is the current local time converted to a long by
            // DateUtil.DateTimeToLongTimeStamp.
            tempParm.SysTime = DateUtil.DateTimeToLongTimeStamp(System.DateTime.Now);
            tempParm.TotalSpaceNum = model.Total;
            tempParm.FreeSpaceNum = model.Available;
            return tempParm;
        }
    }
}
