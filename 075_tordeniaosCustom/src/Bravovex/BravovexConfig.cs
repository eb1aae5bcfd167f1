/*
 * Exposes the Bravovex integration settings as static read-only properties that query Config on
 * every access, so nothing is cached and a changed setting shows up on the next read. Some
 * properties hand back a value from one of Config's named members. Others look up a
 * "Bravovex."-prefixed key through Config.Get and return the raw string. The timeout properties
 * convert a setting given in seconds to milliseconds and fall back to 10000. The interval
 * properties stay in seconds and fall back to 5 or 3600. SecurityZoneEnabled is true only when its
 * key reads exactly "1".
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Bravovex
{
    /// <summary>
    /// Has no instance state, so callers read every value through the type name. The string
    /// properties pass Config's result through unchanged, so an unset key yields whatever
    /// Config.Get returns for it. XZQH and XZQHBM both read Config.AdministrativeDivision and
    /// always agree. SecurityZoneEnabled compares with "1".Equals, so "true", "01" or a missing key
    /// all give false.
    /// </summary>
    public class BravovexConfig
    {
        ///<summary>广州市公安局接口地址</summary>
        public static string Address { get => Config.ServerAddress; }

        ///<summary>广州市公安局的AppID</summary>
        public static string AppID { get => Config.AppKey; }

        ///<summary>Base64编码后的AppSecret</summary>
        public static string AppSecret { get => Config.AppSecret; }

        ///<summary>是否启用安全区域管理</summary>
        public static bool SecurityZoneEnabled { get => "1".Equals(Config.Get("Bravovex.SecurityZone.Enabled")); }

        ///<summary>经度</summary>
        public static string Longitude { get => Config.Longitude; }

        ///<summary>纬度</summary>
        public static string Latitude { get => Config.Latitude; }

        ///<summary>安全区系统ID</summary>
        public static string SystemID { get => Config.SystemID; }

        ///<summary>地市代码</summary>
        public static string DS { get => Config.City; }

        ///<summary>区县代码</summary>
        public static string QS { get => Config.District; }
        
        ///<summary>行政区划编码</summary>
        public static string XZQH { get => Config.AdministrativeDivision; }

        ///<summary>小区/组团ID</summary>
        public static string ZGAFQ_ID { get => Config.Get("Bravovex.SecurityZone.ZGAFQ_ID"); }
        
        ///<summary>小区/组团名称</summary>
        public static string CommunityName { get => Config.Get("Bravovex.SecurityZone.Name"); }
        
        ///<summary>小区/组团地址</summary>
        public static string CommunityAddress { get => Config.Get("Bravovex.SecurityZone.Address"); }
        
        ///<summary>防控等级(1：3星级-未公布(默认)  2:1星级-高  3：2星级-中  4：3星级-低)</summary>
        public static string FXDJ { get => Config.Get("Bravovex.SecurityZone.FXDJ"); }
        
        ///<summary>管理单位</summary>
        public static string GLDW { get => Config.Get("Bravovex.SecurityZone.GLDW"); }
        
        ///<summary>管理单位纠纷统一代码</summary>
        public static string GLDWJGDM { get => Config.Get("Bravovex.SecurityZone.GLDWJGDM"); }
        
        ///<summary>管理员姓名</summary>
        public static string GLYXM { get => Config.Get("Bravovex.SecurityZone.GLYXM"); }
        
        ///<summary>管理员联系电话</summary>
        public static string GLYLXDH { get => Config.Get("Bravovex.SecurityZone.GLYLXDH"); }

        ///<summary>停车场ID</summary>
        public static string XXZJW { get => Config.ParkID; }

        ///<summary>场所的新治安系统组织机构代码</summary>
        public static string XZQHBM { get => Config.AdministrativeDivision; }

        ///<summary>场所名称</summary>
        public static string TCCMC { get => Config.ParkName; }

        ///<summary>场所地址</summary>
        public static string TCCDZ { get => Config.ParkAddress; }

        ///<summary>行业编码</summary>
        public static string HYBM { get => Config.Get("Bravovex.Device.HYBM"); }

        ///<summary>设备标识符</summary>
        public static string NetworkIdentification { get => Config.Get("Bravovex.Device.NetworkIdentification"); }

        ///<summary>设置设备类型(出入口控制设备 # 出入口控制设备)</summary>
        public static string SBSZJLX { get => Config.Get("Bravovex.Device.SBSZJLX"); }
        
        ///<summary>是否设置区出口(0 # 否 &1 # 是) 0 # 否 1 # 是</summary>
        public static string SBSZSQC { get => Config.Get("Bravovex.Device.SBSZSQC"); }
        
        ///<summary>是否设置警务区(0 # 否 &1 # 是) &1 # 是</summary>
        public static string SBSZJWQ { get => Config.Get("Bravovex.Device.SBSZJWQ"); }
        
        ///<summary>接收类型(1 # 道闸事件(默认) & 2 # 身份证读卡器 # 30 # 指纹仪 # 29 # 人脸识别仪 # 28 # 双摄仪)</summary>
        public static string JSLX { get => Config.Get("Bravovex.Device.JSLX"); }
        
        ///<summary>上传类型(  1 # 普通出入口  2 # LAO #  4 # WEI #  &8 # ZHU #  &13 # LAOWEI #  &12 # LAOZHU 4 # WEI )</summary>
        public static string SCLX { get => Config.Get("Bravovex.Device.SCLX"); }




        ///<summary>获取令牌的超时时间(单位毫秒)</summary>
        public static int GetTokenTimeout
        {
            // The configured value is in seconds and is returned in milliseconds; the same shape
            // repeats in every timeout property below.
            get
            {
                // A value int.Parse rejects, such as "abc" or "1.5", throws here. The empty catch
                // swallows it and the getter falls through to the default, so a bad setting never
                // surfaces as an exception.
                try
                {
                    // A missing or empty key skips parsing entirely and goes straight to the
                    // default. Config.Get is called again on the next line rather than reusing
                    // this result.
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.GetToken.Timeout")))
                    {
                        // Example: a setting of "12" returns 12 * 1000 = 12000 milliseconds.
                        return int.Parse(Config.Get("Bravovex.GetToken.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                // The default of 10000 milliseconds (10 seconds) is used when the key is empty or
                // cannot be parsed.
                return 10000;
            }
        }

        ///<summary>上传小区/组团数据的超时时间(单位毫秒)</summary>
        public static int UploadSecurityZoneInfoTimeout
        {
            // Follows the GetTokenTimeout pattern on its own key. For example, "30" gives 30000
            // and an empty value gives 10000.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadSecurityZoneInfo.Timeout")))
                    {
                        return int.Parse(Config.Get("Bravovex.UploadSecurityZoneInfo.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        ///<summary>上传出入口数据的超时时间(单位毫秒)</summary>
        public static int UploadAcssDeviceInfoTimeout
        {
            // Follows the same seconds-to-milliseconds conversion with a 10000 fallback, keyed on
            // UploadAcssDeviceInfo.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadAcssDeviceInfo.Timeout")))
                    {
                        return int.Parse(Config.Get("Bravovex.UploadAcssDeviceInfo.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        ///<summary>上传道闸进出记录的超时时间(单位毫秒)</summary>
        public static int UploadAcssIORecordTimeout
        {
            // Follows the same pattern. "5" returns 5000, and "five" fails to parse and returns
            // 10000.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadAcssIORecord.Timeout")))
                    {
                        return int.Parse(Config.Get("Bravovex.UploadAcssIORecord.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        ///<summary>上传房屋地址信息的超时时间(单位毫秒)</summary>
        public static int UploadHouseInfoTimeout
        {
            // Follows the same pattern, read from the UploadHouseInfo timeout key.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadHouseInfo.Timeout")))
                    {
                        return int.Parse(Config.Get("Bravovex.UploadHouseInfo.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        ///<summary>上传人员数据的超时时间(单位毫秒)</summary>
        public static int UploadPersonInfoTimeout
        {
            // Follows the same pattern, read from the UploadPersonInfo timeout key. A value of
            // "60" gives 60000.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadPersonInfo.Timeout")))
                    {
                        return int.Parse(Config.Get("Bravovex.UploadPersonInfo.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        ///<summary>上传停车数据的超时时间(单位毫秒)</summary>
        public static int UploadParkingLotInfoTimeout
        {
            // Follows the same pattern, read from the UploadParkingLotInfo timeout key.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadParkingLotInfo.Timeout")))
                    {
                        return int.Parse(Config.Get("Bravovex.UploadParkingLotInfo.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }


        ///<summary>上传车辆进出数据的超时时间(单位毫秒)</summary>
        public static int UploadParkGateInfoTimeout
        {
            // Follows the same pattern, read from the UploadParkGateInfo timeout key.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadParkGateInfo.Timeout")))
                    {
                        return int.Parse(Config.Get("Bravovex.UploadParkGateInfo.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        ///<summary>上传车辆进出数据的超时时间(单位毫秒)</summary>
        public static int UploadVehicleLaneInfoTimeout
        {
            // Reads the UploadVehicleLaneInfo key, which is separate from the UploadParkGateInfo
            // key above, so the two timeouts can be set independently.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadVehicleLaneInfo.Timeout")))
                    {
                        return int.Parse(Config.Get("Bravovex.UploadVehicleLaneInfo.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        ///<summary>上传视频录像数据的超时时间(单位毫秒)</summary>
        public static int UploadVideoInfoTimeout
        {
            // Follows the same pattern, read from the UploadVideoInfo timeout key.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadVideoInfo.Timeout")))
                    {
                        return int.Parse(Config.Get("Bravovex.UploadVideoInfo.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        ///<summary>上传进出入场记录时间超时时间(单位毫秒)</summary>
        public static int UploadParkInOutTimeout
        {
            // A single timeout key, UploadParkInOut, covers both entry and exit uploads. Their
            // intervals, by contrast, are read from separate ParkIn and ParkOut keys further down.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadParkInOut.Timeout")))
                    {
                        return int.Parse(Config.Get("Bravovex.UploadParkInOut.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        /// <summary>上传人脸设备信息的超时时间(单位毫秒)</summary>
        public static int UploadFaceDeviceInfoTimeout
        {
            // Follows the same pattern, read from the UploadFaceDeviceInfo timeout key.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadFaceDeviceInfo.Timeout")))
                    {
                        return int.Parse(Config.Get("Bravovex.UploadFaceDeviceInfo.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        ///<summary>上传人脸识别记录的超时时间(单位毫秒)</summary>
        public static int UploadFaceRecordTimeout
        {
            // Follows the same pattern, read from the UploadFaceRecord timeout key.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadFaceRecord.Timeout")))
                    {
                        return int.Parse(Config.Get("Bravovex.UploadFaceRecord.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }




        ///<summary>上传小区/组团数据的最小间隔(单位秒)</summary>
        public static int UploadSecurityZoneInfoInterval
        {
            // Unlike the timeouts, intervals are returned in seconds with no conversion.
            get
            {
                // The fallback is set first and is kept whenever the key is empty or the parse
                // throws. The security-zone default is 3600 seconds, one hour.
                int retval = 3600;

                try
                {
                    // With the setting "1800", retval becomes 1800. With "" or "x", it stays 3600.
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadSecurityZoneInfo.Interval")))
                    {
                        retval = int.Parse(Config.Get("Bravovex.UploadSecurityZoneInfo.Interval"));
                    }
                }
                catch
                {
                }

                // This is either the parsed value or the 3600 default set above.
                return retval;
            }
        }

        ///<summary>上传出入口数据的最小间隔(单位秒)</summary>
        public static int UploadAcssDeviceInfoInterval
        {
            // The device-info interval defaults to 5 seconds.
            get
            {
                // The default is 5 rather than 3600, so a missing key here means frequent uploads.
                int retval = 5;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadAcssDeviceInfo.Interval")))
                    {
                        retval = int.Parse(Config.Get("Bravovex.UploadAcssDeviceInfo.Interval"));
                    }
                }
                catch
                {
                }

                return retval;
            }
        }

        ///<summary>上传道闸进出记录的最小间隔(单位秒)</summary>
        public static int UploadAcssIORecordInterval
        {
            // The gate I/O record interval uses the same parse-or-keep-default shape with a
            // 5-second default.
            get
            {
                int retval = 5;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadAcssIORecord.Interval")))
                    {
                        retval = int.Parse(Config.Get("Bravovex.UploadAcssIORecord.Interval"));
                    }
                }
                catch
                {
                }

                return retval;
            }
        }

        ///<summary>上传房屋地址信息数据的最小间隔(单位秒)</summary>
        public static int UploadHouseInfoInterval
        {
            // The house-info interval uses a 5-second default. For example, "10" returns 10.
            get
            {
                int retval = 5;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadHouseInfo.Interval")))
                    {
                        retval = int.Parse(Config.Get("Bravovex.UploadHouseInfo.Interval"));
                    }
                }
                catch
                {
                }

                return retval;
            }
        }

        ///<summary>上传人员数据的最小间隔(单位秒)</summary>
        public static int UploadPersonInfoInterval
        {
            // The person-info interval uses a 5-second default.
            get
            {
                int retval = 5;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadPersonInfo.Interval")))
                    {
                        retval = int.Parse(Config.Get("Bravovex.UploadPersonInfo.Interval"));
                    }
                }
                catch
                {
                }

                return retval;
            }
        }

        ///<summary>上传停车数据的最小间隔(单位秒)</summary>
        public static int UploadParkingLotInfoInterval
        {
            // The parking-lot interval falls back to 3600 seconds, like the security-zone
            // interval.
            get
            {
                int retval = 3600;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadParkingLotInfo.Interval")))
                    {
                        retval = int.Parse(Config.Get("Bravovex.UploadParkingLotInfo.Interval"));
                    }
                }
                catch
                {
                }

                return retval;
            }
        }

        ///<summary>上传道闸设备数据的最小间隔(单位秒)</summary>
        public static int UploadDeviceInfoInterval
        {
            // The gate-device interval uses a 5-second default. It has no matching timeout
            // property in this class.
            get
            {
                int retval = 5;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadDeviceInfo.Interval")))
                    {
                        retval = int.Parse(Config.Get("Bravovex.UploadDeviceInfo.Interval"));
                    }
                }
                catch
                {
                }

                return retval;
            }
        }

        /// <summary>上传门禁设备数据的最小间隔(单位秒)</summary>
        public static int UploadDoorDeviceInfoInterval
        {
            // The door-device interval uses a 5-second default and likewise has no matching
            // timeout property.
            get
            {
                int retval = 5;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadDoorDeviceInfo.Interval")))
                    {
                        retval = int.Parse(Config.Get("Bravovex.UploadDoorDeviceInfo.Interval"));
                    }
                }
                catch
                {
                }

                return retval;
            }
        }

        ///<summary>上传人脸设备数据间隔(单位秒)</summary>
        public static int UploadFaceDeviceInfoInterval
        {
            // The face-device interval falls back to 3600 seconds.
            get
            {
                // This is one of the three intervals whose default is 3600 instead of 5.
                int retval = 3600;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadFaceDeviceInfo.Interval")))
                    {
                        retval = int.Parse(Config.Get("Bravovex.UploadFaceDeviceInfo.Interval"));
                    }
                }
                catch
                {
                }

                return retval;
            }
        }

        ///<summary>上传车辆进场的最小间隔(单位秒)</summary>
        public static int UploadParkInInterval
        {
            // The park-entry interval uses a 5-second default and is read independently of the
            // park-exit interval.
            get
            {
                int retval = 5;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadParkIn.Interval")))
                    {
                        retval = int.Parse(Config.Get("Bravovex.UploadParkIn.Interval"));
                    }
                }
                catch
                {
                }

                return retval;
            }
        }

        ///<summary>上传车辆出场的最小间隔(单位秒)</summary>
        public static int UploadParkOutInterval
        {
            // The park-exit interval uses a 5-second default from its own key.
            get
            {
                int retval = 5;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadParkOut.Interval")))
                    {
                        retval = int.Parse(Config.Get("Bravovex.UploadParkOut.Interval"));
                    }
                }
                catch
                {
                }

                return retval;
            }
        }

        ///<summary>上传人脸识别记录的最小间隔(单位秒)</summary>
        public static int UploadFaceRecordInterval
        {
            // The face-record interval uses a 5-second default. For example, "abc" fails
            // int.Parse, is caught, and 5 is returned.
            get
            {
                int retval = 5;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bravovex.UploadFaceRecord.Interval")))
                    {
                        retval = int.Parse(Config.Get("Bravovex.UploadFaceRecord.Interval"));
                    }
                }
                catch
                {
                }

                // This is either the parsed value or the default of 5.
                return retval;
            }
        }
    }
}
