/*
 * Exposes the settings for an external community data platform as static properties: credentials
 * and key material, community and property-company details, contacts, request timeouts and run
 * intervals for each upload. Every getter reads Config on each access, so nothing is cached.
 * String getters return the raw Config value with no default. Numeric getters check for empty
 * text, parse it, and fall back to a default when it is empty or fails to parse. Timeouts are
 * configured in seconds and returned in milliseconds, while intervals are returned exactly as
 * configured.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.Obverel
{
    /// <summary>
    /// 平台配置
    /// </summary>
    public class ObverelConfig
    {

        /// <summary>
        /// Token认证地址
        /// </summary>
        public static string Address
        {
            get
            {
                // Comes from Config.ServerAddress rather than a keyed Config.Get lookup, so it
                // shares that property's value. No default or normalization is applied here.
                return Config.ServerAddress;
            }
        }
        /// <summary>
        /// 标识
        /// </summary>
        public static string AppID
        {
            get
            {
                // AppID maps to Config.AppKey; the names differ but the value is the same.
                return Config.AppKey;
            }
        }

        /// <summary>
        /// 标识密码
        /// </summary>
        public static string AppSecret
        {
            get
            {
                // Passed straight through from Config.AppSecret, with no fallback when it is
                // unset.
                return Config.AppSecret;
            }
        }

        /// <summary>
        /// 本地密码
        /// </summary>
        public static string LocalPassword
        {
            get
            {
                // This getter and the key, password and certificate getters after it return
                // Config.Get output untouched. A missing setting reaches callers as whatever
                // Config.Get yields for it, and callers must handle that.
                return Config.Get("Obverel.LocalPassword");
            }
        }

        /// <summary>
        /// 本地私钥
        /// </summary>
        public static string LocalPrivateKey
        {
            get
            {
                // The text stored under Obverel.LocalPrivateKey is returned as is; this class does
                // not load or validate it.
                return Config.Get("Obverel.LocalPrivateKey");
            }
        }
        /// <summary>
        /// 本地公钥
        /// </summary>
        public static string LocalPublicKey
        {
            get
            {
                return Config.Get("Obverel.LocalPublicKey");
            }
        }
        /// <summary>
        /// 公钥
        /// </summary>
        public static string PublicKey
        {
            get
            {
                // The platform-side public key is read separately from the local key pair above,
                // so each side's key is configured on its own.
                return Config.Get("Obverel.PublicKey");
            }
        }
        /// <summary>
        /// 公钥密码
        /// </summary>
        public static string PublicPassword
        {
            get
            {
                return Config.Get("Obverel.PublicPassword");
            }
        }
        /// <summary>
        /// pfx证书
        /// </summary>
        public static string PfxPath
        {
            get
            {
                // Only the path string is returned; nothing here checks whether a file exists at
                // that path.
                return Config.Get("Obverel.pfx.path");
            }
        }
        /// <summary>
        /// pfx证书密码
        /// </summary>
        public static string PfxPassword
        {
            get
            {
                // Read independently of PfxPath, so a path can be set without its password and the
                // other way round.
                return Config.Get("Obverel.pfx.password");
            }
        }

        /// <summary>
        /// 小区名称
        /// </summary>
        public static string CommunityName
        {
            get
            {
                // The community and property-company fields are descriptive strings passed through
                // unchanged, with no default and no length or format check.
                return Config.Get("Obverel.Community.Name");
            }
        }
        /// <summary>
        /// 小区地址
        /// </summary>
        public static string CommunityAddress
        {
            get
            {
                return Config.Get("Obverel.Community.Address");
            }
        }
        /// <summary>
        /// 物业电话
        /// </summary>
        public static string PropertyCompanyPhoneNumber
        {
            get
            {
                return Config.Get("Obverel.Community.PropertyCompanyPhoneNumber");
            }
        }
        /// <summary>
        /// 行政区划代码（6 位）
        /// </summary>
        public static string PlaceCode { 
            get
            {
                // The six-digit length in the summary is not enforced; a shorter or non-numeric
                // value is returned as configured.
                return Config.Get("Obverel.Community.PlaceCode");
            }
        }
        /// <summary>
        /// 小区街道代码（15 位）
        /// </summary>
        public static string StreetCode { 
            get
            {
                // As with PlaceCode, the fifteen-digit length is documented but not checked.
                return Config.Get("Obverel.Community.StreetCode");
            }
        }
        /// <summary>
        /// 小区所属区域编码（15 位）
        /// </summary>
        public static string AreaCode
        {
            get
            {
                // The documented fifteen-digit length of the area code is not checked either.
                return Config.Get("Obverel.Community.AreaCode");
            }
        }
        /// <summary>
        /// 坐标系类型 1：百度2：火星 
        /// </summary>
        public static int MapType
        {
            get
            {
                try
                {
                    // Empty or missing text skips parsing and returns 1. Text such as "2" returns
                    // 2, while "x" throws FormatException inside the try and also ends at 1.
                    // Values other than 1 and 2, such as 3, are returned unchanged.
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.Community.MapType")))
                    {
                        return Int32.Parse(Config.Get("Obverel.Community.MapType"));
                    }
                }
                catch (Exception) {
                }
                // Because an unset key also yields 1, callers cannot tell an unset MapType from an
                // explicit 1.
                return 1;
            }
        }
        /// <summary>
        /// 经度 
        /// </summary>
        public static string Longitude
        {
            get
            {
                // Longitude and latitude stay strings, so their precision and format are whatever
                // the configuration holds; nothing here parses them.
                return Config.Get("Obverel.Community.Longitude");
            }
        }
        /// <summary>
        /// 纬度
        /// </summary>
        public static string Latitude
        {
            get
            {
                return Config.Get("Obverel.Community.Latitude");
            }
        }
        /// <summary>
        /// 小区编码
        /// </summary>
        public static string CommunityCode
        {
            get
            {
                // The community code is returned as configured; nothing here ties it to the name,
                // street or area codes.
                return Config.Get("Obverel.Community.Code");
            }
        }
        /// <summary>
        /// 物业公司名称
        /// </summary>
        public static string PropertyCompanyName
        {
            get
            {
                return Config.Get("Obverel.Community.PropertyCompanyName");
            }
        }
        /// <summary>
        /// 物业公司联系人
        /// </summary>
        public static string PropertyCompanyContacts
        {
            get
            {
                return Config.Get("Obverel.Community.PropertyCompanyContacts");
            }
        }
        /// <summary>
        /// 统一社会信用代码
        /// </summary>
        public static string UnifiedSocialCreditCode
        {
            get
            {
                // Taken as a plain string; no checksum or length test is applied.
                return Config.Get("Obverel.Community.UnifiedSocialCreditCode");
            }
        }
        /// <summary>
        /// 楼宇总数
        /// </summary>
        public static int BuildingNumber
        {
            get
            {
                try
                {
                    // Uses the same empty check, parse and fallback as MapType. An unset or
                    // unparsable count reads as 1, while "0" or a negative number is returned as
                    // given.
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.Community.BuildingNumber")))
                    {
                        return Int32.Parse(Config.Get("Obverel.Community.BuildingNumber"));
                    }
                }
                catch (Exception)
                {
                }
                return 1;
            }
        }
        /// <summary>
        /// 业委会：名称
        /// </summary>
        public static string OwnerCommitteeName
        {
            get
            {
                // The owner-committee, police and maintainer fields are plain strings with no
                // default.
                return Config.Get("Obverel.Community.OwnerCommitteeName");
            }
        }
        /// <summary>
        /// 业委会：业委会主任
        /// </summary>
        public static string DirectorOwnersCommitteeName
        {
            get
            {
                return Config.Get("Obverel.Community.DirectorOwnersCommitteeName");
            }
        }
        /// <summary>
        /// 业委会：联系电话
        /// </summary>
        public static string DirectorOwnersCommitteeTel
        {
            get
            {
                return Config.Get("Obverel.Community.DirectorOwnersCommitteeTel");
            }
        }
        /// <summary>
        /// 派出所：管辖区域
        /// </summary>
        public static string PoliceResponsibilityArea
        {
            get
            {
                // Area and station are separate settings, so either may be empty while the other
                // is set.
                return Config.Get("Obverel.Community.PoliceResponsibilityArea");
            }
        }
        /// <summary>
        /// 派出所：名称
        /// </summary>
        public static string PoliceStation
        {
            get
            {
                return Config.Get("Obverel.Community.PoliceStation");
            }
        }
        /// <summary>
        /// 设备维护人员——姓名
        /// </summary>
        public static string Devicetor
        {
            get
            {
                return Config.Get("Obverel.Device.Devicetor");
            }
        }
        /// <summary>
        /// 设备维护人员——电话
        /// </summary>
        public static string DevicetorMobile
        {
            get
            {
                // The phone number is a free string that is neither parsed nor normalized.
                return Config.Get("Obverel.Device.DevicetorMobile");
            }
        }

        /// <summary>
        /// 获取Token超时时间
        /// </summary>
        public static int GetTokenTimeout
        {
            get
            {
                try
                {
                    // The configured value is in seconds and is converted to milliseconds: "15"
                    // gives 15000. Empty, missing or unparsable text falls back to 10000, which
                    // likewise means ten seconds.
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.GetToken.Timeout")))
                    {
                        // Config.Get is called a second time here instead of reusing the value
                        // that was checked. The multiplication has no range check, so 0 gives 0
                        // and a negative value stays negative.
                        return Int32.Parse(Config.Get("Obverel.GetToken.Timeout")) * 1000;
                    }
                }
                catch{
                }
                return 10000;
            }
        }

        /// <summary>
        /// 上传小区信息超时时间
        /// </summary>
        public static int UploadCommunityInfoTimeout
        {
            get
            {
                try
                {
                    // Same seconds-to-milliseconds rule and 10000 fallback as GetTokenTimeout,
                    // with the key named after the upload type.
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadCommunityInfo.Timeout")))
                    {
                        return Int32.Parse(Config.Get("Obverel.UploadCommunityInfo.Timeout"))*1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        /// <summary>
        /// 上传人员信息超时时间
        /// </summary>
        public static int UploadPersonInfoTimeout
        {
            get
            {
                try
                {
                    // Each upload timeout getter below repeats this pattern with its own key, so
                    // changing the default or the unit means editing every one of them.
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadPersonInfo.Timeout")))
                    {
                        return Int32.Parse(Config.Get("Obverel.UploadPersonInfo.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }
        /// <summary>
        /// 上传车辆信息超时时间
        /// </summary>
        public static int UploadCarInfoTimeout
        {
            get
            {
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadCarInfo.Timeout")))
                    {
                        return Int32.Parse(Config.Get("Obverel.UploadCarInfo.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }
        /// <summary>
        /// 上传房屋信息超时时间
        /// </summary>
        public static int UploadHouseInfoTimeout
        {
            get
            {
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadHouseInfo.Timeout")))
                    {
                        // For example, "5" gives 5000. " 7 " also parses, because Int32.Parse
                        // allows surrounding whitespace, and gives 7000.
                        return Int32.Parse(Config.Get("Obverel.UploadHouseInfo.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }
        /// <summary>
        /// 上传楼宇信息超时时间
        /// </summary>
        public static int UploadBuildingInfoTimeout
        {
            get
            {
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadBuildingInfo.Timeout")))
                    {
                        return Int32.Parse(Config.Get("Obverel.UploadBuildingInfo.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        /// <summary>
        /// 上传人户关系信息超时时间
        /// </summary>
        public static int UploadPersonHouseRelationTimeout
        {
            get
            {
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadPersonHouseRelation.Timeout")))
                    {
                        // Person-house relation uploads have their own timeout key and, like the
                        // rest, fall back to ten seconds.
                        return Int32.Parse(Config.Get("Obverel.UploadPersonHouseRelation.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }
        /// <summary>
        /// 上传人脸比对记录超时时间
        /// </summary>
        public static int UploadFaceRecordTimeout
        {
            get
            {
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadFaceRecord.Timeout")))
                    {
                        // Int32.Parse rejects a value such as "1.5", so fractional seconds cannot
                        // be configured; such text falls back to 10000.
                        return Int32.Parse(Config.Get("Obverel.UploadFaceRecord.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }
        /// <summary>
        /// 上传外访记录超时时间
        /// </summary>
        public static int UploadGuestRecordTimeout
        {
            get
            {
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadGuestRecord.Timeout")))
                    {
                        return Int32.Parse(Config.Get("Obverel.UploadGuestRecord.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }
        /// <summary>
        /// 上传开门记录超时时间
        /// </summary>
        public static int UploadAcssIORecordTimeout
        {
            get
            {
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadAcssIORecord.Timeout")))
                    {
                        return Int32.Parse(Config.Get("Obverel.UploadAcssIORecord.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }
        /// <summary>
        /// 上传设备信息超时时间
        /// </summary>
        public static int UploadDeviceInfoTimeout
        {
            get
            {
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadDeviceInfo.Timeout")))
                    {
                        return Int32.Parse(Config.Get("Obverel.UploadDeviceInfo.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        /// <summary>
        /// 上传停车进场超时时间
        /// </summary>
        public static int UploadParkInOutTimeout
        {
            get
            {
                try
                {
                    // One timeout key serves both park entry and park exit uploads, while their
                    // run intervals below use separate keys.
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadParkInOut.Timeout")))
                    {
                        return Int32.Parse(Config.Get("Obverel.UploadParkInOut.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        /// <summary>
        /// 上传小区信息周期时间，默认3600秒
        /// </summary>
        public static int UploadCommunityInfoInterval
        {
            get
            {
                // The default is assigned first and overwritten only when Int32.Parse succeeds,
                // because a throw happens before the assignment. The value is returned as
                // configured, with no conversion to milliseconds.
                int interval = 3600;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadCommunityInfo.Interval")))
                    {
                        // For example, "600" gives 600, "ten" throws and leaves 3600, and zero or
                        // negative values are returned without a check.
                        interval = Int32.Parse(Config.Get("Obverel.UploadCommunityInfo.Interval"));
                    }
                }
                catch
                {
                }
                return interval;
            }
        }

        /// <summary>
        /// 上传人员信息周期时间，默认5秒
        /// </summary>
        public static int UploadPersonInfoInterval
        {
            get
            {
                // Most interval getters default to 5; only UploadCommunityInfoInterval,
                // UploadDoorDeviceInfoInterval and UploadFaceDeviceInfoInterval default to 3600.
                int interval = 5;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadPersonInfo.Interval")))
                    {
                        interval = Int32.Parse(Config.Get("Obverel.UploadPersonInfo.Interval"));
                    }
                }
                catch
                {
                }
                return interval;
            }
        }
        /// <summary>
        /// 上传车辆信息周期时间，默认5秒
        /// </summary>
        public static int UploadCarInfoInterval
        {
            get
            {
                int interval = 5;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadCarInfo.Interval")))
                    {
                        // For example, "+20" parses to 20, since Int32.Parse accepts a leading
                        // sign.
                        interval = Int32.Parse(Config.Get("Obverel.UploadCarInfo.Interval"));
                    }
                }
                catch
                {
                }
                return interval;
            }
        }
        /// <summary>
        /// 上传房屋信息周期时间，默认5秒
        /// </summary>
        public static int UploadHouseInfoInterval
        {
            get
            {
                int interval = 5;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadHouseInfo.Interval")))
                    {
                        interval = Int32.Parse(Config.Get("Obverel.UploadHouseInfo.Interval"));
                    }
                }
                catch
                {
                }
                return interval;
            }
        }

        /// <summary>
        /// 上传设备信息周期时间，默认5秒
        /// </summary>
        public static int UploadDeviceInfoInterval
        {
            get
            {
                // General device info falls back to 5, unlike the door-device and face-device
                // intervals, which fall back to 3600.
                int interval = 5;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadDeviceInfo.Interval")))
                    {
                        interval = Int32.Parse(Config.Get("Obverel.UploadDeviceInfo.Interval"));
                    }
                }
                catch
                {
                }
                return interval;
            }
        }
        /// <summary>
        /// 上传出库门禁设备信息周期时间，默认3600秒
        /// </summary>
        public static int UploadDoorDeviceInfoInterval
        {
            get
            {
                // Falls back to 3600, as community info does; unparsable text also ends at this
                // default.
                int interval = 3600;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadDoorDeviceInfo.Interval")))
                    {
                        interval = Int32.Parse(Config.Get("Obverel.UploadDoorDeviceInfo.Interval"));
                    }
                }
                catch
                {
                }
                return interval;
            }
        }
        /// <summary>
        /// 上传人脸设备信息周期时间，默认3600秒
        /// </summary>
        public static int UploadFaceDeviceInfoInterval
        {
            get
            {
                int interval = 3600;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadFaceDeviceInfo.Interval")))
                    {
                        // A value of "0" is returned as 0 rather than replaced by 3600, since only
                        // empty or unparsable text triggers the default.
                        interval = Int32.Parse(Config.Get("Obverel.UploadFaceDeviceInfo.Interval"));
                    }
                }
                catch
                {
                }
                return interval;
            }
        }

        /// <summary>
        /// 上传停车场进场记录周期时间，默认5秒
        /// </summary>
        public static int UploadParkInInterval
        {
            get
            {
                // Entry and exit have separate interval keys, so each runs on its own period while
                // both share UploadParkInOutTimeout.
                int interval = 5;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadParkIn.Interval")))
                    {
                        interval = Int32.Parse(Config.Get("Obverel.UploadParkIn.Interval"));
                    }
                }
                catch
                {
                }
                return interval;
            }
        }
        /// <summary>
        /// 上传停车场出场记录周期时间，默认5秒
        /// </summary>
        public static int UploadParkOutInterval
        {
            get
            {
                int interval = 5;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadParkOut.Interval")))
                    {
                        // A missing key reads as 5, the same as an explicit "5".
                        interval = Int32.Parse(Config.Get("Obverel.UploadParkOut.Interval"));
                    }
                }
                catch
                {
                }
                return interval;
            }
        }
        /// <summary>
        /// 上传人脸比对记录周期时间，默认5秒
        /// </summary>
        public static int UploadFaceRecordInterval
        {
            get
            {
                int interval = 5;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadFaceRecord.Interval")))
                    {
                        // A value beyond the Int32 range, such as "3000000000", makes Parse throw
                        // OverflowException, and the catch turns that into the default 5.
                        interval = Int32.Parse(Config.Get("Obverel.UploadFaceRecord.Interval"));
                    }
                }
                catch
                {
                }
                return interval;
            }
        }
        /// <summary>
        /// 上传外访记录周期时间，默认5秒
        /// </summary>
        public static int UploadGuestRecordInterval
        {
            get
            {
                int interval = 5;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadGuestRecord.Interval")))
                    {
                        interval = Int32.Parse(Config.Get("Obverel.UploadGuestRecord.Interval"));
                    }
                }
                catch
                {
                }
                return interval;
            }
        }
        /// <summary>
        /// 上传门禁设备开门记录周期时间，默认5秒
        /// </summary>
        public static int UploadAcssIORecordInterval
        {
            get
            {
                int interval = 5;
                try
                {
                    // Like the other interval getters, this returns the configured count
                    // untouched, so a configured 0 reaches callers as 0.
                    if (!String.IsNullOrEmpty(Config.Get("Obverel.UploadAcssIORecord.Interval")))
                    {
                        interval = Int32.Parse(Config.Get("Obverel.UploadAcssIORecord.Interval"));
                    }
                }
                catch
                {
                }
                return interval;
            }
        }
    }
}
