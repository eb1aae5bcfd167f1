using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using tordenia.os.Util;

namespace tordenia.os.Custom.Welvavel
{
    ///<summary>
    /// 分享通道接口
    ///</summary>
	[ServiceContract]
    public interface WelvavelService
    {
        /// <summary>
        /// 推车辆出入场数据
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        /// <param name="imgUrl">图片地址</param>
        /// <param name="time">时间</param>
        /// <param name="type">0：出场，1：入场</param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadParkInOut(string licensePlate, string imgUrl, DateTime time, int type);

        /// <summary>
        /// 推车位状态信息
        /// </summary>
        /// <param name="from">广告主id</param>
        /// <param name="group">LotGroup的id（人照停车场就使用停车场id即可）</param>
        /// <param name="floor">车位所在楼层，如果没有分层的话该字段使用floor</param>
        /// <param name="parkLotName">车位编号</param>
        /// <param name="status">车位状态。0代表错误，1代表占用，2代表空闲。默认使用2。</param>
        /// <param name="licensePlate">车牌号（text）</param>
        /// <param name="imgUrl">停车位的图片链接</param>
        /// <param name="updateDate">状态变化的时间</param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadParkLotStatus(string from, string group, string floor,
            string parkLotName, int status, string licensePlate, string imgUrl, DateTime updateDate);

        /// <summary>
        /// 通知二维码扫描
        /// </summary>
        /// <param name="noticeDevID">设备id</param>
        /// <returns></returns>
        [OperationContract]
        ResResult NoticeQrcodeScan(string noticeDevID);
    }
}
