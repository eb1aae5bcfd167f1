/*
 * Reads entry and exit records from the RealTimeInData table for upload and marks them once sent.
 * GetUploadInOutData selects unsent rows and passes this object to DBAccessor.Query as the row
 * processor. ProcessResultSet turns each row into an InOutData with a head and a data part,
 * loading the referenced photos from disk and re-encoding them as base64 JPEG.
 * UpdateInOutUploadFlag writes the resulting SendFlag back by AutoId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Custom.JiaoGuanSuo.ParkingInOut 
{
    public class InOutDataDaoSqlServer : DaoBase, InOutDataDao,DBResultSetProcessor
    {
       

        /// <summary>
        /// This is the base SELECT without a filter; callers append their WHERE clause to it.
        /// </summary>
        const string SQL_GET_PARKINGINOUTDATA = @"select AutoId, bh, mc, cjbs, scsj, jccsjid, hphm, hpzl, fs, crkbh, csys, tp, tztp, tgsj, sjzt, id, SendFlag from  RealTimeInData";

        /// <summary>
        /// This is the JPEG quality, from 0 to 100; GDI+ expects the Quality encoder parameter as a
        /// long.
        /// </summary>
        private long _jpegQuality = 100L;
       
        /// <summary>
        /// Builds one InOutData per row.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            InOutData InOutData = new InOutData();

            InOutData.AutoId = Convert.ToString(row["AutoId"]);

            InOutDataHead head = new InOutDataHead();
            // The park number comes from the system.parkID setting, not from the bh column.
            head.Bh = Config.Get("system.parkID");
            head.Mc = Convert.ToString(row["mc"]);

            // The scsj column only decides whether Scsj is set at all: when present, Scsj gets the
            // current time, and when it is NULL, Scsj is left unset.
            if (!(DBNull.Value == row["scsj"]))
            {
                head.Scsj = DateUtil.Format(DateTime.Now);
            }

            head.Version = JiaoGuanSuoConfig.GetVersion;

            InOutData.Head = head;

            InOutDataData data = new InOutDataData();
            // The data record id reuses the row's AutoId.
            data.Jccsjid = Convert.ToString(row["AutoId"]);

            // DBNull.ToString() yields an empty string, so both a NULL and an empty plate become
            // "无牌车".
            if (string.IsNullOrEmpty(row["hphm"].ToString()))
            {
                data.Hphm = "无牌车";
            }
            else
            {
                data.Hphm = Convert.ToString(row["hphm"]);
            }

           
            data.Hpzl = Convert.ToString(row["hpzl"]);

            // A NULL fs leaves Fs at its default value.
            if (!(DBNull.Value == row["fs"]))
            {
                data.Fs = Convert.ToInt32(row["fs"]);
            }

            data.Crkbh = Convert.ToString(row["crkbh"]);
            data.Csys = Convert.ToString(row["csys"]);

            string picPath = Convert.ToString(row["tp"]);

            // Convert.ToString turns a NULL path into an empty string, and File.Exists is false
            // for that and for a missing file, so Tp becomes null instead of throwing.
            if (System.IO.File.Exists(picPath))
            {
                //读取图片压缩
                byte[] imageContent = CompressImage(picPath);
                //转换string
                string picTranString = Convert.ToBase64String(imageContent);
                data.Tp = picTranString;
            }
            else
            {
                data.Tp = null;
            }

            string imagePath = Convert.ToString(row["tztp"]);
            if (System.IO.File.Exists(imagePath))
            {
                byte[] image = CompressImage(imagePath);
                string imageBase64 = Convert.ToBase64String(image);
                data.Tztp = imageBase64;
            }
            else
            {
                data.Tztp = null;
            }


            if (!(DBNull.Value == row["tgsj"]))
            {
                data.Tgsj = DateUtil.Format(Convert.ToDateTime(row["tgsj"]));
            }
            else
            {
                data.Tgsj = null;
            }

            // The data status is fixed at "01"; the sjzt column is read but not used.
            data.Sjzt = "01";

            data.Id = Convert.ToString(row["id"]);

            InOutData.Data = data;
            return InOutData;
        }

        /// <summary>
        ///关口表
        /// </summary>
        /// <returns></returns>
        public List<InOutData> GetUploadInOutData()
        {
            // The query picks rows whose SendFlag equals the integer value of
            // DataSendStatus.Unsend or is NULL, so rows never flagged are also uploaded.
            string sql = string.Format("{0} WHERE ( SendFlag = {1} OR SendFlag IS NULL)",
                                     SQL_GET_PARKINGINOUTDATA, (int)tordenia.os.Common.DataSendStatus.Unsend);
            return DBAccessor.Query<InOutData>(sql, this);
        }

        /// <summary>
        /// 更新数据状态
        /// </summary>
        /// <param name="carinout"></param>
        /// <returns></returns>
        public int UpdateInOutUploadFlag(InOutData carInOutDetail)
        {
            // Both values are formatted straight into the SQL text; AutoId is unquoted and so must
            // be numeric text, as ProcessResultSet produces from the AutoId column.
            string sql = string.Format("UPDATE RealTimeInData SET SendFlag = {0} WHERE AutoID = {1}", carInOutDetail.SendFlag,carInOutDetail.AutoId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 图片压缩
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public   byte[] CompressImage(string path)
        {
            // new Bitmap(path) holds the file open until it is disposed, so the using block
            // releases it when the method returns.
            using (Bitmap orignImage = new Bitmap(path))
            {
                using (var newBitmap = new Bitmap(orignImage.Width, orignImage.Height))
                {
                    using (var compressImageStream = new MemoryStream())
                    {
                        using (var canvas = Graphics.FromImage(newBitmap))
                        {
                            canvas.DrawImage(orignImage, 0, 0, orignImage.Width, orignImage.Height);
                        }
                        var imageEncoderQuality = System.Drawing.Imaging.Encoder.Quality;
                        var encoderParameter = new EncoderParameter(imageEncoderQuality, _jpegQuality);
                        var encoderParameters = new EncoderParameters(1);
                        encoderParameters.Param[0] = encoderParameter;

                        // The codec is chosen by matching the JPEG format GUID; SingleOrDefault
                        // yields null if no codec matches.
                        var imageCodecInfo = ImageCodecInfo.GetImageDecoders().SingleOrDefault(c => c.FormatID == ImageFormat.Jpeg.Guid);
                        newBitmap.Save(compressImageStream, imageCodecInfo, encoderParameters);
                        // ToArray copies the bytes out before the stream is disposed.
                        return compressImageStream.ToArray();
                    }
                }
            }

           
        }
    }
}
