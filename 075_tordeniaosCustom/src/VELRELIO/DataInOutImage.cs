/*
 * Carries one entry or exit capture image record for the VELRELIO upload, filled from a CarInModel
 * or CarOutModel by ConvertFrom. The constructor starts every field as an empty string, and since
 * each member is required and emits default values, unset fields go out as "" rather than being
 * dropped. ConvertFrom overwrites fields on the current instance and returns that same instance;
 * it never touches parkId, so the caller has to supply it.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.VELRELIO
{
    [Serializable]
    [DataContract]
    public class DataInOutImage : DataBody
    {
        public DataInOutImage()
        {
            this.parkId = "";
            this.plateId = "";
            this.type = "";
            this.recordId = "";
            this.time = "";
            this.deviceId = "";
            this.imageName = "";
            this.imageData = "";
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string parkId { set; get; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string plateId { set; get; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string type { set; get; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string recordId { set; get; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string time { set; get; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string deviceId { set; get; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string imageName { set; get; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string imageData { set; get; }

        /// <summary>
        /// 类型转换
        /// </summary>
        /// <returns>当前实例</returns>
        public override DataBody ConvertFrom(tordenia.os.Park.IDataModel model)
        {
            // Entry records get type "1" and take the in-side time, camera id and image path; the
            // exit branch mirrors this with type "2" and the out-side fields.
            if (model is tordenia.os.Park.Car.CarInModel)
            {
                tordenia.os.Park.Car.CarInModel car = (tordenia.os.Park.Car.CarInModel)model;
                this.plateId = car.LicensePlate;
                this.type = "1";
                this.recordId = car.CardInOutID.ToString();
                // A missing time becomes "" instead of null, keeping the required field present;
                // otherwise it uses the 24-hour yyyy-MM-dd HH:mm:ss layout.
                this.time = !car.InDateTime.HasValue 
                    ? "" : car.InDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                this.deviceId = string.IsNullOrEmpty(car.inVideoId) ? "" : car.inVideoId;
                // Only the file name is sent, e.g. pics/in/123.jpg becomes 123.jpg; the full path
                // is still what the image is read from.
                this.imageName = string.IsNullOrEmpty(car.inImageName) ? "" : System.IO.Path.GetFileName(car.inImageName);
                // File.Exists returns false for a null, empty or missing path, so imageData stays
                // "" when there is no file. An existing file goes to ConvertImage with a 640x640
                // size and high-quality bicubic interpolation, and the returned bytes are
                // base64-encoded.
                if (System.IO.File.Exists(car.inImageName))
                {

                    this.imageData = Convert.ToBase64String(ImageConvertUtil.ConvertImage(car.inImageName,
                        new System.Drawing.Size(640, 640), System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic, null));
                }
            }
            else if (model is tordenia.os.Park.Car.CarOutModel)
            {
                tordenia.os.Park.Car.CarOutModel car = (tordenia.os.Park.Car.CarOutModel)model;
                this.plateId = car.LicensePlate;
                this.type = "2";
                this.recordId = car.CardInOutID.ToString();
                this.time = !car.LeaveDateTime.HasValue
                    ? "" : car.LeaveDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                this.deviceId = string.IsNullOrEmpty(car.outVideoId) ? "" : car.outVideoId;
                this.imageName = string.IsNullOrEmpty(car.outImageName) ? "" : System.IO.Path.GetFileName(car.outImageName);
                if (System.IO.File.Exists(car.outImageName))
                {

                    this.imageData = Convert.ToBase64String(ImageConvertUtil.ConvertImage(car.outImageName,
                        new System.Drawing.Size(640, 640), System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic, null));
                }
            }
            else
            {
                // Any other model type is rejected with an exception instead of returning a
                // half-filled record.
                throw new Exception("不受支持的类型转换.允许输入类型：CarInModel、CarOutModel");
            }
            return this;
        }
    }
}
