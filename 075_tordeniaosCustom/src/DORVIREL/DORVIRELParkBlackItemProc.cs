using tordenia.os.Park;
using tordenia.os.Util;
using RestSharp;

namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// Same fields as DORVIRELParkBlackItem plus an integer AutoID; a change to a field in one class
    /// likely needs the same change in the other so values can be copied across.
    /// </summary>
    public class DORVIRELParkBlackItemProc
    {

        /// <summary>
        /// AutoID
        /// </summary>
        /// <value></value>
        public int AutoID { get; set; }
        /// <summary>
        /// 黑名单记录唯一id（由推送方自行生成，启用对应的 操作类型）
        /// </summary>
        /// <value></value>
        public string itemId { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        /// <value></value>
        public string carNo { get; set; }
        /// <summary>
        /// 黑名单类型（停车 parkingBlack，缴费 chargeWhiteList）
        /// </summary>
        /// <value></value>
        public string type { get; set; }
        /// <summary>
        /// 加入黑名单开始日期（格式：YYYY-MM-DD）
        /// </summary>
        /// <value></value>
        public string beginDate { get; set; }
        /// <summary>
        /// 加入黑名单截止日期（格式：YYYY-MM-DD）
        /// </summary>
        /// <value></value>
        public string endDate { get; set; }

        /// <summary>
        /// 操作人Id
        /// </summary>
        /// <value></value>
        public string operatorId { get; set; }
        /// <summary>
        /// 操作时间（yyyy-MM-dd HH:mm:ss）
        /// </summary>
        /// <value></value>
        public string operateTime { get; set; }
        /// <summary>
        /// 是否删除（未删除 N，已删除 Y，默认为 N）
        /// </summary>
        /// <value></value>
        public string isDeleted{ get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        /// <value></value>
        public string remark { get; set; }
        /// <summary>
        /// 操作时间戳（UTC 秒级）
        /// </summary>
        /// <value></value>
        public long timestamp { get; set; }

        /// <summary>
        /// 停车场编号
        /// </summary>
        /// <value></value>
        public string parkCode { get; set; }
        /// <summary>
        /// 停车场名称
        /// </summary>
        /// <value></value>
        public string parkName { get; set; }
        /// <summary>
        /// 即将到期日期
        /// </summary>
        /// <value></value>
        public string willExpireDate { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        /// <value></value>
        public string personName{ get; set; }
        /// <summary>
        /// 联系人手机
        /// </summary>
        /// <value></value>
        public string personPhone{ get; set; }
        /// <summary>
        /// 原因
        /// </summary>
        /// <value></value>
        public string reason{ get; set; }
    }
}
