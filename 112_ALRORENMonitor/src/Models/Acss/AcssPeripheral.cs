/*
 * Door peripheral of an ACSS controller, adding magnet state, video number, door status code, an
 * auto id and controller number to Peripheral; its state-change override defers entirely to the
 * base, which raises StateChanged.
 */
namespace ALROREN.Monitor.Models.Acss
{
    public class AcssPeripheral : Peripheral
    {
        /// <summary>
        /// 是否是带磁状态
        /// </summary>
        public bool HasMagnet { get; set; }

        /// <summary>
        /// 视频编号
        /// </summary>
        public string VideoNo { get; set; }

        /// <summary>
        /// 门状态码(同1016,见协议20160311)
        /// </summary>
        public int IOFlag { get; set; }

        public int AutoId { get; set; }

        public string ControllerNo { get; set; }

        protected override void OnStateChanged(int oldState, int newState)
        {
            base.OnStateChanged(oldState, newState);
        }

    }
}
