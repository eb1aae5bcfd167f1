/*
 * Carries the device serial number and the scanned QR code text that are submitted together. Both
 * are plain get/set properties over private fields with no validation, so either can be null.
 */
namespace MELTERIA.Monitor.SDK
{
    /// <summary>
    /// 二维码识别提交的数据对象
    /// </summary>
    public class QrcodeRequest
    {
        /// <summary>
        /// 设备号
        /// </summary>
        public string SerialNo
        {
            get => serialno;
            set => serialno = value;
        }

        private string serialno;
        /// <summary>
        /// 二维码
        /// </summary>
        public string Qrcode
        {
            get => qrcode;
            set => qrcode = value;
        }

        private string qrcode;
    }
}
