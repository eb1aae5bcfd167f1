namespace tordenia.os.Custom.CALTAVIO
{
    /// <summary>
    /// Blacklist record body. Fields are lower-case and named after the wire keys, so renaming a
    /// property changes what the other side receives. operate_type takes only the values 1 to 4
    /// listed below.
    /// </summary>
    public class UploadBlackList
    {
        /// <summary>
        /// 请求服务名称(SC_RECO)
        /// </summary>
        public string service { get; set; }
        /// <summary>
        /// 停车场ID
        /// </summary>
        public string parkid { get; set; }
        /// <summary>
        /// 黑名单记录ID
        /// </summary>
        public string recordid { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        public string car_number { get; set; }
        /// <summary>
        /// 操作人员 
        /// </summary>
        public string operater { get; set; }
        /// <summary>
        /// 创建时间 
        /// </summary>
        public string create_time { get; set; }
        /// <summary>
        /// 修改时间 
        /// </summary>
        public string modify_time { get; set; }
        /// <summary>
        /// 备注 		  
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 操作类型：
        /// 1-拉入黑名单
        /// 2-修改黑名单 
        ///  3-撤销黑名单 
        ///  4-临时放行
        /// </summary>
        public int operate_type { get; set; }
    }
    /// <summary>
    /// Gate-opening record body. gatenamee and operater are key names and must be kept exactly as
    /// spelled. gateid is an int, so an unset channel is sent as 0.
    /// </summary>
    public class UploadOpenStrobe
    {
        /// <summary>
        /// 7.1. 添加开闸记录<br/>
        /// 请求服务名称(ADD_RECODE)
        /// </summary>
        public string service { get; set; }
        /// <summary>
        /// 停车场ID
        /// </summary>
        public string parkid { get; set; }
        /// <summary>
        /// 开闸记录ID
        /// </summary>
        public string recordid { get; set; }
        /// <summary>
        /// 开闸时间 
        /// </summary>
        public string opentime { get; set; }
        /// <summary>
        /// 开闸通道 
        /// </summary>
        public int gateid { get; set; }
        /// <summary>
        /// 开闸通道名称 
        /// </summary>
        public string gatenamee { get; set; }
        /// <summary>
        /// 操作人员 
        /// </summary>
        public string operater { get; set; 
        }
        /// <summary>
        /// 开闸原因
        /// </summary>
        public string reason { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
    }
    /// <summary>
    /// Photo or video upload body. recordid must match the ID already sent in the gate-opening or
    /// passage record. The picture goes inline as a BASE64 string in content.
    /// </summary>
    public class UploadFile
    {
        /// <summary>
        /// 请求服务名称(PIC)
        /// </summary>
        public string service { get; set; }
        /// <summary>
        /// 停车场ID
        /// </summary>
        public string parkid { get; set; }
        /// <summary>
        /// 记录ID，生成开闸记录和通行记录的管理后台记录ID
        /// </summary>
        public string recordid { get; set; }
        /// <summary>
        /// 照片分类
        /// 文件抓拍类型：1-开闸记录闸口照片,2-开闸记录视频照片，3-通行记录
        /// 闸口照片，4-通行记录视频照片 
        /// </summary>
        public int pic_type { get; set; }
        /// <summary>
        /// 文件来源
        /// 文件来源方：1-抓拍，2-上传
        /// </summary>
        public int pic_source { get; set; }
        /// <summary>
        /// 图片流
        /// 推送图片流或视频流的BASE64字符串
        /// </summary>
        public string content { get; set; }
    }
}
