/*
 * Exposes the integration's settings as static read-only properties, each reading a key through
 * Config.Get and converting it, with a fixed fallback when the value is missing, empty or
 * unparsable. Most getters re-read the configuration on every access. The three return-type
 * getters, BeginFloor, OnlyAddFloor and IgnoreIDCardNoError instead cache their first resolved
 * value in a private static field, so later configuration changes are not seen by them. Flag
 * getters count only the exact text "1" as enabled. GetEMQConfig builds a fresh settings object on
 * each call and, unlike the other getters, lets parse failures reach the caller.
 */
using tordenia.os.Util;
using tordenia.os.Util.EMQ;
using System;

namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// 上海交警对接系统参数
    /// <para>2020-7-9，增加是否同步人脸识别信息。</para>
    /// <para>2020-7-22，增加是否同步停车场信息。</para>
    /// <para>2020-7-22，增加是否同步停车设备。</para>
    /// <para>2020-10-06，增加是否上传千麟系统。</para>
    /// <para>2020-10-12，增加抓拍图片上传。</para>
    /// </summary>
    public class RalraViaConfig
    {
        /// <summary>
        /// 一卡通系统配置类型：1、上海市交通委 2、上海市公安局；
        /// </summary>
        public static int yktType
        {
            get
            {
                try
                {
                    // Any exception from reading or parsing, including a null or non-numeric
                    // value, yields 2. A numeric value is returned as is, with no check that it is
                    // 1 or 2.
                    return int.Parse(Config.Get("config.server.yktType"));
                }
                catch (Exception)
                {
                    return 2;
                }
            }
        }

        /// <summary>
        /// 心跳检测间隔，毫秒
        /// </summary>
        public static int HeartbeatInterval
        {
            get
            {
                // The 5000 ms default applies when reading or parsing throws, which includes a
                // missing or empty key.
                int _interval = 5000;
                try
                {
                    // The parsed value is not range-checked, so "0" or a negative number is passed
                    // straight to the caller as the interval.
                    _interval = int.Parse(Config.Get("RALRAVIA.heartbeat.interval"));
                }
                catch (Exception)
                {
                    _interval = 5 * 1000;
                }
                return _interval;
            }
        }

        /// <summary>
        /// 数据上传时间，毫秒
        /// </summary>
        public static int UploadInterval
        {
            get
            {
                try
                {
                    // A missing, empty or non-numeric value throws here, so the 2000 ms fallback
                    // applies.
                    return int.Parse(Config.Get("RalraVia.upload.interval"));
                }
                catch (Exception)
                {
                    // Nothing is cached, so a changed setting takes effect on the next read of
                    // this property.
                    return 2 * 1000;
                }
            }
        }

        /// <summary>
        /// 停车场编号
        /// </summary>
        public static string ParkID
        {
            get
            {
                try
                {
                    // Whatever Config.Get returns, null included, is passed through; "" is
                    // returned only when the call throws. GetEMQConfig reads the same key for its
                    // parkingCode.
                    return Config.Get("system.parkID");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        public static string ParkName
        {
            get
            {
                try
                {
                    // Same pass-through rule as ParkID: "" only on an exception, otherwise the raw
                    // value, null included.
                    return Config.Get("system.parkName");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// EmqServerUri
        /// </summary>
        public static string EmqServerUri
        {
            get
            {
                try
                {
                    var _r = Config.Get("RALRAVIA.emq.serverUri");
                    // Only one trailing slash is removed, because LastIndexOf on a string ending
                    // in "/" finds that final slash: "abc/" becomes "abc", while "abc//" becomes
                    // "abc/". A value without a trailing slash is returned unchanged.
                    if (_r != null && _r.EndsWith("/"))
                        _r = _r.Substring(0, _r.LastIndexOf("/"));
                    return _r;
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// API服务器地址
        /// </summary>
        public static string ApiAddress
        {
            get
            {
                try
                {
                    var _r = Config.Get("RalraVia.aip.address");
                    // Same single-trailing-slash trim as EmqServerUri, so callers can append
                    // "/path" without producing a double slash for a value like "abc/".
                    if (_r != null && _r.EndsWith("/"))
                        _r = _r.Substring(0, _r.LastIndexOf("/"));
                    return _r;
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// API校验KEY
        /// </summary>
        public static string ApiKey
        {
            get
            {
                try
                {
                    var _r = Config.Get("RALRAVIA.aip.key");
                    // The key is returned exactly as configured, with no trimming, and may be
                    // null.
                    return _r;
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 图片地址类型：
        /// 0-（提供给接口提供商）上传到接口，由接口提供商返回图片地址；
        /// 1-（提供给停车厂商）上传后直接返回图片地址；
        /// </summary>
        public static int PicServerAddressType
        {
            get
            {
                try
                {
                    // The key is read twice, once to test and once to parse. Null, empty and
                    // non-numeric values all end at the 0 fallback. Any other integer, for example
                    // 5, is returned without checking it against the documented 0 and 1.
                    if (!string.IsNullOrEmpty(Config.Get("RALRAVIA.pic.server.address.type")))
                    {
                        return int.Parse(Config.Get("RALRAVIA.pic.server.address.type"));
                    }
                }
                catch (Exception)
                { }
                return 0;
            }
        }

        /// <summary>
        /// 是否需要人脸识别功能信息
        /// </summary>
        public static bool SyncFace
        {
            get
            {
                try
                {
                    // When the key is missing, Equals is called on null and throws; the catch
                    // turns that into false. Only the exact string "1" enables the flag, so
                    // "true", "01" or " 1" leave it disabled.
                    return Config.Get("RALRAVIA.sync.face.enable").Equals("1");
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 是否需要停车场收费站静态数据
        /// </summary>
        public static bool SyncGate
        {
            get
            {
                try
                {
                    // Same rule as SyncFace: exactly "1" enables it, and anything else or a
                    // missing key gives false.
                    return Config.Get("RALRAVIA.sync.gate.enable").Equals("1");
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 是否需要停车场静态信息数据
        /// </summary>
        public static bool SyncPark
        {
            get
            {
                try
                {
                    // Exactly "1" enables it; a missing key throws on Equals and is caught as
                    // false.
                    return Config.Get("RALRAVIA.sync.park.enable").Equals("1");
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 是否需要停车场设备静态数据
        /// </summary>
        public static bool SyncAcss
        {
            get
            {
                try
                {
                    // Exactly "1" enables it; every other value, or no value, gives false.
                    return Config.Get("RALRAVIA.sync.acss.enable").Equals("1");
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 是否需要上传数据到千麟数据库
        /// </summary>
        public static bool UploadLormetro
        {
            get
            {
                try
                {
                    // Exactly "1" enables it; every other value, or no value, gives false.
                    return Config.Get("RALRAVIA.uploadLormetro").Equals("1");
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 抓拍图片上传
        /// </summary>
        public static bool SyncSnap
        {
            get
            {
                try
                {
                    // Exactly "1" enables it; every other value, or no value, gives false.
                    return Config.Get("RALRAVIA.sync.snap.enable").Equals("1");
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 人脸信息数据至接口保存天数
        /// </summary>
        public static int FaceExpireDays
        {
            get
            {
                try
                {
                    // Missing, empty or unparsable values give 0. A negative number parses and is
                    // returned as is.
                    if (!string.IsNullOrEmpty(Config.Get("RALRAVIA.face.expireDays")))
                    {
                        return int.Parse(Config.Get("RALRAVIA.face.expireDays"));
                    }
                }
                catch
                {
                }
                return 0;
            }
        }
        /// <summary>
        /// 人脸控制器列表
        /// </summary>
        public static string FaceControllerList
        {
            get
            {
                // There is no try/catch, so any exception from Config.Get reaches the caller, and
                // a null value is returned unchanged. The list text is not split or validated
                // here.
                return Config.Get("RALRAVIA.face.controller.list");
            }
        }
        /// <summary>
        /// Cache for AlarmAddEventReturnType; 0 means not yet resolved.
        /// </summary>
        private static int _alarmAddEventReturnType = 0;
        /// <summary>
        /// alarmAddEvent接口返回方式
        /// </summary>
        public static int AlarmAddEventReturnType
        {
            get
            {
                // The fallback below always stores a positive value, so after the first access
                // this branch always returns and the configuration is never read again for the
                // life of the process.
                if (_alarmAddEventReturnType > 0)
                {
                    return _alarmAddEventReturnType;
                }
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("RALRAVIA.alarmAddEvent.returnType")))
                    {
                        _alarmAddEventReturnType = int.Parse(Config.Get("RALRAVIA.alarmAddEvent.returnType"));
                    }
                }
                catch
                {
                }
                // Zero, negative, missing and unparsable values all become 1. For example, "-3"
                // parses to -3 and is replaced by 1, while "2" is kept and cached.
                if (_alarmAddEventReturnType <= 0)
                {
                    _alarmAddEventReturnType = 1;
                }
                return _alarmAddEventReturnType;
            }
        }
        /// <summary>
        /// Cache for ParkingAddEventReturnType, with 0 as the unresolved marker.
        /// </summary>
        private static int _parkingAddEventReturnType = 0;
        /// <summary>
        /// parkingAddEvent接口返回方式
        /// </summary>
        public static int ParkingAddEventReturnType
        {
            get
            {
                if (_parkingAddEventReturnType > 0)
                {
                    return _parkingAddEventReturnType;
                }
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("RALRAVIA.parkingAddEvent.returnType")))
                    {
                        _parkingAddEventReturnType = int.Parse(Config.Get("RALRAVIA.parkingAddEvent.returnType"));
                    }
                }
                catch
                {
                }
                // As with the alarm return type, any value that is not positive becomes 1, and the
                // result stays cached from then on.
                if (_parkingAddEventReturnType <= 0)
                {
                    _parkingAddEventReturnType = 1;
                }
                return _parkingAddEventReturnType;
            }
        }
        /// <summary>
        /// Cache backing HeartEventReturnType, with 0 as the unresolved marker.
        /// </summary>
        private static int _heartAddEventReturnType = 0;
        /// <summary>
        /// HeartEvent接口返回方式
        /// </summary>
        public static int HeartEventReturnType
        {
            get
            {
                if (_heartAddEventReturnType > 0)
                {
                    return _heartAddEventReturnType;
                }
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("RALRAVIA.heartEvent.returnType")))
                    {
                        _heartAddEventReturnType = int.Parse(Config.Get("RALRAVIA.heartEvent.returnType"));
                    }
                }
                catch
                {
                }
                // Non-positive or missing values become 1. After that, the config key is not
                // consulted again.
                if (_heartAddEventReturnType <= 0)
                {
                    _heartAddEventReturnType = 1;
                }
                return _heartAddEventReturnType;
            }
        }
        /// <summary>
        /// Cache for BeginFloor, with 0 as the unresolved marker. A real floor value of 0 therefore
        /// cannot be cached.
        /// </summary>
        private static int _beginFloor = 0;
        /// <summary>
        /// 对外开始楼层
        /// </summary>
        public static int BeginFloor
        {
            get
            {
                if (_beginFloor != 0)
                {
                    return _beginFloor;
                }
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("RALRAVIA.beginFloor")))
                    {
                        _beginFloor = int.Parse(Config.Get("RALRAVIA.beginFloor"));
                    }
                }
                catch
                {
                }
                // A configured "0" is treated as unset and replaced with -10, the same as a
                // missing or unparsable value. For example, "3" is cached as 3, while "0" ends up
                // as -10.
                if (_beginFloor == 0)
                {
                    _beginFloor = -10;
                }
                return _beginFloor;
            }
        }
        /// <summary>
        /// Nullable so that a resolved false can be told apart from not yet read, letting false be
        /// cached too.
        /// </summary>
        private static bool? _onlyAddFloor = null;
        /// <summary>
        /// 是否只添加楼层
        /// </summary>
        public static bool OnlyAddFloor
        {
            get
            {
                if (_onlyAddFloor != null)
                {
                    return (bool)_onlyAddFloor;
                }
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("RALRAVIA.onlyAddFloor")))
                    {
                        // bool.Parse accepts "true" or "false" in any case, with surrounding
                        // whitespace. "1" throws, the exception is swallowed, and the value stays
                        // null, so it falls to false below. That differs from the Sync* flags,
                        // which expect "1".
                        _onlyAddFloor = bool.Parse(Config.Get("RALRAVIA.onlyAddFloor"));
                    }
                }
                catch
                {
                }
                if (_onlyAddFloor == null)
                {
                    _onlyAddFloor = false;
                }
                return (bool)_onlyAddFloor;
            }
        }

        /// <summary>
        /// Nullable cache so that a resolved false is kept and the key is read at most until the
        /// first successful resolution.
        /// </summary>
        private static bool? _ignoreIDCardNoError = null;
        /// <summary>
        /// 人员更新时是否忽略身份证号错误
        /// </summary>
        public static bool IgnoreIDCardNoError
        {
            get
            {
                if (_ignoreIDCardNoError != null)
                {
                    return (bool)_ignoreIDCardNoError;
                }
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("RALRAVIA.person.update.ignoreIDCardNoError")))
                    {
                        // Parsed with bool.Parse, so "true" or "false" is expected; "1", "yes" or
                        // other text falls back to false.
                        _ignoreIDCardNoError = bool.Parse(Config.Get("RALRAVIA.person.update.ignoreIDCardNoError"));
                    }
                }
                catch
                {
                }
                if (_ignoreIDCardNoError == null)
                {
                    _ignoreIDCardNoError = false;
                }
                return (bool)_ignoreIDCardNoError;
            }
        }

        /// <summary>
        /// EMQ对象
        /// </summary>
        public static EMQConfig GetEMQConfig
        {
            get
            {
                // A new object is built on each access, with no exception handling. A missing or
                // non-numeric serverPort makes int.Parse throw to the caller. ServerUri is the raw
                // key value, without the trailing-slash trim that EmqServerUri applies.
                // parkingCode comes from the same key as ParkID but lacks ParkID's "" fallback.
                return new EMQConfig()
                {
                    ServerUri = Config.Get("RALRAVIA.emq.serverUri"),
                    ServerPort = int.Parse(Config.Get("RALRAVIA.emq.serverPort")),
                    ServerUserName = Config.Get("RALRAVIA.emq.serverUserName"),
                    ServerPassword = Config.Get("RALRAVIA.emq.serverPassword"),
                    TopicRoot = Config.Get("RALRAVIA.emq.topicRoot"),
                    PublicKey = Config.Get("RALRAVIA.emq.publicKey"),
                    PrivateKey = Config.Get("RALRAVIA.emq.privateKey"),
                    ClientId = Config.Get("RALRAVIA.emq.clientId"),
                    AccessID = Config.Get("RALRAVIA.accessID"),
                    parkingCode = Config.Get("system.parkID")
                };
            }
        }
    }
}
