namespace tordenia.os.Custom.Altevik
{
    /// <summary>
    /// Heartbeat sent to the Altevik platform; the signature covers the field values, so SetSign must
    /// run after comId, updateTime and remark are final.
    /// </summary>
    public class ParkingHeart : SignBase
    {
        /// <summary>
        /// 停车场编号
        /// </summary>
        public string comId { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public long updateTime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// Any field changed after this call leaves a stale sign that no longer matches the
        /// content.
        /// </summary>
        public override void SetSign()
        {
            sign = AltevikHelper.GetSign(this, true);
        }
    }
}
