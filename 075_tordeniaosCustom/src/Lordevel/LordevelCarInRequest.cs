/*
 * Defines the entry-record payload sent to the Lordevel platform and a factory that builds it from
 * a local park-entry record. From turns the record's timestamp into the platform's text format and
 * its image file into Base64, so the result is ready to serialize under the lowercase DataMember
 * keys. ImageList describes one element of a multi-image payload.
 */
using System.Runtime.Serialization;
using tordenia.os.Pub.Sync.HstParkEnter;
using RestSharp;
using tordenia.os.Util;
namespace tordenia.os.Custom.Lordevel
{
    /// <summary>
    /// lordevel 入场请求参数
    /// </summary>
    [DataContract]
    public class LordevelCarInRequest
    {
        private string id;
        private string plateNum;
        private string platecolor;
        private string inTime;
        private string inSn;
        private string imgBase64;
        private string imgList;

        /// <summary>
        /// 入场记录唯一编号
        /// </summary>
        [DataMember(Name = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNum")]
        public string PlateNum
        {
            get { return plateNum; }
            set { plateNum = value; }
        }
        /// <summary>
        /// 车牌颜色 0蓝 1黄 2黑 3白 4绿
        /// </summary>
        [DataMember(Name = "platecolor")]
        public string Platecolor
        {
            get { return platecolor; }
            set { platecolor = value; }
        }
        /// <summary>
        /// yyyy-MM-dd HH:mm:ss 如: 2021-04-21 18:56:00
        /// </summary>
        [DataMember(Name = "inTime")]
        public string InTime
        {
            get { return inTime; }
            set { inTime = value; }
        }
        /// <summary>
        /// 设备编号 为相机编号
        /// </summary>
        [DataMember(Name = "inSn")]
        public string InSn
        {
            get { return inSn; }
            set { inSn = value; }
        }
        /// <summary>
        /// BASE64图像内容
        /// </summary>
        [DataMember(Name = "imgBase64")]
        public string ImgBase64
        {
            get { return imgBase64; }
            set { imgBase64 = value; }
        }
        /// <summary>
        /// json数组，多张图片时填写，最多5张
        /// </summary>
        [DataMember(Name = "imgList")]
        public string ImgList
        {
            get { return imgList; }
            set { imgList = value; }
        }


        public static LordevelCarInRequest From(HstParkEnterModel model)
        {
            // With no image file there is nothing to send, so a null model or an empty HZfile
            // yields null instead of a request, and callers must handle that null.
            if (model == null || string.IsNullOrEmpty(model.HZfile))
            {
                return null;
            }
            // Platecolor is always "0" here, whatever the model holds. InTime goes through
            // DateUtil.FromLongText and is reformatted as "yyyy-MM-dd HH:mm:ss". The image is
            // converted from HZfile by ImageConvertUtil.
            return new LordevelCarInRequest()
            {
                Id = model.HZuId,
                PlateNum = model.CarNumber,
                Platecolor = "0",
                InTime = DateUtil.FromLongText(model.ActTime).ToString("yyyy-MM-dd HH:mm:ss"),
                InSn = model.ControllerNo,
                ImgBase64 = ImageConvertUtil.ImageToBase64String(model.HZfile)
            };
        }
    }

    /// <summary>
    /// One entry of the multi-image list: Base64 content plus an image type, where 1 is documented
    /// as an entry photo.
    /// </summary>
    [DataContract]
    public class ImageList
    {

        private string imageContent;
        private int imageType;
        /// <summary>
        /// BASE64图像内容
        /// </summary>
        [DataMember(Name = "imageContent")]
        public string ImageContent
        {
           get { return imageContent; }
            set { imageContent = value; }
        }
        /// <summary>
        /// 图片类型，1:入场照片
        /// </summary>
        [DataMember(Name = "imageType")]
        public int ImageType
        {
            get { return imageType; }
            set { imageType = value; }
        }
    }
}
