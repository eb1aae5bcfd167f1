/*
 * Supplies the Landedor integration's settings as static read-only properties. Most of them read
 * one key through Util.Config.Get on every access, so nothing is cached and a changed setting
 * takes effect on the next read. Integer settings go through int.Parse inside a try/catch, and any
 * exception yields that property's built-in fallback: a failing lookup, a missing or non-numeric
 * value, or a number beyond int range. Timeout properties turn configured seconds into
 * milliseconds, and the HH:mm schedule properties split one time string into hour and minute. A
 * few string properties return fixed literals instead of configuration.
 */
namespace tordenia.os.Custom.Landedor
{   /// <summary>
    /// 通讯配置
    /// </summary>
    public class LandedorConfig
    {
        #region 通过读取system.config文件配置

        /// <summary>
        /// 获取车辆进出明细，请求报文内车辆记录列表的最大值。
        /// </summary>
        public static int UploadOutParkingDataMax
        {
            // Batch-size limit: "250" in configuration gives 250, while "abc" or a number beyond
            // int range makes int.Parse throw and 100 is returned. Zero and negative numbers are
            // not rejected and pass through unchanged.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.upload.batchOutParkingData.max"));
                }
                catch
                {
                    return 100;
                }
            }
        }
        /// <summary>
        /// 长期未离停车记录警告数量。
        /// </summary>
        public static int UploadAcrossDayNotLeaveDataWarningMax
        {
            // Same parse-or-fallback pattern, with 1000 as the fallback instead of 100.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.upload.acrossDayNotLeaveData.warning.max"));
                }
                catch
                {
                    return 1000;
                }
            }
        }
        /// <summary>
        /// 上传月卡信息，请求报文内车辆列表的最大值。
        /// </summary>
        public static int AddVipMemberMax
        {
            // The key must match "landedor.addVipMenber.max" exactly as written here; any other
            // spelling in configuration leaves the lookup unanswered and 100 is used.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.addVipMenber.max"));
                }
                catch
                {
                    return 100;
                }
            }
        }
        /// <summary>
        /// 上传故障信息，请求报文内故障列表的最大值
        /// </summary>
        public static int ReportFaultMax
        {
            // Fallback 100, like the other list-size limits above.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.reportfault.max"));
                }
                catch
                {
                    return 100;
                }
            }
        }
        /// <summary>
        /// 上传设备信息，请求报文内设备的最大值
        /// </summary>
        public static int ReportMachinesMax
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.reportMachines.max"));
                }
                catch
                {
                    return 100;
                }
            }
        }
        /// <summary>
        /// 上传文件加密秘钥
        /// </summary>
        public static string sKey
        {
            // The catch branch runs only when Config.Get throws; whatever the lookup returns, null
            // included, is passed through without checks. The local variable is assigned and
            // returned in one step and keeps no state between calls.
            get
            {
                string sKey = string.Empty;
                try { return sKey = Util.Config.Get("vake.File.sKey"); }
                catch { return sKey = "<FILE_SECRET_KEY>"; }
            }
        }

        /// <summary>
        /// 上传文件位置
        /// </summary>
        public static string MessageDirectory
        {
            // Reads the same "FileDirectory" key as FileDirectory below, so both resolve to the
            // same path whenever the lookup succeeds; they differ only in what the catch branch
            // returns.
            get
            {
                string sKey = string.Empty;
                try { return sKey = Util.Config.Get("FileDirectory"); }
                catch { return sKey = "<FILE_SECRET_KEY>"; }
            }
        }
        /// <summary>
        /// 备份文件位置
        /// </summary>
        public static string BackupDirectory
        {
            // Reads the same "FileDirectoryBackup" key as FileDirectoryBackup below; the two
            // differ only in their catch branches.
            get
            {
                string sKey = string.Empty;
                try { return sKey = Util.Config.Get("FileDirectoryBackup"); }
                catch { return sKey = "<FILE_SECRET_KEY>"; }
            }
        }

        #region 取得同步收费规则时间 HH:mm
        /// <summary>
        /// 取得同步收费规则时间 HH:mm
        /// </summary>
        public static string SyncChargeRuleTime
        {
            // Has no try/catch, so an exception from Config.Get reaches the caller;
            // SyncChargeRuleTimeHour and SyncChargeRuleTimeMinute catch it and fall back instead.
            get
            {
                return Util.Config.Get("landedor.syncChargeRule.time");
            }
        }
        #endregion

        #region 取得同步收费规则时段 HH 之前
        /// <summary>
        /// 取得同步收费规则时段 HH 之前
        /// </summary>
        public static int SyncChargeRuleTimeHour
        {
            // "03:45" splits into "03" and "45" and yields 3, and a null setting makes Split
            // throw, giving 0. Hour and minute are parsed independently: "7" gives hour 7, but the
            // minute falls back to 1 because there is no second part. The range is not checked, so
            // "25:90" gives 25. An unreadable setting therefore resolves to 00:01.
            get
            {
                try
                {
                    // 取得配置时间 HH:mm
                    string[] times = SyncChargeRuleTime.Split(':');
                    // 返回时段 HH
                    return int.Parse(times[0]);
                }
                catch (global::System.Exception)
                {
                    // 失败，返回0：默认值
                    return 0;
                }
            }
        }
        #endregion

        #region 取得同步收费规则时段 mm之前
        /// <summary>
        /// 取得同步收费规则时段 mm之前
        /// </summary>
        public static int SyncChargeRuleTimeMinute
        {
            // "03:45" yields 45. With extra parts, as in "03:45:10", only the second part is read,
            // giving 45.
            get
            {
                try
                {
                    // 取得配置时间 HH:mm
                    string[] times = SyncChargeRuleTime.Split(':');
                    // 返回时段 mm
                    return int.Parse(times[1]);
                }
                catch (global::System.Exception)
                {
                    // 失败，返回1：默认值
                    return 1;
                }
            }
        }
        #endregion

        #region 取得长期未离停车记录时间 HH:mm
        /// <summary>
        /// 取得长期未离停车记录时间 HH:mm
        /// </summary>
        public static string UploadAcrossDayNotLeaveDataTime
        {
            // Has no try/catch, so lookup exceptions reach the caller; the Hour and Minute
            // properties below catch them.
            get
            {
                return Util.Config.Get("landedor.upload.acrossDayNotLeaveData.time");
            }
        }
        #endregion

        #region 取得长期未离停车记录时段 HH 之前
        /// <summary>
        /// 取得长期未离停车记录时段 HH 之前
        /// </summary>
        public static int UploadAcrossDayNotLeaveDataTimeHour
        {
            // "23:30" yields 23. The fallbacks 2 here and 0 for the minute combine to 02:00 when
            // the whole setting is unreadable.
            get
            {
                try
                {
                    // 取得配置时间 HH:mm
                    string[] times = UploadAcrossDayNotLeaveDataTime.Split(':');
                    // 返回时段 HH
                    return int.Parse(times[0]);
                }
                catch
                {
                    // 失败，返回2：默认值
                    return 2;
                }
            }
        }
        #endregion

        #region 取得长期未离停车记录时段 mm之前
        /// <summary>
        /// 取得长期未离停车记录时段 mm之前
        /// </summary>
        public static int UploadAcrossDayNotLeaveDataTimeMinute
        {
            // "23:30" yields 30, and a setting without a colon falls back to 0.
            get
            {
                try
                {
                    // 取得配置时间 HH:mm
                    string[] times = UploadAcrossDayNotLeaveDataTime.Split(':');
                    // 返回时段 mm
                    return int.Parse(times[1]);
                }
                catch
                {
                    // 失败，返回0：默认值
                    return 0;
                }
            }
        }
        #endregion

        /// <summary>
        /// 上传实时车位数间隔（秒）
        /// </summary>
        public static int UploadRealtimeSpacesInterval
        {
            // Returns the configured number as is, in seconds, with no conversion, unlike the
            // timeout properties below, which multiply by 1000. Fallback 60.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.upload.realtimeSpaces.interval"));
                }
                catch
                {
                    return 60;
                }
            }
        }

        /// <summary>
        /// 上传月卡信息间隔（秒）
        /// </summary>
        public static int AddVipMemberInterval
        {
            // Fallback 5 seconds; the raw configured number is returned without unit conversion.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.upload.addVipMember.interval"));
                }
                catch
                {
                    return 5;
                }
            }
        }

        /// <summary>
        /// 心跳间隔（秒）
        /// </summary>
        public static int HeartBeatInterval
        {
            // Fallback 5, the same as the month-card upload interval.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.heartbeat.interval"));
                }
                catch
                {
                    return 5;
                }
            }
        }

        /// <summary>
        /// 上传故障上报间隔（小时）
        /// </summary>
        public static int ReportFaultInterval
        {
            // Hours are returned as the raw configured number with no conversion; fallback 1.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.reportfault.interval"));
                }
                catch
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// 上传设备信息上报间隔（小时）
        /// </summary>
        public static int ReportMachinesInterval
        {
            // Fallback 1, with no unit conversion.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.reportMachines.interval"));
                }
                catch
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// 业主信息上报周期（小时）
        /// </summary>
        public static int UploadOwnerInfo
        {
            // Each reporting-period property from here through UploadStatement returns the parsed
            // value of its lookup, or its own fixed fallback (10 here) when the lookup or parse
            // throws. The units named in the doc comments are not applied in this class.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get(""));
                }
                catch (global::System.Exception)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 设备照片上报周期（天）
        /// </summary>
        public static int UploadPhotograph
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get(""));
                }
                catch (global::System.Exception)
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// 园区信息上报周期
        /// </summary>
        public static int UploadParkingLotInfo
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get(""));
                }
                catch (global::System.Exception)
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// 车辆行驶证信息上报周期（天）
        /// </summary>
        public static int UploadDriversLicence
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get(""));
                }
                catch (global::System.Exception)
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// 车辆信息信息上报周期（天）
        /// </summary>
        public static int UploadCarInfo
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get(""));
                }
                catch (global::System.Exception)
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// 车辆信息记录实时周期（秒）
        /// </summary>
        public static int UploadRealtimeCarNumInterval
        {
            // Reads the same key as UploadRealtimeSpacesInterval, so one setting drives both; only
            // the fallback differs, 10 here against 60 there.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.upload.realtimeSpaces.interval"));
                }
                catch (global::System.Exception)
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// 车辆信息记录变化周期（秒）
        /// </summary>
        public static int UploadCarNumberChageRecord
        {
            // Fallback 86380, far above the 5 or 10 used by the other periods.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get(""));
                }
                catch (global::System.Exception)
                {
                    return 86380;
                }
            }
        }
        /// <summary>
        /// 车辆进出场记录实时周期（秒）
        /// </summary>
        public static int UploadCarInOrOut
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get(""));
                }
                catch (global::System.Exception)
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// 车辆缴费记录实时周期（秒）
        /// </summary>
        public static int UploadCarPayment
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get(""));
                }
                catch (global::System.Exception)
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// 车辆异常拉闸记录实时周期（秒）
        /// </summary>
        public static int UploadAnomalySwitchingOff
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get(""));
                }
                catch (global::System.Exception)
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// 车辆月租记录实时周期（秒）
        /// </summary>
        public static int UploadSubscribe
        {
            // Fallback 5.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get(""));
                }
                catch (global::System.Exception)
                {
                    return 5;
                }
            }
        }
        /// <summary>
        /// 车辆消费记录实时周期（秒）
        /// </summary>
        public static int UploadCarConsume
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get(""));
                }
                catch (global::System.Exception)
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// 车辆临时停车卸载记录周期（秒）
        /// </summary>
        public static int UploadCarTempPark
        {
            // Fallback 5.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get(""));
                }
                catch (global::System.Exception)
                {
                    return 5;
                }
            }
        }
        /// <summary>
        /// Falls back to 0, the only period property in this group whose fallback is zero.
        /// </summary>
        public static int UploadStatement
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get(""));
                }
                catch (global::System.Exception)
                {
                    return 0;
                }
            }
        }
        #region 接口请求超时时间（配置间隔x1000）
        /// <summary>
        /// 接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int GetRequestTimeout
        {
            // Configured seconds are multiplied by 1000 to give milliseconds, so "15" becomes
            // 15000. The fallback is already in milliseconds: 10000 means 10 s. Zero or negative
            // values are not rejected.
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.request.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        ///获取月卡信息接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int GetMemberTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.getMember.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 上传月卡信息接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int AddVipMemberTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.addVipMember.timeout")) * 1000;
                }
                catch
                {
                    // Fallback 8000 ms.
                    return 8000;
                }
            }
        }

        /// <summary>
        ///获取停车费用信息接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int GetParkingFeeTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.getParkingFee.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 支付成功接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int PaySuccessTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.paySuccess.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 计算停车费用接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int CalcPayLocalTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.calcPayLocal.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
        /// <summary>
        /// 获取公告信息接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int NotificationsTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.notifications.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
        /// <summary>
        /// 用于判断字母车牌的接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int CarMemberTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.carMember.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
        /// <summary>
        /// 上传车辆进场数据接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int UploadInParkingDataTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.upload.inParkingData.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 上传车辆出场数据接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int UploadOutParkingDataTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.upload.outParkingData.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 同步费率信息接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int SyncChargeRuleTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.syncChargeRule.timeout")) * 1000;
                }
                catch
                {
                    // Fallback 20000 ms; only this timeout and BatchOutParkingDataTimeout have a
                    // fallback this long.
                    return 20000;
                }
            }
        }

        /// <summary>
        /// 获取车辆进出明细接口请求超时时间
        /// </summary>
        public static int BatchOutParkingDataTimeout
        {
            get
            {
                try
                {
                    // The doc comment names no unit, but the same seconds-times-1000 conversion
                    // applies.
                    return int.Parse(Util.Config.Get("landedor.upload.batchOutParkingData.timeout")) * 1000;
                }
                catch
                {
                    return 20000;
                }
            }
        }

        /// <summary>
        /// 获取送修长期未离停车记录接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int UploadAcrossDayNotLeaveDataTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.upload.acrossDayNotLeaveData.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 上传实时车位数量信息接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int UploadRealtimeSpacesTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.upload.realtimeSpaces.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
        /// <summary>
        /// 调整进场数据接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int AdjustInParkingDataTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.adjustInParkingData.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 上传停车信息接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int UploadBoxEventTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.upload.boxEvent.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
        /// <summary>
        /// 检查在线信息接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int CheckSystemTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.checkSystem.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
        /// <summary>
        /// 心跳接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int HeartBeatTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.heartbeat.timeout")) * 1000;
                }
                catch
                {
                    // Fallback 3000 ms, shared by the heartbeat, fault-report and machine-report
                    // timeouts, the shortest in this group.
                    return 3000;
                }
            }
        }
        /// <summary>
        ///上传故障信息接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int ReportFaultTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.reportfault.timeout")) * 1000;
                }
                catch
                {
                    return 3000;
                }
            }
        }
        /// <summary>
        /// 上传设备信息接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int ReportMachinesTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("landedor.reportMachines.timeout")) * 1000;
                }
                catch
                {
                    return 3000;
                }
            }
        }
        /// <summary>
        /// 上传实时车辆数量信息接口请求超时时间（配置间隔x1000）
        /// </summary>
        public static int UploadRealtimeCarNumTimeout
        {
            get
            {
                try
                {
                    // Same key, multiplier and fallback as UploadRealtimeSpacesTimeout, so the two
                    // give the same result for the same configuration.
                    return int.Parse(Util.Config.Get("landedor.upload.realtimeSpaces.timeout")) * 1000;
                }
                catch (global::System.Exception)
                {
                    return 10000;
                }
            }
        }
        #endregion

        #region 文件上传录像地址
        /// <summary>
        /// 文件上传录像地址
        /// </summary>
        public static string FileDirectory
        {
            get
            {
                string FileDirectory = string.Empty;
                // The configured path is returned as is, with no trailing separator added or
                // checked; the catch value ends in a backslash.
                try { return FileDirectory = Util.Config.Get("FileDirectory"); }
                catch (global::System.Exception) { return FileDirectory = "D:\\landedor\\file\\"; }
            }
        }
        #endregion

        #region 文件备份录像地址
        /// <summary>
        /// 文件备份录像地址
        /// </summary>
        public static string FileDirectoryBackup
        {
            get
            {
                string FileDirectoryBackup = string.Empty;
                // Same pattern as FileDirectory; only the key and catch value differ.
                try { return FileDirectoryBackup = Util.Config.Get("FileDirectoryBackup"); }
                catch (global::System.Exception) { return FileDirectoryBackup = "D:\\landedor\\Backup\\"; }
            }
        }
        #endregion
        #region WebSocket固定值
        /// <summary>
        /// mchId
        /// </summary>
        public static string mchId
        {
            get
            {
                string mchId = string.Empty;
                // Returns a fixed literal, not a configured value; both branches produce the same
                // string, so the try/catch never changes the result.
                try { return mchId = "<MCH_ID>"; }
                catch (global::System.Exception) { return mchId = "<MCH_ID>"; }
            }
        }
        /// <summary>
        /// key
        /// </summary>
        public static string key
        {
            get
            {
                string key = string.Empty;
                // Fixed literal in both branches, as with mchId.
                try { return key = "<MCH_KEY>"; }
                catch (global::System.Exception) { return key = "<MCH_KEY>"; }
            }
        }
        /// <summary>
        /// parkingId
        /// </summary>
        public static string parkingId
        {
            get
            {
                string parkingId = string.Empty;
                // Fixed literal in both branches, as with mchId.
                try { return parkingId = "<PARKING_ID>"; }
                catch (global::System.Exception) { return parkingId = "<PARKING_ID>"; }
            }
        }
        #endregion
        #endregion

        // the CATone address and key the Landedor month/stored-card sync issues cards with: the same settings its fee
        // commit reads in ClientCommunicatorLandedor (garrelix.CATone.Address, center.pk)
        public static string CataOneAddress
        {
            // Has no fallback: an exception from Config.Get propagates, and whatever the lookup
            // returns is passed through.
            get { return Util.Config.Get("garrelix.CATone.Address"); }
        }

        /// <summary>
        /// No try/catch and no fallback, unlike most properties here, so a lookup exception reaches
        /// the caller.
        /// </summary>
        public static string sKeyCATone
        {
            get { return Util.Config.Get("center.pk"); }
        }
    }
}
