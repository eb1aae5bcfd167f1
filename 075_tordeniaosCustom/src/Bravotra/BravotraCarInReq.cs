using System;

namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// 行驶证入场入口
    /// </summary>
    public class BravotraCarInReq
    {
        /// <summary>
        /// 入场uuid
        /// </summary>
        public string inUuid { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        public string orgUuid { get; set; }

        /// <summary>
        /// 厂商编码
        /// </summary>
        public string factoryCode { get; set; }

        /// <summary>
        /// 车道编号
        /// </summary>
        public string laneUuid { get; set; }

        /// <summary>
        /// 停车场编号
        /// </summary>
        public string yardUuid { get; set; }

        /// <summary>
        /// 用户类型value
        /// 限制条件：非空数字
        /// </summary>
        public int typeValue { get; set; }

        /// <summary>
        /// 用户类型
        /// 限制条件：非空字符串
        /// </summary>
        public string typeText { get; set; }

        /// <summary>
        /// 会员编码
        /// </summary>
        public string certificateText { get; set; }

        /// <summary>
        /// 计费规则名称
        /// 限制条件：非空字符串
        /// </summary>
        public string billingCategoryName { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>
        public Int64 inTime { get; set; }

        /// <summary>
        /// 入场车牌号码
        /// </summary>
        public string autoPlate { get; set; }

        /// <summary>
        /// 是否修正车牌
        /// 修正标识 1代表已修正 0 代表未修正
        /// </summary>
        public string regautoPlate { get; set; }

        /// <summary>
        /// 入场车辆照片（可为NULL） 
        /// base64字符串
        /// </summary>
        public string vehicleBigpic { get; set; }

        /// <summary>
        /// 入场车辆全景照片（可为NULL）
        /// base64字符串
        /// </summary>
        public string vehiclePicFull { get; set; }

        /// <summary>
        /// 入场车辆小图（可为NULL）
        /// base64字符串
        /// </summary>
        public string vehicleSmallpic { get; set; }

        /// <summary>
        /// 验证用户姓名（可以为NULL）
        /// </summary>
        public string personName { get; set; }

        /// <summary>
        /// 验证用户车辆属性（可以为NULL）
        /// </summary>
        public string vehicleAttributes { get; set; }

        /// <summary>
        /// 验证证件信息特别文本（可以为NULL）
        /// </summary>
        public string certificateProperty { get; set; }

        /// <summary>
        /// 操作员uuid(可以为NULL)
        /// </summary>
        public string operUuid { get; set; }

        /// <summary>
        /// 操作员姓名(可以为NULL)
        /// </summary>
        public string operName { get; set; }

        /// <summary>
        /// 备注（可以为NULL）
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 数据来源
        /// </summary>
        public string dataSource { get; set; }

        
    }
}
