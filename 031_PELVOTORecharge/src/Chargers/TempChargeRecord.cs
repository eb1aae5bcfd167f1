namespace PELVOTO.Recharge.Chargers
{
    /// <summary>
    /// 临时卡收费记录
    /// </summary>
    public class TempChargeRecord : ChargeRecord
    {
        /// <summary>
        /// 停放时间
        /// </summary>
        public int ParkTime { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parkTime">停放时间（单位：分钟）</param>
        /// <param name="charge">费用</param>
        public TempChargeRecord(int parkTime
            , decimal charge)
        {
            // Parking time is in minutes, and the compute methods pass in a value that is already
            // rounded up.
            ParkTime = parkTime;
            this.PayAmount = charge;
        }

        /// <summary>
        /// Leaves ParkTime at zero and PayAmount at its default.
        /// </summary>
        public TempChargeRecord()
        {

        }
    }
}
