/*
 * Builds a single StatusModel shape from two kinds of source: device status records and parking
 * bay status records. Each From overload returns null for a null input. Otherwise it copies the
 * shared fields and fixes Type, so the source can be told apart later: 1 for devices, 6 for bays.
 * The bay overload also fixes ObjectType and Level. Neither overload sets SendStatus.
 */
using System.Runtime.Serialization;
using tordenia.os.Common;

namespace tordenia.os.Park.Status
{
    /// <summary>
    /// Status 数据模型
    /// </summary>
    [DataContract()]
    public class StatusModel : StatusBase
    {
        /// <summary>
        /// 类型
        /// </summary>
        [DataMember()]
        public int Type { get; set; }
        /// <summary>
        /// 状态发生源ID
        /// </summary>
        [DataMember()]
        public int ID { get; set; }
        /// <summary>
        /// 状态级别
        /// </summary>
        [DataMember()]
        public int Level { get; set; }
        /// <summary>
        /// 发生时间 
        /// </summary>
        [DataMember()]
        public System.DateTime OccurDate { get; set; }
        /// <summary>
        /// 处理时间
        /// </summary>
        [DataMember()]
        public System.DateTime OperDate { get; set; }
        /// <summary>
        /// 图片文件名
        /// </summary>
        [DataMember()]
        public string PhotoFile { get; set; }
        /// <summary>
        /// 图片大小
        /// </summary>
        [DataMember()]
        public int PhotoSize { get; set; }
        /// <summary>
        /// 图片文件MD5码
        /// </summary>
        [DataMember()]
        public string PhotoMD5 { get; set; }
        /// <summary>
        /// 处理状态 0 新记录 1 处理中 2 已处理
        /// </summary>
        [DataMember()]
        public int OperStatus { get; set; }
        /// <summary>
        /// 数据发送状态
        /// </summary>
        public DataSendStatus SendStatus { get; set; }

        /// <summary>
        /// 通过MonDeviceStatusModel对象生成 StatusModel
        /// </summary>
        /// <param name="deviceStatus"></param>
        /// <returns></returns>
        public static StatusModel From(tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusModel deviceStatus)
        {
            // A null source gives null rather than an empty model.
            if (deviceStatus == null)
                return null;

            // ObjectType is parsed from the first character of DevNo: a DevNo starting with "3"
            // gives 3. An empty DevNo makes Substring throw. A non-digit first character makes
            // ToInt32 throw.
            return new StatusModel
            {
                SeqNo = deviceStatus.SeqNo,
                ObjectID = deviceStatus.DevNo,
                ObjectType = System.Convert.ToInt32(deviceStatus.DevNo.Substring(0, 1)),
                Type = 1,
                ID = deviceStatus.ID,
                Name = deviceStatus.Name,
                Description = deviceStatus.Description,
                Reason = deviceStatus.Reason,
                Level = deviceStatus.Level,
                OccurDate = deviceStatus.CreateDate,
                OperDate = deviceStatus.OperDate,
                PhotoFile = deviceStatus.PhotoFile,
                PhotoSize = deviceStatus.PhotoSize,
                PhotoMD5 = deviceStatus.PhotoMD5,
                OperStatus = deviceStatus.OperStatus,
                OperID = deviceStatus.OperID,
                Remark = deviceStatus.Remark,
            };
        }

        /// <summary>
        /// 通过泊位状态模型生成StatusModel
        /// </summary>
        /// <param name="berthStatus"></param>
        /// <returns></returns>
        public static StatusModel From(tordenia.os.Park.BerthStatus.BerthStatusModel berthStatus)
        {
            // A null source gives null rather than an empty model.
            if (berthStatus == null)
                return null;

            // Bays always get ObjectType 1, Type 6 and Level 5. Name also fills Description, and
            // Reason is empty. InDate becomes OccurDate and OutDate becomes OperDate. The photo
            // fields, OperStatus and OperID keep their defaults, so OperStatus stays 0.
            return new StatusModel
            {
                SeqNo = berthStatus.SeqNo,
                ObjectID = berthStatus.BerthNo,
                ObjectType = 1,
                Type = 6,
                ID = berthStatus.ID,
                Name = berthStatus.Name,
                Description = berthStatus.Name,
                Reason = "",
                Level = 5,
                OccurDate = berthStatus.InDate,
                OperDate = berthStatus.OutDate
            };
        }
    }
}
