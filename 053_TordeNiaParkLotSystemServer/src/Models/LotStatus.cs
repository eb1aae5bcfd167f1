namespace TordeNia.ParkLotSystem.Server.Models
{
    /// <summary>
    /// Occupancy record for one bay, with the path of its entry snapshot.
    /// </summary>
    public class LotStatus
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 状态（0-未占用，1-占用）
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 入库大图保存路径
        /// </summary>
        public string ImgDataPath { get; set; }  
    }
}
