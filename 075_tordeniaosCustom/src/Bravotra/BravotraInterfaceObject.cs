/*
 * Carries request bodies for lane details, vehicle entry, payment with coupons, remaining space
 * counts and card authorisation. The classes hold only auto-properties with lower camel case names
 * and have no methods or shared state, so a serializer using default naming writes the names
 * unchanged.
 */
using System.Collections.Generic;
namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// The mode fields use mixed types. laneRunMode is an int, so code 01 goes out as 1, while
    /// laneMode is a string such as "0" or "1". operatiorType is an int coded 1 to 3, and
    /// dataSource is a string coded 1 or 2.
    /// </summary>
    public class BravotraLaneInfoReq
    {
        /** 车道UUID;例:8927DCFG20280120 */
        public string laneUuid { get; set; }
        /** 出入口所在停车区域UUID;查询接口获取 */
        public string yardUuid { get; set; }
        /** 机构UUID;例:340200 */
        public string orgUuid { get; set; }
        /** 车道名称;例:出口2号 */
        public string laneName { get; set; }
        /** 车道地址 */
        public string laneAddress { get; set; }
        /** 车道编号;例:01 */
        public string laneNumber { get; set; }
        /** 车道运行模式;01-正常  02-管理模式  03-自由模式 */
        public int laneRunMode { get; set; }
        /** 车道模式;0-入口，1-出口 */
        public string laneMode { get; set; }
        /** 车道类型;例:一进一出 */
        public int laneType { get; set; }
        /** 设备工厂编码;例:企业进出场设备厂商接口文档 */
        public string factoryCode { get; set; }
        /** 备注 */
        public string remark { get; set; }
        /** 数据来源;1-增量、2-存量 */
        public string dataSource { get; set; }
        /** 增量操作数据类型;1-新增、2-修改、3-删除 */
        public int operatiorType { get; set; }
    }
    /** 入场通知 */
    public class BravotraInCarReq
    {
        /** 工厂内部编号 */
        public string factoryCode { get; set; }
        /** 卡片号码;一卡通卡号 */
        public string userUniqCode { get; set; }
        /** 车道UUID;例:8927DCFG20280120 */
        public string laneCode { get; set; }
    }
    /** 支付对象 */
    public class BravotraCostPayReq
    {
        // 必填字段 同样的车牌缴费只需要通知一种就可以
        /** 工厂内部编号 */
        public string factoryCode { get; set; }
        /** 车牌号码，含汉字 */
        public string plateNo { get; set; }
        /** 内部编号 实际停车点的编号·(停车场属性中编号) */
        public string parkingCode { get; set; }
        /** 支付日期 */
        public string payDate { get; set; }
        /** 金额 单位：分*/
        public int money { get; set; }
        /** 和停车收费系统或互联网的流水单号一致 */
        public string orderNo { get; set; }
        /** 优惠券类型数组 */
        public List<BravotraCoupon> couponList { get; set; }
    }
    /// <summary>
    /// couponValue is text whose meaning depends on couponType: a cash amount for type 0, minutes
    /// for type 1 and a discount for type 2.
    /// </summary>
    public class BravotraCoupon
    {
        /** 优惠券名称 */
        public string couponName { get; set; }
        /** 优惠券编号 */
        public string couponCode { get; set; }
        /** 优惠券类型 0：现金 1：时间 2：折扣 */
        public string couponType { get; set; }
        /** 优惠现金金额 或折扣价格或分钟*/
        public string couponValue { get; set; }
    }
    /** 停车场剩余数 */
    public class BravotraCarLotCountReq
    {
        /** 相车客户端配置参数yardUuid */
        public string yardUuid { get; set; }
        /** 空余泊位数 */
        public int remainParkNum { get; set; }
        /** 同步信息时间 */
        public long syncTime { get; set; }
    }
    /// <summary>
    /// According to the field notes, factoryCode, cardCode, plateNo and ownerPhone are the keys for
    /// exact matching. authState 0 enables an authorisation and 1 deletes it. The start and end
    /// dates are plain strings with no format fixed here.
    /// </summary>
    public class BravotraCardAudReq
    {
        /** 建议uuid,主键 */
        public string authUuid { get; set; }
        /** 卡ID,精确比配时判断条件之一 */
        public string factoryCode { get; set; }
        /** 卡名称 */
        public string cardName { get; set; }
        /** 内部卡号,精确比配时判断条件之一 */
        public string cardCode { get; set; }
        /** 车牌号,精确比配时判断条件之一 */
        public string plateNo { get; set; }
        /** 车主姓名 */
        public string ownerName { get; set; }
        /** 车主身份证号 */
        public string ownerIdCardNo { get; set; }
        /** 车主联系方式,精确比配时判断条件之一 */
        public string ownerPhone { get; set; }
        /** 车主性别　1-男 ，　2-女 */
        public int ownerSex { get; set; }
        /** 授权状态　0-启用，　1-删除 */
        public int authState { get; set; }
        /** 授权开始时间 */
        public string authStartDate { get; set; }
        /** 授权结束时间 */
        public string authEndDate { get; set; }
    }
}
