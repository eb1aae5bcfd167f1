/*
 * Turns a string into a QR code image with the ThoughtWorks.QRCode encoder. CreateCodeImg maps
 * small integer codes to the encoder's encoding mode and error-correction level and returns the
 * Bitmap. GenerateQRCodeBase4 calls it with byte mode and level L, saves the picture as JPEG in
 * memory and returns the bytes as Base64 text. The three properties carry a code's value,
 * description and picture name.
 */
using System;
using System.Drawing;
using System.IO;
using ThoughtWorks.QRCode.Codec;

namespace MELTERIA.Unity.Common
{
    public class QrCodeInfo
    {
        /// <summary>
        /// 二维码数据
        /// </summary>
        public string QrCode { get; set; }
        /// <summary>
        /// 二维码描述
        /// </summary>
        public string Desc { get; set; }
        /// <summary>
        /// 二维码图片名
        /// </summary>
        public string PictureName { get; set; }

        /// <summary>
        /// 通过字符串生成二维码代码(base64编码)
        /// </summary>
        /// <param name="qrCodeVal"></param>
        /// <returns></returns>
        public static string GenerateQRCodeBase4(string qrCodeVal)
        {
            byte[] bt = null;
            // Arguments: encoding 1, level 1, version 0 and scale 4. The using block disposes the
            // Bitmap once its bytes are copied.
            using (Bitmap bmp = CreateCodeImg(qrCodeVal, 1, 1, 0, 4))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                bt = new byte[ms.Length];
                // The stream is rewound because Save leaves the position at the end; Read then
                // copies all Length bytes.
                ms.Position = 0;
                ms.Read(bt, 0, (int)(ms.Length));
            }
            return Convert.ToBase64String(bt);
        }

        ///   <summary> 
        ///   根据字符数组生成二维码图片      
        ///   </summary> 
        ///   <param name= "strData ">待生成的字符串</param>           
        ///   <param   name="qrEncoding">编码方式（1:字节  2:  字母数字   3:   数字）</param > 
        ///   <param   name="level">错误校正  
        ///7%   15%   25%   35%   
        /// </param> 
        ///   <param   name="version ">版本号</param> 
        ///   <param name="scale ">二维码图片大小（值越大所构成的图片越大）</param> 
        ///   <returns></returns> 
        public static Bitmap CreateCodeImg(string strData, int qrEncoding, int level, int version, int scale)
        {

            QRCodeEncoder encoder = new QRCodeEncoder();
            // Codes 1, 2 and 3 pick byte, alphanumeric and numeric mode, and any other value falls
            // back to byte mode.
            switch (qrEncoding)
            {
                case 1:
                    encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                    break;
                case 2:
                    encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC;
                    break;
                case 3:
                    encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.NUMERIC;
                    break;
                default:
                    encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                    break;
            }
            encoder.QRCodeVersion = version;
            // Levels 1 to 4 pick L, M, Q and H, and any other value falls back to L.
            switch (level)
            {
                case 1:
                    encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.L;
                    break;
                case 2:
                    encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                    break;
                case 3:
                    encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.Q;
                    break;
                case 4:
                    encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;
                    break;
                default:
                    encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.L;
                    break;

            }

            // The caller owns the returned Bitmap and should dispose it, as GenerateQRCodeBase4
            // does.
            return encoder.Encode(strData);
        }
    }
}
