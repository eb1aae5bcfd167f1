/*
 * Holds a number and a count. Num defaults to 0, and its comment gives -1 for a missing camera
 * number.
 */
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Server.Models
{
    /// <summary>
    /// 不存在方式：1-车位不存在，2-摄像头未添加，3-摄像头未对应控制柜，4-控制柜未对应区域
    /// </summary>
    public class NoExistsMode
    {
        public string No = string.Empty;
        /// <summary>
        /// 车位数量，-1时为无摄像机编号
        /// </summary>
        public int Num=0;
    }
}
