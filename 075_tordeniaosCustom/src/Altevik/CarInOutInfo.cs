/*
 * Builds one vehicle entry or exit record in the Altevik field layout from a parking sync model,
 * and signs it. The two From overloads fill the same fields. They differ only in passType (1 for
 * the entry model, 2 for the leave model) and parkTime (0 on entry, the converted parking length
 * on leave). Plate colour text is reduced to a numeric code by GetPlateColorCode. SetSign hands
 * the whole object to AltevikHelper.GetSign, so it belongs after From has filled the fields.
 */
using System;

namespace tordenia.os.Custom.Altevik
{
    /// <summary>
    /// 出入场记录，用于对两喷进出场数据。
    /// </summary>
    public class CarInOutInfo : SignBase
    {
        /// <summary>
        /// 公司ID。
        /// </summary>
        public string comId { get; set; }
        /// <summary>
        /// 停车场ID。
        /// </summary>
        public string parkingLotId { get; set; }
        /// <summary>
        /// 出入口ID %公司ID%入口编号。
        /// </summary>
        public string entryId { get; set; }
        /// <summary>
        /// 通过类型 1入口，2出口。
        /// </summary>
        public int passType { get; set; }
        /// <summary>
        /// 记录通过的时间。
        /// </summary>
        public long passTime { get; set; }
        /// <summary>
        /// 车辆类型。
        /// </summary>
        public int carType { get; set; }
        /// <summary>
        /// 车牌号。
        /// </summary>
        public string plateNumber { get; set; }
        /// <summary>
        /// 车牌颜色：1-蓝色，2-黄色，3-绿色，4-白色，5-黑色。
        /// </summary>
        public int plateColor { get; set; }
        /// <summary>
        /// 订单号。
        /// </summary>
        public string orderId { get; set; }
        /// <summary>
        /// 停车时长。
        /// </summary>
        public long parkTime { get; set; }
        /// <summary>
        /// 时间戳（精确到毫秒）。
        /// </summary>
        public long ms { get; set; }
        /// <summary>
        /// 停车场用户ID，暂时默认：2。
        /// </summary>
        public int ve { get; set; }
        /// <summary>
        /// 进场时间。
        /// </summary>
        public long createTime { get; set; }
        /// <summary>
        /// 出场时间。
        /// </summary>
        public long updateTime { get; set; }

        /// <summary>
        /// 将对象由HstParkEnterModel类型转换为CarInOutInfo类型。
        /// </summary>
        /// <param name="model">HstParkEnterModel实例。</param>
        public void From(Pub.Sync.HstParkEnter.HstParkEnterModel model)
        {
            comId = AltevikConfig.ComId;
            // The lot id is a plain concatenation of the two config values, e.g. ComId "C1" and
            // ParkingId "P9" give "C1P9".
            parkingLotId = AltevikConfig.ComId + AltevikConfig.ParkingId;
            // Uses the comId assigned just above, so it must stay after that line.
            entryId = comId + model.ControllerNo;
            passType = 1;
            // ActTime arrives as long text and is parsed to a date before it becomes a millisecond
            // timestamp; createTime below repeats this same conversion.
            passTime = Util.DateUtil.GetTimestampMs(Util.DateUtil.FromLongText(model.ActTime));
            carType = Convert.ToInt32(model.CarType);
            plateNumber = model.CarNumber;
            plateColor = GetPlateColorCode(model.PlateColor);
            orderId = model.HZuId;
            parkTime = 0;
            // ms is the moment this record is built locally, not the time the car passed.
            ms = Util.DateUtil.CreateLocalTimestampMs();
            ve = 2;
            createTime = Util.DateUtil.GetTimestampMs(Util.DateUtil.FromLongText(model.ActTime));
            // UpdateTime goes straight to GetTimestampMs, without the FromLongText parsing used
            // for ActTime.
            updateTime = Util.DateUtil.GetTimestampMs(model.UpdateTime);
        }

        /// <summary>
        /// 将对象由HstParkLeaveModel类型转换为CarInOutInfo类型。
        /// </summary>
        /// <param name="model">HstParkLeaveModel实例。</param>
        public void From(Pub.Sync.HstParkLeave.HstParkLeaveModel model)
        {
            comId = AltevikConfig.ComId;
            parkingLotId = AltevikConfig.ComId + AltevikConfig.ParkingId;
            entryId = comId + model.ControllerNo;
            passType = 2;
            passTime = Util.DateUtil.GetTimestampMs(Util.DateUtil.FromLongText(model.ActTime));
            carType = Convert.ToInt32(model.CarType);
            plateNumber = model.CarNumber;
            plateColor = GetPlateColorCode(model.PlateColor);
            orderId = model.HZuId;
            // Integer division truncates, e.g. a ParkingTimeLength of 3599 gives 59 and 59 gives
            // 0.
            parkTime = Convert.ToInt32(model.ParkingTimeLength) / 60;
            ms = Util.DateUtil.CreateLocalTimestampMs();
            ve = 2;
            createTime = Util.DateUtil.GetTimestampMs(Util.DateUtil.FromLongText(model.ActTime));
            updateTime = Util.DateUtil.GetTimestampMs(model.UpdateTime);
        }

        /// <summary>
        /// 颜色码转换为协议中1/2/3/4/5，默认值为1
        /// </summary>
        /// <param name="color">颜色</param>
        /// <returns></returns>
        public static int GetPlateColorCode(string color)
        {
            // Null, empty or blank colour text falls back to code 1, the same as blue.
            if (string.IsNullOrWhiteSpace(color)) return 1;
            // Checks run in this order and the first match wins, e.g. "黄绿" yields 2 because yellow
            // is tested before green; text matching no colour also yields 1.
            if (color.Contains("蓝")) return 1;
            if (color.Contains("黄")) return 2;
            if (color.Contains("绿")) return 3;
            if (color.Contains("白")) return 4;
            if (color.Contains("黑")) return 5;
            return 1;
        }

        /// <summary>
        /// 生成sign标志，用于专职数据的可靠性传输。
        /// </summary>
        override public void SetSign()
        {
            sign = AltevikHelper.GetSign(this, false);
        }
    }
}
