/*
 * A Hznpsc request body carrying one in/out image for a plate. From copies the park number, plate
 * and image name from a car record. The base64 image comes from the caller, not from the record. A
 * null record yields null.
 */
using tordenia.os.Custom.Hznpsc;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Hznpsc
{
    [DataContract]
    public class HznpscParkInOutImage : HznpscResquest
    {
        /**
     * 停车场内部编号
     */
        private string _parkNumber;

        [DataMember(Name = "parkNumber")]
        public string ParkNumber
        {
            get { return _parkNumber; }
            set { this._parkNumber = value; }
        }

        /**
         * 车牌号
         */
        private string _plate;

        /// <summary>
        /// This key starts with a capital P, unlike the other camelCase keys in this class.
        /// </summary>
        [DataMember(Name = "Plate")]
        public string Plate
        {
            get { return _plate; }
            set { _plate = value; }
        }

        /**
         * 图片名称
         */
        private string _imageName;

        [DataMember(Name = "imageName")]
        public string ImageName
        {
            get { return _imageName; }
            set { _imageName = value; }
        }

        /**
         * 图片base64编码
         */
        private string _image;

        [DataMember(Name = "image")]
        public string Image
        {
            get { return _image; }
            set { this._image = value; }
        }

        public static HznpscParkInOutImage From(HznpscCarRecord carRecord, string image)
        {
            if (carRecord == null)
            {
                return null;
            }
            // The image argument is stored as given, null included.
            return new HznpscParkInOutImage()
            {
                ParkNumber = carRecord.ParkNumber,
                Plate = carRecord.Plate,
                ImageName = carRecord.ImageName,
                Image = image                
            };
        }
    }
}
