using System.Collections.Generic;

namespace tordenia.os.Custom.BRIROTIA
{
    #region 公共返回类
    /// <summary>
    /// 公共返回参数
    /// </summary>
    public class BaseResModel
    {
        /// <summary>
        ///返回码
        ///     该PaaS服务接口自定义的一个业务场景处理结果状态码，非Http协议状态码;有效取值范围：1字节[0-255]
        ///        非负数为成功码（如：0、1…10等)，负数为失败码（如：-1、-2等)
        /// </summary>
        public string resCode { get; set; }

        ///<summary>
        ///返回码异常描述信息,如果返回码指示成功，该描述为空。如果返回码标志失败，该描述不可为空。
        ///</summary>
        public string resMsg { get; set; }
    }

    /// <summary>
    /// 公共出参
    /// </summary>
    public class RetModel { }
    #endregion

    #region 请求参数模型
    /// <summary>
    /// 公共入参
    /// </summary>
    public class ParmModel { }

    /// <summary>
    /// 查询人员车辆信息入参模型
    /// </summary>
    public class VehicleInfoReqModel : ParmModel
    {
        ///<summary>
        ///停车场id
        ///<para>类型：字符串。 长度：100字符。 非必填; 不填默认查询所有停车场</para>
        ///</summary>
        public string parkCode { get; set; }

        ///<summary>
        ///车牌号
        ///<para>类型：字符串。 长度：8字符。 非必填</para>
        ///</summary>
        public string plateNo { get; set; }

        ///<summary>
        ///人员卡编号
        ///<para>类型：字符串。 长度：19字符。 非必填</para>
        ///</summary>
        public string cardId { get; set; }
    }

    /// <summary>
    /// 预约单个入参模型
    /// </summary>
    public class BookingAddReqModel : ParmModel
    {
        ///<summary>
        ///停车场id
        ///<para>类型：字符串。 长度：100字符。 必填</para>
        ///</summary>
        public string parkCode { get; set; }

        ///<summary>
        ///车牌号
        ///<para>类型：字符串。 长度：8字符。 必填</para>
        ///</summary>
        public string plateNo { get; set; }

        ///<summary>
        /// 预付金额（分）
        ///<para>类型：整数型。 长度：5字符。 必填</para>
        ///</summary>
        public int preMoney { get; set; }

        ///<summary>
        ///生效时间
        ///<para>类型：字符串。 长度：6字符。 必填
        ///格式：0~9999分钟</para>
        ///</summary>
        public string validFrom { get; set; }

        ///<summary>
        ///结束时间
        ///<para>类型：字符串。 长度：30字符。 必填
        ///格式：yyyy-MM-dd HH:mm:ss</para>
        ///</summary>
        public string validTo { get; set; }

        ///<summary>
        ///预约类型
        ///<para>类型：字符串。 长度：20字符。 必填
        ///取值：授权码
        ///</para>
        ///</summary>
        public string bookType { get; set; }
    }

    /// <summary>
    /// 批量预约入参模型
    /// </summary>
    public class BookingBatchAddReqModel : ParmModel
    {
        ///<summary>
        ///预约记录 
        ///<para>列表长度建议不超过 1000，否则会影响接口正常响应。 必填</para>
        ///</summary>
        public List<BookingAddReqModel> batchBookData { get; set; }

        //初始化
        public BookingBatchAddReqModel()
        {
            // The list is created in the constructor, so callers can add items straight away
            // without checking for null.
            batchBookData = new List<BookingAddReqModel>();
        }
    }

    /// <summary>
    /// 修改预约信息入参模型
    /// </summary>
    public class BookingUpdateReqModel : ParmModel
    {
        ///<summary>
        ///停车场id
        ///<para>类型：字符串。 长度：100字符。 必填</para>
        ///</summary>
        public string parkCode { get; set; }

        ///<summary>
        /// 预约单号
        ///<para>类型：字符串。 长度：36字符。 必填</para>
        ///</summary>
        public string bookId { get; set; }

        ///<summary>
        ///生效时间
        ///<para>类型：字符串。 长度：6字符。 必填
        ///格式：0~9999分钟</para>
        ///</summary>
        public string validFrom { get; set; }

        ///<summary>
        ///结束时间
        ///<para>类型：字符串。 长度：30字符。 必填
        ///格式：yyyy-MM-dd HH:mm:ss</para>
        ///</summary>
        public string validTo { get; set; }

        ///<summary>
        ///预约类型
        ///<para>类型：字符串。 长度：20字符。 必填
        ///取值：授权码
        ///</para>
        ///</summary>
        public string bookType { get; set; }
    }

    /// <summary>
    /// 删除预约入参模型
    /// </summary>
    public class BookingDeleteReqModel : ParmModel
    {
        ///<summary>
        ///停车场id
        ///<para>类型：字符串。 长度：100字符。 必填</para>
        ///</summary>
        public string parkCode { get; set; }

        ///<summary>
        /// 预约单号
        ///<para>类型：字符串。 长度：36字符。 必填</para>
        ///</summary>
        public string bookId { get; set; }
    }
    #endregion

    #region 返回参数模型
    /// <summary>
    /// 查询人员车辆信息出参模型
    /// </summary>
    public class VehicleInfoResModel : RetModel
    {
        /// <summary>
        ///人员车辆信息
        /// </summary>
        public List<VehicleInfoModel> vehicleInfo = new List<VehicleInfoModel>();
        #region 返回参数
        /// <summary>
        /// Both lists start out empty rather than null, so the collections can be enumerated even
        /// when the response leaves them out.
        /// </summary>
        public class VehicleInfoModel
        {
            public VehicleInfoModel()
            {
                areaList = new List<string>();
                plateDetails = new List<PlateDetail>();
            }

            ///<summary>
            ///人员卡编号
            ///<para>类型：字符串。 长度：100字符</para>
            ///</summary>
            public string cardId { get; set; }

            /// <summary>
            ///泊位类型
            /// </summary>
            public int carType { get; set; }

            ///<summary>
            ///卡片名称
            ///<para>类型：字符串。 长度：100字符</para>
            ///</summary>
            public string cardName { get; set; }

            ///<summary>
            ///手机号码
            ///<para>类型：字符串。 长度：100字符</para>
            ///</summary>
            public string tel { get; set; }

            ///<summary>
            ///房间ID
            ///<para>类型：字符串。 长度：100字符</para>
            ///</summary>
            public string roomId { get; set; }

            ///<summary>
            ///有权限的泊位名称
            ///<para>类型：字符串数组</para>
            ///</summary>
            public List<string> areaList { get; set; }

            ///<summary>
            ///车牌明细
            ///</summary>
            public List<PlateDetail> plateDetails { get; set; }

            ///<summary>
            ///生效类型
            ///<para>类型：字符串。 长度：10字符</para>
            ///</summary>
            public string validFrom { get; set; }

            ///<summary>
            ///失效类型
            ///<para>类型：字符串。 长度：10字符</para>
            ///</summary>
            public string validTo { get; set; }

            /// <summary>
            ///剩余天数
            /// </summary>
            public int validValue { get; set; }

            /// <summary>
            ///车位号
            ///<para>类型：字符串。 长度：100字符</para>
            ///</summary>
            public string spaceNum { get; set; }

            /// <summary>
            ///最近变更时间
            ///<para>类型：字符串。 长度：100字符</para>
            ///</summary>
            public string lastUpdateTime { get; set; }
        }

        /// <summary>
        /// 车牌明细
        /// </summary>
        public class PlateDetail
        {
            ///<summary>
            ///车牌号（小车）
            ///<para>类型：字符串。 长度：15字符</para>
            ///</summary>
            public string plateNo { get; set; }

            ///<summary>
            ///ETC卡号
            ///<para>类型：字符串。 长度：100字符</para>
            ///</summary>
            public string etcNo { get; set; }
        }
        #endregion
    }

    /// <summary>
    /// 预约单个出参模型
    /// </summary>
    public class BookingAddResModel : RetModel
    {
        ///<summary>
        /// 预约单号
        ///<para>类型：字符串。 长度：36字符。</para>
        ///</summary>
        public string bookId { get; set; }
    }

    /// <summary>
    /// 批量预约出参模型
    /// </summary>
    public class BookingBatchAddResModel : RetModel
    {
        ///<summary>
        ///预约记录  
        ///<para>列表长度建议不超过 1000，否则会影响接口正常响应。 必填</para>
        ///</summary>
        public List<BookingBatchAddModel> batchBookData = new List<BookingBatchAddModel>();

        /// <summary>
        /// 预约记录
        /// </summary>
        public class BookingBatchAddModel
        {
            ///<summary>
            ///返回码
            ///</summary>
            public string resCode { get; set; }

            ///<summary>
            ///返回码异常描述
            ///</summary>
            public string resMsg { get; set; }

            ///<summary>
            ///车牌
            ///</summary>
            public string plateNo { get; set; }

            /// <summary>
            /// 预约单号
            ///<para>类型：字符串。 长度：36字符。</para>
            /// </summary>
            public string bookId { get; set; }
        }
    }

    /// <summary>
    /// 修改预约信息出参模型
    /// </summary>
    public class BookingUpdateResModel : RetModel
    {
        ///<summary>
        /// 预约单号
        ///<para>类型：字符串。 长度：36字符。</para>
        ///</summary>
        public string bookId { get; set; }
    }
    #endregion

    #region 同步月卡模型
    /// <summary>
    /// 区域信息
    /// </summary>
    public class AreaInfoParam
    {
        /// <summary>
        /// 停车场ID
        /// </summary>
        public string parkCode { get; set; }

        /// <summary>
        /// 停车场名称
        /// </summary>
        public string parkName { get; set; }

        /// <summary>
        /// 停车场区域
        /// </summary>
        public string parkArea { get; set; }

        /// <summary>
        /// 停车位总数
        /// </summary>
        public int totalPlaceCount { get; set; }

        /// <summary>
        /// 停车场区域编码
        /// </summary>
        public int areaCode { get; set; }

        /// <summary>
        /// 停车场区域名称
        /// </summary>
        public string areaName { get; set; }

        /// <summary>
        /// 停车场区域类型
        /// </summary>
        public int areaType { get; set; }

        /// <summary>
        /// 停车场区域车位数量
        /// </summary>
        public int placeCount { get; set; }
    }
    #endregion
}
