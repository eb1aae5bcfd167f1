using tordenia.os.Park;
using System;
using System.Web;
using tordenia.os.Util;
using tordenia.os.Park.Car;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Concurrent;
using tordenia.os.Custom;
namespace tordenia.os.Custom.Prilafen
{
    #region 
    /// <summary>
    /// Gate-opening record. Each trailing comment maps a field to its column in
    /// temporary_enter_exit_record.
    /// </summary>
    public class VInOutRecord
    {
        public String DevRId { get; set; } //string    设备编码(设备编码保持全市唯一并不能随意更改)   设备主键ID

        /// <summary>
        /// -1 means unknown, 0 forced, 1 QR scan, 2 button, 3 keypad and 99 other. Any other value
        /// is outside the listed range.
        /// </summary>
        public int TcmType { get; set; } //int 进出场方式   -1.未知方式  0.强制方式  1.扫描二维码开闸  2.按键开闸  3.键盘开闸   99.其它方式   对应temporary_enter_exit_record表的start_name字段或temporary_enter_exit_record表的end_name字段 

        public DateTime OpenDate { get; set; } //DateTime 开闸日期  按键开闸时间  对应temporary_enter_exit_record表的enter_time字段或temporary_enter_exit_record表的exit_time字段

        public Int64 StaffNo { get; set; } //Int64  操作者编号  杆机同离柜员设备编号保持一致  操作者对应temporary_enter_exit_record表的enter_user或temporary_enter_exit_record表的exit_user字段

        public String StaffName { get; set; } //string  操作员姓名(操作员必须持有可以登录的信息)   操作者姓名

        public String OpenPicture { get; set; } //string  贝塔图片地址 采用贝塔抓拍照片传输方式 http://<IP地址>:<端口号>/beta//<车辆编号>_yyyyMMddHHmmss来自哪一个上下行的<车辆编号>

        public String OpenPicData { get; set; } //string  图片内容  对应temporary_enter_exit_record表的enter_photo或对应temporary_enter_exit_record表的exit_photo  C#中使用byte[]类型存储图片内容
    }
    /// <summary>
    /// Acknowledgement from the receiving side. ReceiveTime is used to compute response time, and
    /// ReceiveContent is used to check what arrived.
    /// </summary>
    public class VServiceCallBack
    {
        public String MsgId { get; set; } //string  返回值   帐务查询的消息ID

        public Boolean IsReceiveSuccess { get; set; } //Boolean  返回值  0表示接收失败 1表示接收成功

        public DateTime ReceiveTime { get; set; } //DateTime  返回值  消息接收时间，用于计算省级市级间的响应时间

        public String ReceiveContent { get; set; } //string  返回值  接收到的端上传的消息内容，省级市级间的通讯，用于验证端上传的内容是否上传到省级了

        public DateTime ErrorTime { get; set; } //DateTime  返回值  异常时间

        public String ErrorContent { get; set; } //string  返回值  异常信息
    }
    /// <summary>
    /// Result of an upload: a success flag plus an error message.
    /// </summary>
    public class VRecordResponse
    {
        public Boolean IsSuccess;
        public string ErrorMsg;
    }
    #endregion
}
