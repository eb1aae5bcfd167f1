/*
 * Exposes this integration's settings as static read-only properties that call Config.Get with a
 * fixed key on each read; nothing in the class caches a value. Endpoint addresses and ID-like
 * strings are returned as read. Numeric settings are parsed with Int32.Parse inside try/catch and
 * fall back to a per-property default when the value is empty or cannot be parsed.
 * UploadCheckRecordTimeHour and UploadCheckRecordTimeMinute both split the single
 * UploadCheckRecordTime string. GetEMQConfig gathers the emq keys, the access ID and the parking
 * code into a new EMQConfig on every read.
 */
using tordenia.os.Util;
using tordenia.os.Util.EMQ;
using System;

namespace tordenia.os.Custom.Eltelix
{
    /// <summary>
    /// 临港配置参数
    /// </summary>
    public class EltelixConfig
    {
        /// <summary>
        /// 停车场编号
        /// </summary>
        public static string ParkID
        {
            get
            {
                // Reads the shared system-wide key rather than an eltelix one, so it returns the
                // same value as SHHQV2Config.ParkID.
                return Config.Get("system.parkID");
            }
        }
        /// <summary>
        /// 云停车编号
        /// </summary>
        public static string ParkingCode
        {
            get
            {
                // Any exception from Config.Get is swallowed, and a null or empty result is
                // treated the same way. Callers therefore always get a non-null string, and an
                // empty string means no code is set.
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("eltelix.ParkingCode")))
                    {
                        return Config.Get("eltelix.ParkingCode");
                    }
                }
                catch
                {
                }
                return "";
            }
        }

        /// <summary>
        /// 上传停车场信息接口地址
        /// </summary>
        public static string UploadParkingInfoAddress
        {
            get
            {
                // Like the other address getters, this returns the configured string unchanged,
                // with no try/catch and no default, so whatever Config.Get yields for an unset key
                // reaches the caller as is.
                return Config.Get("eltelix.upload.parkingInfo.address");
            }
        }

        /// <summary>
        /// 入场数据接口地址
        /// </summary>
        public static string UploadCarInDataAddress
        {
            get
            {
                return Config.Get("eltelix.upload.carInData.address");
            }
        }

        /// <summary>
        /// 出场数据接口地址
        /// </summary>
        public static string UploadCarOutDataAddress
        {
            get
            {
                return Config.Get("eltelix.upload.carOutData.address");
            }
        }

        /// <summary>
        /// 上传车位显示、出入口状态接口地址
        /// </summary>
        public static string UploadParkingStateAddress
        {
            get
            {
                return Config.Get("eltelix.upload.parkingState.address");
            }
        }

        /// <summary>
        /// 图片接口地址
        /// </summary>
        public static string UploadPhotoAddress
        {
            get
            {
                return Config.Get("eltelix.upload.photo.address");
            }
        }

        /// <summary>
        /// 月卡/月租车续费接口地址
        /// </summary>
        public static string UploadMonthlyFeeAddress
        {
            get
            {
                return Config.Get("eltelix.upload.monthlyFee.address");
            }
        }
        /// <summary>
        /// 上传用户支付信息接口地址
        /// </summary>
        public static string UploadPayRecordAddress
        {
            get
            {
                return Config.Get("eltelix.upload.payRecord.address");
            }
        }
        /// <summary>
        /// 人工入口发起用户支付接口地址
        /// </summary>
        public static string ConfirmPayResultAddress
        {
            get
            {
                    // Reads the same key as UploadConfirmPayResultAddress, so the two properties
                    // always return the same address.
                    return Config.Get("eltelix.upload.confirmPayResult.address");
            }
        }

        /// <summary>
        /// 查询支付结果接口地址
        /// </summary>
        public static string GetPayResultAddress
        {
            get
            {
                // The query endpoints here and below read keys under eltelix.get, and the confirm
                // endpoints read keys under eltelix.confirm, rather than eltelix.upload. A new
                // setting must use the matching prefix.
                return Config.Get("eltelix.get.PayResult.address");
            }
        }

        /// <summary>
        /// 推送收费记录接口地址
        /// </summary>
        public static string UploadFeeRecord
        {
            get
            {
                return Config.Get("eltelix.upload.feeRecord.address");
            }
        }
        /// <summary>
        /// 异常账单（漏单）接口地址
        /// </summary>
        public static string UploadAbnormalBillRecord
        {
            get
            {
                return Config.Get("eltelix.upload.abnormalBill.address");
            }
        }
        /// <summary>
        /// 查询过车记录接口地址
        /// </summary>
        public static string UploadCheckRecordAddress
        {
            get
            {
                return Config.Get("eltelix.upload.checkRecord.address");
            }
        }
        /// <summary>
        /// 获取UId接口地址
        /// </summary>
        public static string DownUIDAddress
        {
            get
            {
                return Config.Get("eltelix.upload.downUID.address");
            }
        }
        /// <summary>
        /// 停车场心跳接口地址
        /// </summary>
        public static string UploadHeartbeatAddress
        {
            get
            {
                return Config.Get("eltelix.upload.heartbeat.address");
            }
        }

        /// <summary>
        /// 出场支付确认接口地址
        /// </summary>
        public static string UploadConfirmDepartureAddress
        {
            get
            {
                return Config.Get("eltelix.upload.confirmDeparture.address");
            }
        }

        /// <summary>
        /// 上传出场支付申请接口地址
        /// </summary>
        public static string UploadApplyPaymentAddress
        {
            get
            {
                return Config.Get("eltelix.upload.applyPayment.address");
            }
        }

        /// <summary>
        /// 支付结果返回订单状态确认接口地址
        /// </summary>
        public static string UploadConfirmPayResultAddress
        {
            get
            {
                return Config.Get("eltelix.upload.confirmPayResult.address");
            }
        }

        /// <summary>
        /// 出场支付方式获取接口地址
        /// </summary>
        public static string GetDeparturePayInfoAddress
        {
            get
            {
                return Config.Get("eltelix.get.departurePayInfo.address");
            }
        }
        /// <summary>
        /// 取消逾期账单申请接口地址
        /// </summary>
        public static string CancelOverDueBillAddress
        {
            get
            {
                return Config.Get("eltelix.upload.cancelOverDueBill.address");
            }
        }
        /// <summary>
        /// 获取逾期账单接口地址
        /// </summary>
        public static string GetOverDueResultAddress
        {
            get
            {
                return Config.Get("eltelix.get.OverDueResult.address");
            }
        }

        /// <summary>
        /// 使用优惠卷上传优惠情况状态接口地址
        /// </summary>
        public static string UploadDiscountUseInfoAddress
        {
            get
            {
                return Config.Get("eltelix.upload.discountUseInfo.address");
            }
        }
        /// <summary>
        /// 逾期账单是否支付确认接口地址
        /// </summary>
        public static string ConfirmOverDueAddress
        {
            get
            {
                return Config.Get("eltelix.confirm.overDue.address");
            }
        }
        /// <summary>
        /// 确认优惠绑定关系接口地址
        /// </summary>
        public static string ConfirmDiscountBindInfoAddress
        {
            get
            {
                return Config.Get("eltelix.confirm.discountBindInfo.address");
            }
        }
        /// <summary>
        /// 获取对账文件接口地址
        /// </summary>
        public static string CheckDailyBillAddress
        {
            get
            {
                return Config.Get("eltelix.get.checkDailyBill.address");
            }
        }

        #region 通用配置

        /// <summary>
        /// 发送数据超时(秒)
        /// </summary>
        public static int UploadTimeout
        {
            get
            {
                try
                {
                    // No empty check comes before the parse. An empty, unset, non-numeric or
                    // out-of-range value makes Int32.Parse throw, and the catch returns 5. The
                    // number is returned in seconds, unscaled: "8" gives 8, and zero or a negative
                    // number passes through.
                    return Int32.Parse(Config.Get("eltelix.upload.timeout"));
                }
                catch (Exception)
                {
                    return 5;
                }
            }
        }

        /// <summary>
        /// 发送休眠时间(秒)
        /// </summary>
        public static int UploadInterval
        {
            get
            {
                try
                {
                    // Follows the same parse-or-5 rule as UploadTimeout.
                    return Int32.Parse(Config.Get("eltelix.upload.interval"));
                }
                catch (Exception)
                {
                    return 5;
                }
            }
        }
        /// <summary>
        /// 入场信息发送休眠时间(秒)
        /// </summary>
        public static int UploadParkingEnterInterval
        {
            get
            {
                try
                {
                    // Uses its own key with its own default of 5. It never falls back to
                    // UploadInterval, so changing the general interval leaves the entry interval
                    // unchanged.
                    return Int32.Parse(Config.Get("eltelix.upload.parkingEnter.interval"));
                }
                catch (Exception)
                {
                    return 5;
                }
            }
        }
        /// <summary>
        /// 出场信息发送休眠时间(秒)
        /// </summary>
        public static int UploadParkingLeaveInterval
        {
            get
            {
                try
                {
                    // Same independent default of 5 as the entry interval above.
                    return Int32.Parse(Config.Get("eltelix.upload.parkingLeave.interval"));
                }
                catch (Exception)
                {
                    return 5;
                }
            }
        }
        /// <summary>
        /// 月卡/月租车续费接口发送休眠时间(秒)
        /// </summary>
        public static int UploadMonthlyFeeInterval
        {
            get
            {
                try
                {
                    // The empty check avoids an exception for an unset key. A value that is set
                    // but non-numeric still throws inside Int32.Parse; the bare catch swallows
                    // that exception so control reaches the default of 5.
                    if (!string.IsNullOrEmpty(Config.Get("eltelix.upload.monthlyFee.interval")))
                    {
                        return Int32.Parse(Config.Get("eltelix.upload.monthlyFee.interval"));
                    }
                }
                catch
                {

                }
                return 5;
            }
        }
        /// <summary>
        /// 停车场心跳接口发送休眠时间(秒)
        /// </summary>
        public static int UploadHeartbeatInterval
        {
            get
            {
                try
                {
                    // Falls back to 600 seconds rather than 5, so an unset heartbeat interval is
                    // far longer than the other send intervals.
                    if (!string.IsNullOrEmpty(Config.Get("eltelix.upload.heartbeat.interval")))
                    {
                        return Int32.Parse(Config.Get("eltelix.upload.heartbeat.interval"));
                    }
                }
                catch
                {

                }
                return 600;
            }
        }

        /// <summary>
        /// 上传过车记录时间
        /// </summary>
        public static string UploadCheckRecordTime
        {
            get
            {
                // Returned unchanged here. The two properties below split it on ':' and read the
                // hour and minute from the parts.
                return Config.Get("eltelix.upload.checkRecord.time");
            }
        }

        /// <summary>
        /// 上传过车记录时间-小时
        /// </summary>
        public static int UploadCheckRecordTimeHour
        {
            get
            {
                try
                {
                    // For "03:30" the split gives ["03", "30"] and the hour is 3. Any exception
                    // during the split or the parse returns 2. No range check is made, so "25:00"
                    // yields 25.
                    string[] steptime = UploadCheckRecordTime.Split(':');
                    return Int32.Parse(steptime[0]);
                }
                catch 
                {
                    return 2;
                }
            }
        }

        /// <summary>
        /// 上传过车记录时间-分钟
        /// </summary>
        public static int UploadCheckRecordTimeMinute
        {
            get
            {
                try
                {
                    // Reads the second part, so "03:30" gives 30. A value with no colon, such as
                    // "03", leaves a one-element array; the index then throws and the catch
                    // returns 10. That case therefore pairs hour 3 with minute 10. Parts after a
                    // second colon are ignored.
                    string[] steptime = UploadCheckRecordTime.Split(':');
                    return Int32.Parse(steptime[1]);
                }
                catch
                {
                    return 10;
                }
            }
        }


        /// <summary>
        /// 出场支付申请接口发送休眠时间(秒)
        /// </summary>
        public static int UploadApplyPaymentInterval
        {
            get
            {
                try
                {
                    // Same guarded parse as UploadMonthlyFeeInterval, but the default is 10
                    // seconds.
                    if (!string.IsNullOrEmpty(Config.Get("eltelix.upload.applyPayment.interval")))
                    {
                        return Int32.Parse(Config.Get("eltelix.upload.applyPayment.interval"));
                    }
                }
                catch
                {

                }
                return 10;
            }
        }
        /// <summary>
        /// 推停车状态、出入口状态接口发送方式
        ///  1、MQTT
        ///  2、http
        /// </summary>
        public static int ParkingPattern
        {
            get
            {
                try
                {
                    // An unset or unparsable value selects 2. Other numbers, such as 3, are
                    // returned unchanged and never checked against the documented choices.
                    if (!string.IsNullOrEmpty(Config.Get("eltelix.ParkingPattern")))
                    {
                        return Int32.Parse(Config.Get("eltelix.ParkingPattern"));
                    }
                }
                catch
                {

                }
                return 2;
            }
        }
        /// <summary>
        /// 接入方对接标识默认为01
        /// </summary>
        public static string AttachedType
        {
            get
            {
                try
                {
                    // Returned as a string, not parsed, so leading zeros such as "01" are kept. An
                    // empty value or a Config.Get failure gives "01".
                    if (!string.IsNullOrEmpty(Config.Get("eltelix.AttachedType")))
                    {
                        return Config.Get("eltelix.AttachedType");
                    }
                }
                catch
                {

                }
                return "01";
            }
        }
        /// <summary>
        /// 接入方类型
        /// 1 POS付接入
        /// 2 闸机付接入
        /// </summary>
        public static int BuildType
        {
            get
            {
                try
                {
                    // Defaults to 2 on an unset or non-numeric value. The parsed number is not
                    // checked against 1 or 2.
                    if (!string.IsNullOrEmpty(Config.Get("eltelix.BuildType")))
                    {
                        return Int32.Parse(Config.Get("eltelix.BuildType"));
                    }
                }
                catch
                {

                }
                return 2;
            }
        }
        /// <summary>
        /// 压缩图片类型
        /// </summary>
        public static string YktType 
        {
            get
            {
                try 
                {
                    // Reads a config.server key that SHHQV2Config.YktType also reads; that
                    // property returns the raw value. Here both the empty case and the catch
                    // return "1".
                    if (!string.IsNullOrEmpty(Config.Get("config.server.yktType")))
                    {
                        return Config.Get("config.server.yktType");
                    }
                }
                catch 
                {
                    return "1";
                }
                return "1";
            }
        }

        /// <summary>
        /// 是否停止出场支付操作
        /// </summary>
        public static string IsStopDeparturePay
        {
            get
            {
                try
                {
                    // Kept as a string flag. An unset value or a failure gives "0", and any
                    // non-empty value is returned exactly as configured.
                    if (!string.IsNullOrEmpty(Config.Get("eltelix.isStopDeparturePay")))
                    {
                        return Config.Get("eltelix.isStopDeparturePay");
                    }
                }
                catch
                {
                    return "0";
                }
                return "0";
            }
        }

      
        #endregion

        /// <summary>
        /// 获取emq配置
        /// </summary>
        public static EMQConfig GetEMQConfig
        {
            get
            {
                // Only the port is parsed, and without a try/catch, so an unset or non-numeric
                // eltelix.emq.serverPort makes this getter throw to the caller. parkingCode reads
                // its key directly and so bypasses ParkingCode's empty-string fallback.
                EMQConfig emqConfig = new EMQConfig
                {
                    ServerUri = Config.Get("eltelix.emq.serverUri"),
                    ServerPort = Int32.Parse(Config.Get("eltelix.emq.serverPort")),
                    ServerUserName = Config.Get("eltelix.emq.serverUserName"),
                    ServerPassword = Config.Get("eltelix.emq.serverPassword"),
                    TopicRoot = Config.Get("eltelix.emq.topicRoot"),
                    PublicKey = Config.Get("eltelix.emq.publicKey"),
                    PrivateKey = Config.Get("eltelix.emq.privateKey"),
                    ClientId = Config.Get("eltelix.emq.clientId"),
                    AccessID = Config.Get("eltelix.AccessID"),
                    parkingCode = Config.Get("eltelix.ParkingCode"),
                };
                // A new EMQConfig is built on each read, so a caller that changes its fields does
                // not affect later reads.
                return emqConfig;
            }
        }
    }
}
