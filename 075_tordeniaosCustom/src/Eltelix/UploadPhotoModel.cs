/*
 * Builds upload records for vehicle photos from entry and exit records, and turns an image file
 * into a Base64 string small enough to send. Both From overloads fill the same fields in the same
 * way. They differ only in the source record type and the Type code, which is 1 for entry and 3
 * for exit. GetFileBase64String works on its own: it re-encodes the file at a smaller size until
 * the bytes fit a size limit, then Base64-encodes the result.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;

namespace tordenia.os.Custom.Eltelix
{
    [DataContract()]
    public class UploadPhotoModel
    {
        /// <summary>
        /// 停车订单ID（出场保存入场订单,入场时则是保存该停车记录ID）
        /// </summary>
         [DataMember(Name = "uid")]
        public string Uid { get; set; }

         /// <summary>
         /// 停车开始时间，特征图片出现时间
         /// </summary>
         [DataMember(Name = "time")]
         public string Time { get; set; }
         /// <summary>
         /// 特征标识,1-进场抓怕,2-中间建模,3-出场抓拍,4-修改抓拍
         /// </summary>
         [DataMember(Name = "type")]
         public int Type { get; set; }
         /// <summary>
         /// 文件名【车牌号_抓拍时间戳】.jpg
         /// </summary>
         [DataMember(Name = "name")]
         public string Name { get; set; }
         /// <summary>
         /// 上传时间
         /// </summary>
         [DataMember(Name = "uploadTime")]
         public string UploadTime { get; set; }
         /// <summary>
         /// 车场编号
         /// </summary>
         [DataMember(Name = "parkingCode")]
         public string ParkingCode { get; set; }
         /// <summary>
         /// 与name 字段保持一致
         /// </summary>
         [DataMember(Name = "photoID")]
         public string PhotoID { get; set; }

        public static UploadPhotoModel From(HstParkEnterModel parkEnter)
        {
            if (parkEnter == null)
            {
                throw new NotImplementedException();
            }
            var model = new UploadPhotoModel();
            // Uid takes HZuId from the entry record unchanged.
            model.Uid = parkEnter.HZuId;
            // ActTime is text: it is parsed into a date and then re-formatted by DateUtil.Format,
            // so Time and the name's timestamp both come from the same instant.
            model.Time = DateUtil.Format(DateUtil.FromLongText(parkEnter.ActTime));
            model.Type = 1;
            // The file name is the plate number and the ActTime timestamp joined by an underscore,
            // with a .jpg suffix. For example, plate P with timestamp T gives "P_T.jpg".
            model.Name = string.Format("{0}_{1}.jpg", parkEnter.CarNumber, DateUtil.GetTimestamp(DateUtil.FromLongText(parkEnter.ActTime)));
            // UploadTime comes from UpdateTime, not ActTime, formatted as "yyyy-MM-dd HH:mm:ss".
            model.UploadTime = parkEnter.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
            model.ParkingCode = EltelixConfig.ParkingCode;
            // PhotoID copies Name, so it must be assigned after Name is built.
            model.PhotoID = model.Name;
            return model;
        }

        public static UploadPhotoModel From(HstParkLeaveModel parkLeave)
        {
            if (parkLeave == null)
            {
                throw new NotImplementedException();
            }
            var model = new UploadPhotoModel();
            model.Uid = parkLeave.HZuId;
            model.Time = DateUtil.Format(DateUtil.FromLongText(parkLeave.ActTime));
            // Type 3 marks an exit capture.
            model.Type = 3;
            model.Name = string.Format("{0}_{1}.jpg", parkLeave.CarNumber, DateUtil.GetTimestamp(DateUtil.FromLongText(parkLeave.ActTime)));
            model.UploadTime = parkLeave.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
            model.ParkingCode = EltelixConfig.ParkingCode;
            model.PhotoID = model.Name;
            return model;
        }

        public static string GetFileBase64String(string fileName)
        {
            // The existence check sits outside the try, so a missing file raises its own message
            // and is not wrapped as a conversion failure.
            if (!(new System.IO.FileInfo(fileName).Exists))
            {
                throw new Exception(fileName + "不存在");
            }
            string base64String = null;
            try
            {
                //第一次压缩图片
                var bytes = ImageConvertUtil.ConvertImage(fileName, new System.Drawing.Size(1024, 1024), System.Drawing.Drawing2D.InterpolationMode.Bicubic, null);
                // The limit is 1024 * 512 = 524,288 bytes. A 600,000-byte bicubic result triggers
                // a second pass at the same 1024x1024 size with low-quality interpolation.
                if (bytes.Length > 1024 * 512)
                {
                    //最大如果超分辨率的话，使用低
                    bytes = ImageConvertUtil.ConvertImage(fileName, new System.Drawing.Size(1024, 1024), System.Drawing.Drawing2D.InterpolationMode.Low, null);
                }
                // The last step shrinks the target to 512x512. Nothing checks the size after this
                // pass, so its output is used even if it is still over the limit.
                if (bytes.Length > 1024 * 512)
                {
                    //最大如果超分辨率的话，使用低
                    bytes = ImageConvertUtil.ConvertImage(fileName, new System.Drawing.Size(512, 512), System.Drawing.Drawing2D.InterpolationMode.Low, null);
                }
                Logger.GetRoot().Info(string.Format("图片文件{0},图片大小:{1}", fileName, bytes.Length));
                 base64String = Convert.ToBase64String(bytes);
                return base64String;
            }
            catch (Exception ex)
            {
                // Any failure in the three conversions, the logging or the encoding is rethrown
                // with the original as the inner exception.
                throw new Exception("转换图片大小", ex);
            }
        }
    }
}
