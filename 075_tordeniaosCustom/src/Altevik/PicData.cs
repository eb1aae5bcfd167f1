/*
 * Builds a picture-upload payload for the Altevik side from a park entry or leave record. From
 * copies the identifiers and times, then reads the image file named by HZfile, shrinks it and
 * stores it as Base64 in content. Shrinking tries up to three conversions, moving to low
 * interpolation and then a 512x512 size while the bytes exceed 524288. SetSign passes the whole
 * object to AltevikHelper.GetSign, so calling it before From would hand over unset fields.
 */
using System;
using tordenia.os.Util;
using System.IO;
using System.Drawing;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;

namespace tordenia.os.Custom.Altevik
{
    /// <summary>
    /// 图片下载
    /// </summary>
    public class PicData : SignBase
    {
        /// <summary>
        /// 是	string(32)	车场业务系统标识（托管平台分配给车场的唯一标识）	车场标识
        /// </summary>
        public string comId { get; set; }

        /// <summary>
        ///  是	string(64)	图片唯一标识	图片ID 
        /// </summary>
        public string fileId { get; set; }

        /// <summary>
        /// 是	int		图片类型 
        /// 0:整体画面
        /// 1:车牌
        /// 2：车辆
        /// </summary>
        public int pictureType { get; set; }

        /// <summary>
        /// 是	string	图片URL
        /// </summary>
        public string urlAddress { get; set; }

        /// <summary>
        /// 是	long	从哪个位置获取图片，用于获取图片大小较大时，
        /// 可以分片传输，默认值为0（单片传输）
        /// </summary>
        public long startPosition { get; set; }

        /// <summary>
        /// 分片获取图片Base64内容，局部下载时此
        /// 参数必传，默认为0
        /// </summary>
        public string content { get; set; }

        /// <summary>
        /// 是	long	创建时间	
        /// </summary>
        public long createTime { get; set; }

        /// <summary>
        /// 是	long	更新时间	
        /// </summary>
        public long updateTime { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// Both overloads fill the same fields the same way. pictureType is fixed at 2 and
        /// startPosition at 0, so the whole image goes in one piece. A missing HZfile throws from
        /// GetFileBytes before the timestamps are set.
        /// </summary>
        public void From(String strFileId,HstParkEnterModel model)
        {
            comId = AltevikConfig.ComId;
            fileId = strFileId;
            pictureType = 2;
            urlAddress = model.HZfile;
            startPosition = 0;
            content = GetFileBytes(model.HZfile);
            createTime = DateUtil.FromLongText(model.ActTime).GetTimestampMs();
            updateTime = model.UpdateTime.GetTimestampMs();
        }

        /// <summary>
        /// Mirrors the entry overload for a leave record, so a change to one should be matched in
        /// the other.
        /// </summary>
        public void From(String strFileId, HstParkLeaveModel model)
        {
            comId = AltevikConfig.ComId;
            fileId = strFileId;
            pictureType = 2;
            urlAddress = model.HZfile;
            startPosition = 0;
            content = GetFileBytes(model.HZfile);
            createTime = DateUtil.FromLongText(model.ActTime).GetTimestampMs();
            updateTime = model.UpdateTime.GetTimestampMs();
        }

        private static String GetFileBytes(String fileName)
        {
            FileInfo file = new FileInfo(fileName);
            // The missing-file check sits outside the try, so its message reaches the caller
            // unwrapped, while conversion failures are wrapped below.
            if (!file.Exists)
            {
                throw new Exception(fileName + "不存在");
            }
            try
            {
                Byte[] bytes = ImageConvertUtil.ConvertImage(fileName, new Size(1024, 1024));
                // 524288 bytes is 512 KiB, and each retry runs only if the previous result is
                // still larger. The third attempt's bytes are used whatever their size. A
                // 524288-byte image becomes 699052 Base64 characters.
                if (bytes.Length > 524288)
                {
                    bytes = ImageConvertUtil.ConvertImage(fileName, new Size(1024, 1024), 
                        System.Drawing.Drawing2D.InterpolationMode.Low);
                }

                if (bytes.Length > 524288)
                {
                    bytes = ImageConvertUtil.ConvertImage(fileName, new Size(512, 512), 
                        System.Drawing.Drawing2D.InterpolationMode.Low);
                }
                Logger.GetRoot().Info(string.Format("图片文件{0},图片大小:{1}", fileName, bytes.Length));
                String strData = Convert.ToBase64String(bytes);
                return strData;
            }
            catch(Exception ex)
            {
                throw new Exception("转换图片大小", ex);
            }
            
        }

        public override void SetSign()
        {
            sign = AltevikHelper.GetSign(this);
        }
    }




}
