/*
 * Fills a picture record from a vehicle entry or leave record, and can then sign it. The two From
 * overloads differ only in the value given to picture. Both read the size of the image file on
 * disk, so that file must exist when From runs. SetSign passes the whole object to
 * AltevikHelper.GetSign and stores the result in the inherited sign field. The signature therefore
 * reflects whatever field values are set when SetSign is called.
 */
using System.IO;
using Newtonsoft.Json;
using tordenia.os.Util;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;

namespace tordenia.os.Custom.Altevik
{
    /// <summary>
    /// 图片信息
    /// </summary>
    public class PicInfo: SignBase
    {
        /// <summary>
        /// 企业Id
        /// </summary>
        public string comId { get; set; }

        /// <summary>
        /// 停车场Id
        /// </summary>
        public string parkingOrSectionId { get; set; }

        /// <summary>
        /// 通行的订单号
        /// </summary>
        public string orderId { get; set; }

        /// <summary>
        /// 图片类型（1.入场抓拍2.出场抓拍）
        /// </summary>
        public int picture { get; set; }

        /// <summary>
        /// 图片格式类型（0.其他1.bmp2.png3.jpeg4.gif）
        /// </summary>
        public int pictureType { get; set; }

        /// <summary>
        /// 图片大小（单位B）
        /// </summary>
        public long size { get; set; }

        /// <summary>
        /// 开始时间-时间戳（毫秒级）
        /// </summary>
        public long createTime { get; set; }

        /// <summary>
        /// 结束时间-时间戳（毫秒级）
        /// </summary>
        public long updateTime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 从入场模型对象转换
        /// </summary>
        public void From(HstParkEnterModel model)
        {
            comId = AltevikConfig.ComId;
            // Both parking and order ids are prefixed with comId; with ComId "C1" and ParkingId
            // "P9" this gives "C1P9", and HZuId "88" gives orderId "C188".
            parkingOrSectionId = comId + AltevikConfig.ParkingId;
            orderId = comId + model.HZuId;
            // Picture 1 marks an entry capture; pictureType 2 is fixed and is listed as png in the
            // field's comment, whatever the file really is.
            picture = 1;
            pictureType = 2;

            // FileInfo.Length throws FileNotFoundException if no file exists at HZfile, and a null
            // path fails in the constructor, so From does not complete.
            FileInfo fileInfo = new FileInfo(model.HZfile);
            size = fileInfo.Length;
            // createTime comes from the ActTime text parsed by DateUtil.FromLongText, while
            // updateTime is converted from UpdateTime directly.
            createTime = DateUtil.GetTimestampMs(DateUtil.FromLongText(model.ActTime));
            updateTime = DateUtil.GetTimestampMs(model.UpdateTime);
        }

        /// <summary>
        /// 从出场模型对象转换
        /// </summary>
        public void From(HstParkLeaveModel model)
        {
            comId = AltevikConfig.ComId;
            parkingOrSectionId = comId + AltevikConfig.ParkingId;
            orderId = comId + model.HZuId;
            // Picture 2 marks a leave capture; every other field is filled exactly as in the entry
            // overload.
            picture = 2;
            pictureType = 2;

            FileInfo fileInfo = new FileInfo(model.HZfile);
            size = fileInfo.Length;
            createTime = DateUtil.GetTimestampMs(DateUtil.FromLongText(model.ActTime));
            updateTime = DateUtil.GetTimestampMs(model.UpdateTime);
        }

        /// <summary>
        /// 得到签名
        /// </summary>
        public override void SetSign()
        {
            sign = AltevikHelper.GetSign(this, true);
        }
    }
}
