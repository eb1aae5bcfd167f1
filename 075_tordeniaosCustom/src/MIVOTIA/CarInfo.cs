/*
 * Plain data holder for one vehicle capture at a lane: controller and lane identifiers, front and
 * rear plate details, vehicle look, picture paths and push status.
 */
namespace tordenia.os.Custom.MIVOTIA
{
    /// <summary>
    /// All members are auto-properties with no checks. Times (PassTime, InputTime) and flags
    /// (Identical, SendFlag) are stored as strings, so their format is whatever the producer
    /// writes. DriverWayNo is the only number and defaults to 0.
    /// </summary>
    public class CarInfo
    {
     
        //控制器编号
        public string ControllerNo { get; set; }
        //卡号
        public string CardId { get; set; }
        //停车场标识
        public string GateId { get; set; }
        //方向类型
        public string DirectionType { get; set; }
        //通道序号
        public int DriverWayNo { get ; set; }
        //通道类型
        public string DriverWayType { get; set; }
        //证件类型
        public string LicenseType { get; set; }
        //抓拍时间
        public string PassTime { get; set; }
        //车牌颜色
        public string LicenseColor { get; set; }
        //车辆类型
        public string CarType { get; set; }
        //车牌号
        public string License { get; set; }
        //尾牌
        public string BackLicense { get; set; }
        //尾牌颜色
        public string BackLicenseColor { get; set; }
        //是否一致
        public string Identical { get; set; }
        //车身颜色
        public string CarColor { get; set; }
        //车辆品牌
        public string CarBrand { get; set; }
        //车辆型号
        public string CarShape { get; set; }
        //抓拍图片1 xxx.jpg
        public string PicPath1 { get; set; }
        //抓拍图片2 xxx.jpg
        public string PicPath2 { get; set; }
        //抓拍图片3 xxx.jpg
        public string PicPath3 { get; set; }
        //车辆特征图片
        public string FeaturePic { get; set; }
        //驾驶员图片
        public string DriverPic { get; set; }
        //副驾驶图片
        public string CopilotPic { get; set; }
        //推送标志
        public string SendFlag { get; set; }
        //入库时间
        public string InputTime { get; set; }
    }
}
