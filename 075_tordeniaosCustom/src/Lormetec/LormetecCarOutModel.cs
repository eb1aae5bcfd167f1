using tordenia.os.Park.Car;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace tordenia.os.Custom.Lormetec
{
    /// <summary>
    /// Exit-event payload; data_items is a list, so several exits can be batched in one message.
    /// </summary>
    public class LormetecCarOutModel
    {
        /// <summary>
        /// The list is created here so FromCarOut can append without a null check, and an untouched
        /// instance serializes an empty list.
        /// </summary>
        public LormetecCarOutModel()
        {
            this.data_items = new List<LormetecCarOutItem>();
        }
        public List<LormetecCarOutItem> data_items { get; set; }
        /// <summary>
        /// Each call appends one item and never clears the list, so calling it twice for the same
        /// exit queues a duplicate.
        /// </summary>
        public void FromCarOut(CarOutDetailModel model)
        {
            LormetecCarOutItem item = new LormetecCarOutItem();
            // IDs are derived from internal numbers with a fixed prefix per kind, so the same
            // CardInOutID always yields the same item_id and a resend carries the same id.
            item.item_id = LormetecConfig.GetGUID("D2FA5E1F14B1B647BD16546E27E1DE72", model.CardInOutID.ToString());
            item.park_in_id = LormetecConfig.GetGUID("E163F107018CAF0387C1A0BCA1705491", model.InSeqNo.ToString());
            // park_id comes from shared configuration, not from the exit details passed in.
            item.park_id = LormetecConfig.ParkID;
            item.event_type = "BRUSHCARD";
            item.car_no = model.LicensePlate;
            item.out_time = model.OutDateTime == null ? "1990-01-01 00:00:00" : string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", model.OutDateTime);
            if (model.InControlAddr > 0)
                item.out_equipment_id = LormetecConfig.GetGUID("E163F107018CAF0387C1A0BCA1705491", model.OutControlAddr.ToString());
            // Charge and Amount are copied unscaled into ys_money and ss_money, so their units
            // must already match what the receiver expects.
            item.ys_money = Convert.ToDecimal( model.Charge);
            item.ss_money = Convert.ToDecimal(model.Amount);
            // The timestamp comes from the moment of sending, so two sends of one exit differ only
            // in this field.
            item.timestamp = DateUtil.CreateTimestamp();

            // A blank plate colour defaults to BLUE, and any other value is mapped through the
            // configuration.
            item.car_color = string.IsNullOrWhiteSpace(model.PlateColor) ? "BLUE" : LormetecConfig.GetLormetecPlateColor(model.PlateColor);
            // This assignment runs for every exit and overwrites the value set under the
            // InControlAddr check above.
            item.out_equipment_id = LormetecConfig.GetGUID("E163F107018CAF0387C1A0BCA1705491", model.OutControlAddr.ToString());
            // This recomputes park_in_id with the same prefix and input as above, so the result is
            // identical.
            item.park_in_id = LormetecConfig.GetGUID("E163F107018CAF0387C1A0BCA1705491", model.InSeqNo.ToString());
            // The time is formatted with the invariant culture as yyyy-MM-dd HH:mm:ss, whatever the
            // machine settings.
            item.in_time = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", model.InDateTime);
            this.data_items.Add(item);
        }
    }

    /// <summary>
    /// Members without a value assigned in FromCarOut keep their defaults: null strings, 0 for the
    /// money fields, and 0 for io_type.
    /// </summary>
    public class LormetecCarOutItem
    {
        /// <summary>
        /// string 是 事件Id, 要求全局唯一性，推荐使用guid
        /// </summary>
        public string item_id { get; set; }
        /// <summary>
        /// string 是 停车场编码
        /// </summary>
        public string park_id { get; set; }
        /// <summary>
        /// string 券号 注：优待事件才有券号，其他事件可传空字符串
        /// </summary>
        public string voucher_id { get; set; }
        /// <summary>
        /// string 是 事件类型: BICARD: 刷卡 BRUSHCAR：相机抓拍 MANUAL：手动抬杆、 COMPULSORY: 强制抬杆 PORTABLE: 手持机抬杆 APP: 移动缴费抬杆 CASH：现金收费 EXPENSE: 消费收费 EXEMPTION: 免费抬杆 EAT：吃单次 CHECK：稽查
        /// </summary>
        public string event_type { get; set; }
        /// <summary>
        /// string 是 车牌号
        /// </summary>
        public string car_no { get; set; }
        /// <summary>
        ///string 是 BLUE 蓝色 YELLOW 黄色 BLACK 黑色 WHITE 白色 GREEN 绿
        /// </summary>
        public string car_color { get; set; }
        /// <summary>
        ///string 是 事件出口时间 "格式为: "yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string out_time { get; set; }
        /// <summary>
        /// string 费率Id
        /// 注：临时车才有费率Id，固定车可传空字符串
        /// </summary>
        public string tc_id { get; set; }
        /// <summary>
        /// string 费率名称， 注：固定车也要传费率名称
        /// </summary>
        public string tc_name { get; set; }
        /// <summary>
        /// string 是 事件出口设备编号（格式: 出口编号_行车道编号_车场编码
        /// </summary>
        public string out_equipment_id { get; set; }
        /// <summary>
        /// decimal 是 应收金额 注： 金额一律为所在国家的基本货币单位， 人民币的基本货币单位是分，舍入规则为四舍五入，
        /// 临时车必传， 固定车可传-1。
        /// </summary>
        public decimal ys_money { get; set; }
        /// <summary>
        /// decimal 实收金额 注： 固定车可传-1
        /// </summary>
        public decimal ss_money { get; set; }
        /// <summary>
        /// decimal 优惠金额 注： 无优惠金额可传0
        /// </summary>
        public decimal yh_money { get; set; }
        /// <summary>
        /// decimal 滞纳金额。 注： 无滞纳金额可传0
        /// </summary>
        public decimal hg_money { get; set; }
        /// <summary>
        /// string 是 对应的入场事件的Id。
        /// </summary>
        public string park_in_id { get; set; }
        /// <summary>
        /// string 操作员ID， 注： 该字段对应各系统中所提供的用户名
        /// </summary>
        public string operator_id { get; set; }
        /// <summary>
        /// string 操作员名称
        /// </summary>
        public string operator_name { get; set; }
        /// <summary>
        /// string 入口时间( yyyy-MM-dd HH:mm:ss)
        /// </summary>
        public string in_time { get; set; }
        /// <summary>
        /// string 备注， 如果遇到也可以将优免的异常情况在此字段注明
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// int 是 事件出场类型: 0: 计费, 1: 固定免费, 2: 不计费, 3: 策略免费, 4: 计时, 5: 禁行, 6: 免费未过期
        /// </summary>
        public int io_type { get; set; }
        /// <summary>
        /// long 是 事件时间戳 格式为当前时间的毫秒数,可以防止数据重复提交
        /// </summary>
        public long timestamp { get; set; }
        /// <summary>
        /// string 单位小区名字址 注： 该字段用于智慧平台上的图片请求
        /// </summary>
        public string out_picture { get; set; }
        /// <summary>
        /// string 进场抓拍图片名 注：该字段用于智慧平台上的图片请求
        /// </summary>
        public string out_picture_whole { get; set; }

        /// <summary>
        /// string 是 出口车位编码
        /// </summary>
        public string place_code { get; set; }
    }
}
