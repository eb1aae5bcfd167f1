// Replacement for ThoughtWorks.QRCode.Codec.QRCodeEncoder (library not served): the members its callers use, drawing the code with QRCoder.
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        /// <summary>
        /// QRCodeEncodeMode is never read in this stub, since QRCoder picks the segment mode from
        /// the content, unlike ThoughtWorks' encoder, which encodes in the mode set here.
        /// </summary>
        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;

        /// <summary>0 lets the version follow the content</summary>
        public int QRCodeVersion { get; set; } = 7;

        /// <summary>pixels per module</summary>
        public int QRCodeScale { get; set; } = 4;

        public Bitmap Encode(string content)
        {
            return Encode(content, Encoding.UTF8);
        }

        public Bitmap Encode(string content, Encoding encoding)
        {
            QRCodeGenerator.ECCLevel level = QRCodeErrorCorrect == ERROR_CORRECTION.L ? QRCodeGenerator.ECCLevel.L
                : QRCodeErrorCorrect == ERROR_CORRECTION.Q ? QRCodeGenerator.ECCLevel.Q
                : QRCodeErrorCorrect == ERROR_CORRECTION.H ? QRCodeGenerator.ECCLevel.H
                : QRCodeGenerator.ECCLevel.M;
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, level, encoding.CodePage == Encoding.UTF8.CodePage, false,
                       QRCodeGenerator.EciMode.Default, QRCodeVersion > 0 ? QRCodeVersion : -1))
            using (QRCoder.QRCode code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(QRCodeScale, Color.Black, Color.White, false);
            }
        }
    }
}
