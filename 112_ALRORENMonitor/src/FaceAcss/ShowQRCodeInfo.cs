/*
 * Holds QR code display settings as a data contract: position, size, image type and the code data,
 * each serialized under its own member name. The two-argument constructor first applies the
 * parameterless defaults. It then turns the raw payload into either plain text or a data URI that
 * matches the image type.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.Serialization;




namespace ALROREN.Monitor.FaceAcss
{
    /// <summary>
    /// 显示二维码参数
    /// </summary>
    [DataContract]
    public class ShowQRCodeInfo
    {
        /// <summary>
        /// Defaults place the image at 10,10 with a 200 by 200 size. The DataContract serializer
        /// doesn't run constructors, so deserialized instances get these values only from the
        /// payload.
        /// </summary>
        public ShowQRCodeInfo()
        {
            this.AbsX = 10;
            this.AbsY = 10;
            this.ImageH = 200;
            this.ImageW = 200;
        }

        /// <summary>
        /// 1--字符串
        /// 2--png Base64 data
        /// 3--jpg Base64 data
        /// 4--bmp Base64 data
        /// </summary>
        public ShowQRCodeInfo(int imageType,string qrcode):this()
        {
            this.ImageType = imageType;
            // Type 1 stores the text unchanged, while types 2 to 4 wrap the Base64 payload; for
            // example, type 2 with "AAA" gives "data:image/png;base64,AAA". Any other type throws,
            // so construction fails for unsupported types.
            switch (this.ImageType)
            {
                case 1:
                    this.QRCodeData = qrcode;
                    break;
                case 2:
                    this.QRCodeData = $"data:image/png;base64,{qrcode}";
                    break;
                case 3:
                    this.QRCodeData = $"data:image/jpg;base64,{qrcode}";
                    break;
                case 4:
                    this.QRCodeData = $"data:image/bmp;base64,{qrcode}";
                    break;
                default:
                    throw new Exception("目前未支持的ImageType");
            }
        }

        private int imageType;

        /// <summary>
        /// 1--字符串
        /// 2--png Base64 data
        /// 3--jpg Base64 data
        /// 4--bmp Base64 data
        /// </summary>
        [DataMember(Name = "ImageType")]
        public int ImageType
        {
            get { return imageType; }
            // Setting the type after construction doesn't rebuild QRCodeData, so the data keeps
            // whatever prefix the constructor gave it.
            set { imageType = value; }
        }

        private int absX;

        [DataMember(Name = "AbsX")]
        public int AbsX
        {
            get { return absX; }
            set { absX = value; }
        }

        private int absY;

        [DataMember(Name = "AbsY")]
        public int AbsY
        {
            get { return absY; }
            set { absY = value; }
        }

        private int imageW;

        [DataMember(Name = "ImageW")]
        public int ImageW
        {
            get { return imageW; }
            set { imageW = value; }
        }

        private int imageH;

        [DataMember(Name = "ImageH")]
        public int ImageH
        {
            get { return imageH; }
            set { imageH = value; }
        }

        private string qrCodeData;

        [DataMember(Name = "QRCodeData")]
        public string QRCodeData
        {
            get { return qrCodeData; }
            set { qrCodeData = value; }
        }
    }
}
