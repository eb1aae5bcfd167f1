/*
 * Builds parking charge records in the field layout that a Lormetec upload expects.
 * LormetecCarChargeModel holds a list of LormetecCarChargeItem. Each call to
 * FromInOutChargeCenterModel or FromCarOutDetailModel converts one park-side record into an item
 * and appends it, so one model can collect several records before being sent. Both converters take
 * the park id from LormetecConfig and build the item id with LormetecConfig.GetGUID from a
 * data-type name and a source key. They also write times with the invariant culture, turn missing
 * amounts into 0 and stamp each item with the current timestamp.
 */
using tordenia.os.Park;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace tordenia.os.Custom.Lormetec
{
        public class LormetecCarChargeModel
        {
            /// <summary>
            /// Starts as an empty list from the constructor so the converters can append at once;
            /// if the setter replaces it with null, the next conversion throws.
            /// </summary>
            private List<LormetecCarChargeItem> _data_items;

            public LormetecCarChargeModel()
            {
                // Goes through the property setter, which stores the new list in _data_items.
                this.data_items=new List<LormetecCarChargeItem>();
            }

            public List<LormetecCarChargeItem> data_items
            {
                get { return this._data_items; }
                set { this._data_items = value; }
            }

            /// <summary>
            /// 入场收费数据
            /// </summary>
            /// <param name="model"></param>
            public void FromInOutChargeCenterModel(os.Park.Deal.InOutChargeCenterModel model)
            {
                LormetecCarChargeItem item = new LormetecCarChargeItem();
                // The first argument is the enum member name, CarInChargeCenter, and the second is
                // the bill serial number, so records from this converter are keyed by BillSN.
                item.item_id = LormetecConfig.GetGUID(LormetecDataType.CarInChargeCenter.ToString(), model.BillSN);
                item.park_id = LormetecConfig.ParkID;
                item.car_no = model.LicensePlate;
                // The times are written as yyyy-MM-dd HH:mm:ss whatever the culture; code 4 in the
                // response flags times that are not in the standard format.
                item.in_time = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", model.ChargeInDateTime);
                item.charge_time = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", model.ChargeDateTime);
                // Amount due: a null Charge is sent as 0; otherwise its value is converted to
                // decimal, so 12.5 becomes 12.5m. ss_money on the next line applies the same rule
                // to Amount.
                item.ys_money = (!model.Charge.HasValue ? 0 : Convert.ToDecimal(model.Charge));
                item.ss_money = (!model.Amount.HasValue ? 0 : Convert.ToDecimal(model.Amount));

                // The timestamp records when the item was built, not when the car entered or paid.
                item.timestamp = Util.DateUtil.CreateTimestamp();

                // Each call appends without checking earlier entries, so converting the same model
                // twice adds two items.
                this._data_items.Add(item);
            }

            /// <summary>
            /// 出场收费数据
            /// </summary>
            /// <param name="model"></param>
            public void FromCarOutDetailModel(os.Park.Car.CarOutDetailModel model)
            {
                LormetecCarChargeItem item = new LormetecCarChargeItem();
                // Exit records are keyed by AutoID, converted to text, under the CarOutDetail type
                // name.
                item.item_id = LormetecConfig.GetGUID(LormetecDataType.CarOutDetail.ToString(), model.AutoID.ToString());
                item.park_id = LormetecConfig.ParkID;
                item.car_no = model.LicensePlate;
                // Only exit records carry a charge equipment id. It uses the same type name but is
                // built from the exit controller address OutControlAddr, so the entry-charge
                // converter leaves this field null.
                item.charge_equipment_id = LormetecConfig.GetGUID(LormetecDataType.CarOutDetail.ToString(), model.OutControlAddr.ToString());
                item.in_time = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", model.ChargeInDateTime);
                item.charge_time = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", model.ChargeDateTime);
                item.ys_money = (!model.Charge.HasValue ? 0 : Convert.ToDecimal(model.Charge));
                item.ss_money = (!model.Amount.HasValue ? 0 : Convert.ToDecimal(model.Amount));

                item.timestamp = Util.DateUtil.CreateTimestamp();

                this._data_items.Add(item);
            }
        }
        /// <summary>
        /// Holds one uploaded charge record. The converters fill item_id, park_id, car_no, the two
        /// times, ys_money, ss_money, timestamp and, for exits, charge_equipment_id; every other
        /// field keeps null or 0.
        /// </summary>
        public class LormetecCarChargeItem
        {
            private string _item_id;
            private string _park_id;
            private string _voucher_id;
            private string _car_no;
            private string _tc_id;
            private string _charge_equipment_id;
            private string _in_time;
            private string _charge_time;
            private string _operator_id;
            private string _park_in_id;
            private decimal _ys_money;
            private decimal _ss_money;
            private decimal _yh_money;
            private decimal _hg_money;
            private string _charge_type;
            private string _pay_type;
            private string _pay_from;
            private string _pay_status;
            /// <summary>
            /// Set from DateUtil.CreateTimestamp; it is a long, so it holds a numeric stamp rather
            /// than formatted text.
            /// </summary>
            private long _timestamp;

            /// <summary>
            /// 必填 ID，全局唯一
            /// </summary>
            public string item_id
            {
                get { return this._item_id; }
                set { this._item_id = value; }
            }
            /// <summary>
            /// N 停车场 ID
            /// </summary>
            public string park_id
            {
                get { return this._park_id; }
                set { this._park_id = value; }
            }
            /// <summary>
            /// N 停车场收费记录流水号（按键张临时卡出场 由读写器等设备自动生成出场收费记录并记录交易单号）
            /// </summary>
            public string voucher_id
            {
                get { return this._voucher_id; }
                set { this._voucher_id = value; }
            }
            /// <summary>
            /// N 车牌号
            /// </summary>
            public string car_no
            {
                get { return this._car_no; }
                set { this._car_no = value; }
            }
            /// <summary>
            /// N 停车场临时卡 ID
            /// </summary>
            public string tc_id
            {
                get { return this._tc_id; }
                set { this._tc_id = value; }
            }
            /// <summary>
            /// N 收费设备编号
            /// </summary>
            public string charge_equipment_id
            {
                get { return this._charge_equipment_id; }
                set { this._charge_equipment_id = value; }
            }
            /// <summary>
            /// N 进场时间
            /// </summary>
            public string in_time
            {
                get { return this._in_time; }
                set { this._in_time = value; }
            }
            /// <summary>
            /// N 计费时间
            /// </summary>
            public string charge_time
            {
                get { return this._charge_time; }
                set { this._charge_time = value; }
            }
            /// <summary>
            /// N 收费员 ID
            /// </summary>
            public string operator_id
            {
                get { return this._operator_id; }
                set { this._operator_id = value; }
            }
            /// <summary>
            /// N 停车场进场流水号
            /// </summary>
            public string park_in_id
            {
                get { return this._park_in_id; }
                set { this._park_in_id = value; }
            }
            /// <summary>
            /// 必填 应收（免费停车记录收款为 0）
            /// </summary>
            public decimal ys_money
            {
                get { return this._ys_money; }
                set { this._ys_money = value; }
            }
            /// <summary>
            /// 必填  实收（免费停车记录收款为 0）
            /// </summary>
            public decimal ss_money
            {
                get { return this._ss_money; }
                set { this._ss_money = value; }
            }
            /// <summary>
            /// N 优惠金额
            /// </summary>
            public decimal yh_money
            {
                get { return this._yh_money; }
                set { this._yh_money = value; }
            }
            /// <summary>
            /// N 减免金额
            /// </summary>
            public decimal hg_money
            {
                get { return this._hg_money; }
                set { this._hg_money = value; }
            }
            /// <summary>
            /// N 收款内容（临时停车，长期停车等）
            /// </summary>
            public string charge_type
            {
                get { return this._charge_type; }
                set { this._charge_type = value; }
            }
            /// <summary>
            /// N 支付查询（传 T\P\M\W\A\O\D\U） T--会员卡 P--自建支付 M--美团 W--微信支付 O--其他
            /// </summary>
            public string pay_type
            {
                get { return this._pay_type; }
                set { this._pay_type = value; }
            }
            /// <summary>
            /// N 第三方来源（传 W\M\A\D 等） W--微信，M--美团， A--支付宝  D--点评
            /// </summary>
            public string pay_from
            {
                get { return this._pay_from; }
                set { this._pay_from = value; }
            }
            /// <summary>
            /// N 交易状态（如果交易类型为在线支付 此字段必填）（传 B\N），B--成功  N--交易关闭）
            /// </summary>
            public string pay_status
            {
                get { return this._pay_status; }
                set { this._pay_status = value; }
            }
            /// <summary>
            /// 必填 时间戳
            /// </summary>
            public long timestamp
            {
                get { return this._timestamp; }
                set { this._timestamp = value; }
            }
        }
}
