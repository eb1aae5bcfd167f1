using System.Data.SqlClient;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Sync.HstParkLeave
{
    /// <summary>
    /// 实时停车数据
    /// </summary>
    [DataContract]
    public class HstParkTotalModel : ResultData
        , ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// 车场编号
        /// </summary>
        [DataMember(Name = "parkingCode")]
        public string ParkingCode { get; set; }
        /// <summary>
        /// 当前日期
        /// </summary>
        [DataMember(Name = "checkDate")]
        public string CheckDate { get; set; }
        /// <summary>
        /// 当前实时入场数
        /// </summary>
        [DataMember(Name = "arriveNum")]
        public int ArriveNum { get; set; }
        /// <summary>
        /// 当前实时出场数
        /// </summary>
        [DataMember(Name = "leaveNum")]
        public int LeaveNum { get; set; }
        /// <summary>
        /// 当前缴费数
        /// </summary>
        [DataMember(Name = "payNum")]
        public int PayNum { get; set; }
        /// <summary>
        /// 当前缴费总额
        /// </summary>
        [DataMember(Name = "payTotal")]
        public int PayTotal { get; set; }
        /// <summary>
        /// 上传时间戳
        /// </summary>
        [DataMember(Name = "uploadTime")]
        public string UploadTime { get; set; }
    }
}
