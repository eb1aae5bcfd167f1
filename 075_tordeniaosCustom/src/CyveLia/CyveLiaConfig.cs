/*
 * Supplies the CyveLia integration's batch sizes, daily schedule times, polling intervals and
 * request timeouts as static properties that read Config.Get on every access. Each numeric getter
 * parses its setting inside a try block and returns a fixed default on any exception, so a
 * missing, empty, non-numeric or out-of-range value never reaches the caller as an error. Timeout
 * settings are stored in seconds and multiplied by 1000, while their fallbacks are already in
 * milliseconds. Schedule times are "hour:minute" strings split by a pair of getters, and each
 * getter recovers on its own.
 */
using System;
using tordenia.os.Util;



namespace tordenia.os.Custom.CyveLia
{
    /// <summary>
    /// 飞凡配置
    /// </summary>
    public class CyveLiaConfig
    {
        #region 信息上传

        /// <summary>
        /// 批量出场数据最大条数
        /// </summary>
        public static int UploadOutParkingDataMax
        {
            get {
                try
                {
                    // int.Parse throws on null, empty, non-numeric or out-of-range text; every
                    // such case is caught and the batch limit becomes 100.
                    return int.Parse(Config.Get("cyvelia.upload.batchOutParkingData.max"));
                }
                catch (Exception)
                {
                    return 100;
                }
            }
        }

        /// <summary>
        /// 跨日未离场数据告警数量
        /// </summary>
        public static int UploadAcrossDayNotLeaveDataWarningMax
        {
            get {
                try
                {
                    // A configured "500" returns 500; anything unparsable gives the 1000 default
                    // rather than disabling the warning.
                    return int.Parse(Config.Get("cyvelia.upload.acrossDayNotLeaveData.warning.max"));
                }
                catch (Exception)
                {
                    return 1000;
                }
            }
        }
        #endregion

        /// <summary>
        /// 新增无感会员,车辆会员接口，单次上传的最大条数
        /// </summary>
        public static int AddVipMemberMax
        {
            get {
                 try {
                     // The bare catch here behaves the same as catch (Exception) above and falls
                     // back to 100.
                     return int.Parse(Config.Get("cyvelia.addVipMember.max"));
                }
                 catch
                 {
                     return 100;
                 }
            }
        }
        /// <summary>
        /// 报障上传最大数
        /// </summary>
        public static int ReportFaultMax
        {
            get
            {
                try
                {
                    // This follows the same fallback rule as AddVipMemberMax. Zero or negative
                    // values are returned as parsed, since no range check is made.
                    return int.Parse(Config.Get("cyvelia.reportfault.max"));
                }
                catch
                {
                    return 100;
                }
            }
        }

        /// <summary>
        /// 设备注册最大上传数
        /// </summary>
        public static int ReportMachinesMax
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("cyvelia.reportMachines.max"));
                }
                catch
                {
                    return 100;
                }
            }
        }



        /// <summary>
        /// 计费规则下载时间
        /// </summary>
        public static string SyncChargeRuleTime
        {
            get {
                // The string is returned raw so the hour and minute getters below can split it; no
                // format check happens here.
                return Config.Get("cyvelia.syncChargeRule.time");
            }
        }

        /// <summary>
        /// 计费规则下载时间，时
        /// </summary>
        public static int SyncChargeRuleTimeHour
        {
            get
            {
                try
                {
                    // "03:30" splits into "03" and "30". A null setting throws
                    // NullReferenceException on Split, and the catch turns that into the default.
                    var arr = SyncChargeRuleTime.Split(':');
                    // Only the first piece is used and there is no 0–23 check, so "25:00" yields
                    // 25.
                    return Int32.Parse(arr[0]);
                }
                catch (Exception)
                {
                    // Hour and minute fall back independently, so "ab:15" gives hour 0 and minute
                    // 15.
                    return 0;
                }
            }
        }

        /// <summary>
        /// 计费规则下载时间，分
        /// </summary>
        public static int SyncChargeRuleTimeMinute
        {
            get
            {
                try
                {
                    var arr = SyncChargeRuleTime.Split(':');
                    // A value with no colon, such as "3", has a single piece, so arr[1] throws
                    // IndexOutOfRangeException. The minute then becomes 1 while the hour still
                    // parses as 3.
                    return Int32.Parse(arr[1]);
                }
                catch (Exception)
                {
                    // If both parts fail, the charge-rule schedule becomes 00:01.
                    return 1;
                }
            }
        }

        /// <summary>
        /// 跨日未离场数据上传时间
        /// </summary>
        public static string UploadAcrossDayNotLeaveDataTime
        {
            get
            {
                return Config.Get("cyvelia.upload.acrossDayNotLeaveData.time");
            }
        }

        /// <summary>
        /// 跨日未离场数据上传时间，时
        /// </summary>
        public static int UploadAcrossDayNotLeaveDataTimeHour {
            get {
                try
                {
                    // This is parsed the same way as the charge-rule time, so "01:45" gives hour 1
                    // and minute 45.
                    var arr = UploadAcrossDayNotLeaveDataTime.Split(':');
                    return Int32.Parse(arr[0]);
                }
                catch
                {
                    // If the setting is missing entirely, both getters fall back, giving 02:00.
                    return 2;
                }
            }
        }

        /// <summary>
        /// 跨日未离场数据上传时间，分
        /// </summary>
        public static int UploadAcrossDayNotLeaveDataTimeMinute
        {
            get
            {
                try
                {
                    var arr = UploadAcrossDayNotLeaveDataTime.Split(':');
                    return Int32.Parse(arr[1]);
                }
                catch
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 实时剩余车位数上传 间隔 单位 秒
        /// </summary>
        public static int UploadRealtimeSpacesInterval
        {
            get
            {
                try
                {
                    // Intervals are returned in seconds without conversion, unlike the timeouts
                    // below, so callers must scale them for any millisecond API.
                    return Int32.Parse(Config.Get("cyvelia.upload.realtimeSpaces.interval"));
                }
                catch
                {
                    return 60;
                }
            }
        }
        /// <summary>
        /// 新增VIP 认证时间 间隔 单位 秒
        /// </summary>
        public static int AddVipMemberInterval
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.upload.addVipMember.interval"));
                }
                catch
                {
                    return 5;
                }
            }
        }

        /// <summary>
        /// 通信间隔
        /// </summary>
        public static int HeartBeatInterval {
            // No unit is stated for this interval; it is returned as parsed, with 5 when parsing
            // fails.
            get {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.heartbeat.interval"));
                }
                catch {
                    return 5;
                }
            }
        }
        /// <summary>
        /// 报障 文件上传时间 间隔 单位 秒
        /// </summary>
        public static int ReportFaultInterval
        {
            // Fault-report and machine-registration intervals fall back to 1 second, the shortest
            // interval default in this class.
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.reportfault.interval"));
                }
                catch
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// 设备注册间隔
        /// </summary>
        public static int ReportMachinesInterval
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.reportMachines.interval"));
                }
                catch
                {
                    return 1;
                }
            }
        }
        /// <summary>
        /// 获取会员,单位 毫秒
        /// </summary>
        public static int GetMemberTimeout {
            get {
                try
                {
                    // The setting is in seconds, so "15" gives 15000 ms. A parse failure gives
                    // 10000 ms, the same as a setting of 10.
                    return Int32.Parse(Config.Get("cyvelia.getMember.timeout")) * 1000;
                }
                catch {
                    return 10000;
                }
            }
        }
        /// <summary>
        /// 新增VIP
        /// </summary>
        public static int AddVipMemberTimeout
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.addVipMember.timeout")) * 1000;
                }
                catch
                {
                    // The fallback here is 8000 ms, lower than the 10000 ms most other timeouts
                    // use.
                    return 8000;
                }
            }
        }
        /// <summary>
        /// 缴费信息获取,单位 毫秒
        /// </summary>
        public static int GetParkingFeeTimeout {
            get {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.getParkingFee.timeout")) * 1000;
                }
                catch {
                    return 10000;
                }
            }
        }
        /// <summary>
        /// 派出缴费成功通知,单位 毫秒
        /// </summary>
        public static int PaySuccessTimeout
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.paySuccess.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
        /// <summary>
        /// 本地计算支付,单位 毫秒
        /// </summary>
        public static int CalcPayLocalTimeout
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.calcPayLocal.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
        /// <summary>
        /// 触发微信推送,单位 毫秒
        /// </summary>
        public static int NotificationsTimeout
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.notifications.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
        /// <summary>
        /// 本地车辆VIP校验获取,单位 毫秒
        /// </summary>
        public static int CarMemberTimeout
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.carMember.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
        #region 信息上传

        /// <summary>
        /// 入场数据
        /// </summary>
        public static int UploadInParkingDataTimeout {
            get {
                try {
                    // This follows the same seconds-to-milliseconds rule as GetMemberTimeout. "0"
                    // yields 0 because no lower bound is enforced.
                    return Int32.Parse(Config.Get("cyvelia.upload.inParkingData.timeout")) * 1000;
                }
                catch {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 出场数据
        /// </summary>
        public static int UploadOutParkingDataTimeout {
            get {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.upload.outParkingData.timeout")) * 1000;
                }
                catch {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 计费规则下载
        /// </summary>
        public static int SyncChargeRuleTimeout {
            get {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.syncChargeRule.timeout")) * 1000;
                }
                catch {
                    // The charge-rule download and the batch exit upload fall back to 20000 ms,
                    // twice the usual default.
                    return 20000;
                }
            }
        }


        /// <summary>
        /// 批量出场信息
        /// </summary>
        public static int BatchOutParkingDataTimeout {
            get {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.upload.batchOutParkingData.timeout")) * 1000;
                }
                catch {
                    return 20000;
                }
            }
        }

        /// <summary>
        /// 跨日未离场数据信息
        /// </summary>
        public static int UploadAcrossDayNotLeaveDataTimeout
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.upload.acrossDayNotLeaveData.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 实时剩余车位数上传
        /// </summary>
        public static int UploadRealtimeSpacesTimeout
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.upload.realtimeSpaces.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
        #endregion
        /// <summary>
        /// 临停车入场记录上传
        /// </summary>
        public static int AdjustInParkingDataTimeout
        {
            get
            {
                try
                {
                    // This has its own key, separate from the inParkingData upload timeout, so the
                    // two can be set differently.
                    return Int32.Parse(Config.Get("cyvelia.adjustInParkingData.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        public static int UploadBoxEventTimeout
        {
            get
            {
                try {
                    // This uses the same conversion as the other timeouts: configured seconds
                    // times 1000, or 10000 ms when the key cannot be parsed.
                    return Int32.Parse(Config.Get("cyvelia.upload.boxEvent.timeout")) * 1000;
                }
                catch {
                    return 10000;
                }
            }
        }

        public static int CheckSystemTimeout
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.checkSystem.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }

        }

        /// <summary>
        /// 通信上传
        /// </summary>
        public static int HeartBeatTimeout
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.heartbeat.timeout")) * 1000;
                }
                catch
                {
                    // Heartbeat, fault-report and machine-registration timeouts fall back to 3000
                    // ms.
                    return 3000;
                }
            }
        }
        /// <summary>
        /// 报障
        /// </summary>
        public static int ReportFaultTimeout
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.reportfault.timeout")) * 1000;
                }
                catch
                {
                    return 3000;
                }
            }
        }

        /// <summary>
        /// 设备注册
        /// </summary>
        public static int ReportMachinesTimeout
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("cyvelia.reportMachines.timeout")) * 1000;
                }
                catch
                {
                    return 3000;
                }
            }
        }

    }
}
