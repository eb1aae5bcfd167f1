using System;
using System.Runtime.Serialization;
using tordenia.os.Park;
using tordenia.os.Pub.User;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// 车辆基本信息
    /// </summary>
    [DataContractAttribute]
    public class CarModel : CarBase
    {
        /// <summary>
        /// 车辆类型
        /// </summary>
        [DataMemberAttribute]
        public string CarType { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        [DataMemberAttribute]
        public string BrandName { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        [DataMemberAttribute]
        public string ColorName { get; set; }

        /// <summary>
        /// 是否投保
        /// </summary>
        [DataMemberAttribute]
        public bool IsInsure { get; set; }

        /// <summary>
        /// 完好状况
        /// </summary>
        [DataMemberAttribute]
        public string IntactSituation { get; set; }

        /// <summary>
        /// 购买时间
        /// </summary>
        [DataMemberAttribute]
        public DateTime BuyDate { get; set; }

        /// <summary>
        /// Vin
        /// </summary>
        [DataMemberAttribute]
        public string Vin { get; set; }

        /// <summary>
        /// 发动机号
        /// </summary>
        [DataMemberAttribute]
        public string EngineNo { get; set; }

        /// <summary>
        /// 排量
        /// </summary>
        [DataMemberAttribute]
        public int EngineCapacity { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        [DataMemberAttribute]
        public string Description { get; set; }

        /// <summary>
        /// 由谁下发
        /// </summary>
        [DataMemberAttribute]
        public int CreateOperID { get; set; }

        /// <summary>
        /// 下发时间
        /// </summary>
        [DataMemberAttribute]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 谁修改
        /// </summary>
        [DataMemberAttribute]
        public int UpdateOperID { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [DataMemberAttribute]
        public DateTime UpdateDate { get; set; }
    }

    /// <summary>
    /// 免费车辆上报信息
    /// </summary>
    [DataContractAttribute]
    public class FreeCarModel : CarModel
    {
        /// <summary>
        /// 有效次数
        /// </summary>
        [DataMemberAttribute]
        public string EffectiveTimes { get; set; }

        /// <summary>
        /// 月租开始日期
        /// </summary>
        [DataMemberAttribute]
        public DateTime MonthlyStartDate { get; set; }

        /// <summary>
        /// 月租结束日期
        /// </summary>
        [DataMemberAttribute]
        public DateTime MonthlyEndDate { get; set; }

        /// <summary>
        /// 卡状态
        /// </summary>
        [DataMemberAttribute]
        public int CardStatus { get; set; }

        /// <summary>
        /// 车主信息
        /// </summary>
        [DataMemberAttribute]
        public UserModel CarOwnerInfo { get; set; }
    }
}
