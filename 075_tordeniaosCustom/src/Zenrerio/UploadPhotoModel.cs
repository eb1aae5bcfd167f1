/*
 * Photo upload payload built from a park-enter or park-leave record. Both From overloads map the
 * record's id, times and plate, and set Type to 1 for entry or 2 for exit. The parking code comes
 * from the system.parkID setting, and one generated name is used as both file name and photo id.
 * The image file is re-encoded through ImageConvertUtil, with up to three attempts to bring it
 * under 512 KB, and then base64-encoded into File.
 */
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    [DataContract]
    public class UploadPhotoModel
    {
        private string _uid;
        /// <summary>
        /// 车辆出入库时的id，入库和出库时的标识必须相同
        /// </summary>
        [DataMember(Name = "uid")]
        public string Uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        private string _time;
        /// <summary>
        /// 图片更新时间， 格式：
        /// yyyy-MM-dd HH:mm:ss
        /// 进场的时间 可以为空；  出场时间必须填写
        /// </summary>
        [DataMember(Name = "time")]
        public string Time
        {
            get { return _time; }
            set { _time = value; }
        }

        private int _type;
        /// <summary>
        /// 进出场标识 1：入 2：出
        /// </summary>
        [DataMember(Name = "type")]
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _name;
        /// <summary>
        /// 图片最终完整的表现名称
        /// （例如：浙A88888_20150709154022.jpg）
        /// </summary>
        [DataMember(Name = "name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _file;
        /// <summary>
        /// 图片内容base64加密
        /// </summary>
        [DataMember(Name = "file")]
        public string File
        {
            get { return _file; }
            set { _file = value; }
        }

        private string _uploadTime;
        /// <summary>
        /// 上传时间，记录上传时的时间，yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "uploadTime")]
        public string UploadTime
        {
            get { return _uploadTime; }
            set { _uploadTime = value; }
        }

        private string _parkingCode;
        /// <summary>
        /// 收费站编码
        /// </summary>
        [DataMember(Name = "parkingCode")]
        public string ParkingCode
        {
            get { return _parkingCode; }
            set { _parkingCode = value; }
        }

        private string _photoID;
        /// <summary>
        /// 图片唯一编号标识
        /// </summary>
        [DataMember(Name = "photoID")]
        public string PhotoID
        {
            get { return _photoID; }
            set { _photoID = value; }
        }

        public static UploadPhotoModel From(HstParkEnterModel parkEnter)
        {
            // A null record is rejected before any field is read or any file is touched.
            if (parkEnter == null) throw new ArgumentNullException("parkEnter");

            var result = new UploadPhotoModel();
            result.Uid = parkEnter.HZuId;
            result.Time = DateUtil.Format(DateUtil.FromLongText(parkEnter.ActTime));
            result.Type = 1;
            // The name joins the plate number and a timestamp derived from ActTime. For plate P,
            // the result has the form "P_<timestamp>.jpg".
            result.Name = string.Format("{0}_{1}.jpg", parkEnter.CarNumber, DateUtil.GetTimestamp(DateUtil.FromLongText(parkEnter.ActTime)));
            result.File = GetFileBase64String(parkEnter.HZfile);
            // UploadTime is taken from the record's UpdateTime, not from the clock at the moment
            // of upload.
            result.UploadTime = parkEnter.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
            result.ParkingCode = Config.Get("system.parkID");
            // PhotoID reuses Name, so two records with the same plate and ActTime produce the same
            // photo id.
            result.PhotoID = result.Name;

            return result;
        }
        public static UploadPhotoModel From(HstParkLeaveModel parkLeave)
        {
            if (parkLeave == null) throw new ArgumentNullException("parkLeave");

            var result = new UploadPhotoModel();
            result.Uid = parkLeave.HZuId;
            result.Time = DateUtil.Format(DateUtil.FromLongText(parkLeave.ActTime));
            // Type 2 marks an exit. Apart from that, the mapping is the same as in the entry
            // overload.
            result.Type = 2;
            result.Name = string.Format("{0}_{1}.jpg", parkLeave.CarNumber, DateUtil.GetTimestamp(DateUtil.FromLongText(parkLeave.ActTime)));
            result.File = GetFileBase64String(parkLeave.HZfile);
            result.UploadTime = parkLeave.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
            result.ParkingCode = Config.Get("system.parkID");
            result.PhotoID = result.Name;

            return result;
        }

        static string GetFileBase64String(string fileName)
        {
            // A missing file raises a plain Exception naming the path. This check sits outside the
            // try block, so that exception is not wrapped.
            if(!new System.IO.FileInfo(fileName).Exists)
            {
                throw new Exception(fileName + "不存在");
            }

            string imgString = null;

            try
            {
                var bytes = ImageConvertUtil.ConvertImage(fileName, new System.Drawing.Size(1024, 1024), InterpolationMode.Bicubic);
                // The limit is 512 * 1024 = 524,288 bytes. If the bicubic 1024x1024 result is
                // larger, the image is re-encoded with low-quality interpolation at the same size.
                if(bytes.Length > 512 * 1024)
                {
                    bytes = ImageConvertUtil.ConvertImage(fileName, new System.Drawing.Size(1024, 1024), InterpolationMode.Low);
                }

                // If the image is still over the limit, a third pass uses a 512x512 size. That
                // result is kept whatever its size, because no further check follows. For example,
                // results of 700,000 bytes and then 600,000 bytes lead to the 512x512 output being
                // used.
                if(bytes.Length > 512 * 1024)
                {
                    bytes = ImageConvertUtil.ConvertImage(fileName, new System.Drawing.Size(512, 512), InterpolationMode.Low);
                }

                Logger.GetRoot().Info(string.Format("图片文件{0},图片大小:{1}", fileName, bytes.Length));
                // Base64 grows the data by about a third. A 524,288-byte image becomes ceil(524288
                // / 3) * 4 = 699,052 characters.
                imgString = Convert.ToBase64String(bytes);
                return imgString;
            }
            catch(Exception ex)
            {
                // Any conversion or encoding failure is rethrown as a new Exception, with the
                // original kept as the inner exception.
                throw new Exception("转换图片大小", ex);
            }
        }
    }
}
