/*
 * Builds Syvonex photo metadata from park entry and leave history records, and encodes image files
 * as Base64. The two From overloads differ only in Type: 1 for entry and 2 for leave. Both name
 * the photo from the plate and the ActTime timestamp. GetFileBase64String tries up to three
 * cheaper conversions and stops once the bytes are at most 524288.
 */
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Syvonex
{
    [DataContract]
    public class SyvonexPhoto
    {
        [DataMember(Name = "data")]
        public SyvonexPhotoData Data { get; set; }

        public SyvonexPhoto()
        {

        }

        /// <summary>
        /// A null record throws instead of returning null. ActTime is parsed once for Time and
        /// again for the timestamp, so plate X with timestamp T gives "X_T.jpg" as both Name and
        /// PhotoID.
        /// </summary>
        public static SyvonexPhotoData From(HstParkEnterModel parkEnter)
        {
            if (null == parkEnter)
            {
                throw new ArgumentNullException(nameof(parkEnter));
            }

            // ParkingCode and UploadTime are already set by the SyvonexPhotoData constructor.
            SyvonexPhotoData photo = new SyvonexPhotoData();
            photo.Uid = parkEnter.HZuId;
            photo.Time = DateUtil.Format(DateUtil.FromLongText(parkEnter.ActTime));
            photo.Type = 1;
            photo.Name = string.Format("{0}_{1}.jpg", parkEnter.CarNumber, DateUtil.GetTimestamp(DateUtil.FromLongText(parkEnter.ActTime)));
            photo.PhotoID = photo.Name;

            return photo;
        }

        public static SyvonexPhotoData From(HstParkLeaveModel parkLeave)
        {
            if (null == parkLeave)
            {
                throw new ArgumentNullException(nameof(parkLeave));
            }

            SyvonexPhotoData photo = new SyvonexPhotoData();
            photo.Uid = parkLeave.HZuId;
            photo.Time = DateUtil.Format(DateUtil.FromLongText(parkLeave.ActTime));
            photo.Type = 2;
            photo.Name = string.Format("{0}_{1}.jpg", parkLeave.CarNumber, DateUtil.GetTimestamp(DateUtil.FromLongText(parkLeave.ActTime)));
            photo.PhotoID = photo.Name;
            return photo;
        }

        public static string GetFileBase64String(string fileName)
        {
            // A missing file throws before the try block, so that exception is not wrapped by the
            // catch below.
            if (!new FileInfo(fileName).Exists)
            {
                throw new Exception(fileName + "不存在");
            }
            byte[] data = null;
            string str = null;
            try
            {
                data = ImageConvertUtil.ConvertImage(fileName, new Size(1024, 1024), System.Drawing.Drawing2D.InterpolationMode.Bicubic, (System.Drawing.Imaging.ImageFormat)null);
                // The second pass keeps the 1024x1024 size but switches to low interpolation. The
                // third pass runs only if the result is still over 512 KiB, and it also halves the
                // size to 512x512.
                if (data.Length > 524288)
                {
                    data = ImageConvertUtil.ConvertImage(fileName, new Size(1024, 1024), System.Drawing.Drawing2D.InterpolationMode.Low, (System.Drawing.Imaging.ImageFormat)null);
                }
                if (data.Length > 524288)
                {
                    data = ImageConvertUtil.ConvertImage(fileName, new Size(512, 512), System.Drawing.Drawing2D.InterpolationMode.Low, (System.Drawing.Imaging.ImageFormat)null);
                }
                // The third result is used whatever its size. The logged length counts bytes
                // before Base64 encoding, which adds about a third.
                Logger.GetRoot().Info($"图片文件{fileName},图片大小:{data.Length}");
                str = Convert.ToBase64String(data);
                return str;
            }
            catch (Exception ex)
            {
                // Any conversion or encoding failure is rethrown with the original exception as
                // InnerException.
                throw new Exception("转换图片大小", ex);
            }
        }
    }
}
