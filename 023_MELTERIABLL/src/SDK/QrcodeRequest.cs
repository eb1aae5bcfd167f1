/*
 * Request payload that pairs a serial number with a QR code string; neither property is validated,
 * and both default to null.
 */
namespace MELTERIA.BLL.SDK
{
    public class QrcodeRequest
    {
        private string _serialNo;

        private string _qrcode;

        public string SerialNo
        {
            get { return _serialNo; }
            set { _serialNo = value; }
        }

        public string Qrcode
        {
            get { return _qrcode; }
            set { _qrcode = value; }
        }
    }
}
