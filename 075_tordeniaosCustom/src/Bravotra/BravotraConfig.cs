/*
 * Exposes the Bravotra integration settings as static, read-only string properties, each of which
 * calls Config.Get with a fixed key every time it is read, so nothing is cached here and a changed
 * configuration value is seen on the next access. Keys under bravotra.park describe the car park
 * and the partner, while keys under bravotra.upload hold the address used for each kind of upload.
 * No value is parsed, validated or defaulted in this class, so numeric settings such as the lot
 * count or the minute values come back as strings for callers to convert.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Bravotra {

    /// <summary>
    /// 安心捷配置信息
    /// </summary>
    public class BravotraConfig
    {
        /// <summary>
        /// 停车场Id
        /// </summary>
        public static string ParkId
        {
            // Read fresh on each access, so two reads during one upload can differ if the
            // configuration changes between them.
            get
            {
                return Config.Get("bravotra.park.id");
            }
        }

        /// <summary>
        /// 停车场所在省
        /// </summary>
        public static string ParkProvince
        {
            get
            {
                // Province, city, district and street address are four separate keys, and any
                // combined address string has to be built by the caller.
                return Config.Get("bravotra.park.province");
            }
        }

        /// <summary>
        /// 停车场所在市
        /// </summary>
        public static string ParkCity
        {
            get
            {
                return Config.Get("bravotra.park.city");
            }
        }

        /// <summary>
        /// 停车场所在区
        /// </summary>
        public static string ParkDistrict
        {
            get
            {
                return Config.Get("bravotra.park.district");
            }
        }

        /// <summary>
        /// 停车场详细地址
        /// </summary>
        public static string ParkAddress
        {
            get
            {
                return Config.Get("bravotra.park.address");
            }
        }

        /// <summary>
        /// 停车场经纬度
        /// </summary>
        public static string ParkCoordinate
        {
            // Longitude and latitude share one string under a single key, and any splitting into
            // two values is left to callers.
            get
            {
                return Config.Get("bravotra.park.coordinate");
            }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        public static string ParkName
        {
            get
            {
                return Config.Get("bravotra.park.name");
            }
        }

        /// <summary>
        /// 机构编码
        /// </summary>
        public static string ParkOrgGuuid
        {
            // The property name and its key are spelled differently; the lookup goes by the key
            // string, so renaming the property does not change which setting is read.
            get
            {
                return Config.Get("bravotra.park.orguuid");
            }
        }

        /// <summary>
        /// 停车场车位总数
        /// </summary>
        public static string ParkLotNum
        {
            // The lot total is returned as text, so a missing or non-numeric setting only shows up
            // where a caller parses it.
            get
            {
                return Config.Get("bravotra.park.lotnum");
            }
        }

        /// <summary>
        /// 免费时长
        /// </summary>
        public static string ParkFreeMin
        {
            get
            {
                // Free time and the leave time below are both stored as strings with no conversion
                // here, so any arithmetic on them happens in calling code.
                return Config.Get("bravotra.park.freemin");
            }
        }

        /// <summary>
        /// 离场时间
        /// </summary>
        public static string ParkLeaveMin
        {
            get
            {
                return Config.Get("bravotra.park.leavemin");
            }
        }

        /// <summary>
        /// 第三方ID
        /// </summary>
        public static string FactoryCode
        {
            get
            {
                // The partner code and name sit under the bravotra.park prefix, so they are
                // configured alongside the park settings, not with the upload addresses.
                return Config.Get("bravotra.park.factorycode");
            }
        }

        /// <summary>
        /// 第三方名称
        /// </summary>
        public static string FactoryName
        {
            get
            {
                return Config.Get("bravotra.park.factoryname");
            }
        }
 
        /// <summary>
        /// 停车场信息上传地址
        /// </summary>
        public static string UploadParkAddr
        {
            get
            {
                // From here on every property returns an upload address, and each kind of record
                // has its own key, so one address can be changed without affecting the others.
                return Config.Get("bravotra.upload.park.addr");
            }
        }

        /// <summary>
        /// 车道信息上传地址
        /// </summary>
        public static string UploadLaneAddr
        {
            get
            {
                return Config.Get("bravotra.upload.lane.addr");
            }
        }

        /// <summary>
        /// 设备信息上传地址
        /// </summary>
        public static string UploadDeviceAddr
        {
            get
            {
                return Config.Get("bravotra.upload.device.addr");
            }
        }

        /// <summary>
        /// 设备状态信息上传地址
        /// </summary>
        public static string UploadDeviceStatusAddr
        {
            get
            {
                return Config.Get("bravotra.upload.devicestatus.addr");
            }
        }

        /// <summary>
        /// 车位信息上传地址
        /// </summary>
        public static string UploadCarLotAddr
        {
            get
            {
                return Config.Get("bravotra.upload.carlot.addr");
            }
        }

        /// <summary>
        /// 车位统计上传地址
        /// </summary>
        public static string UploadCarLotCountAddr
        {
            get
            {
                return Config.Get("bravotra.upload.carlotcount.addr");
            }
        }

        /// <summary>
        /// 车主信息上传地址
        /// </summary>
        public static string UploadCarOwerAddr
        {
            get
            {
                return Config.Get("bravotra.upload.carower.addr");
            }
        }

        /// <summary>
        /// 私有证件信息注册地址
        /// </summary>
        public static string UploadCertificateRegAddr
        {
            get
            {
                return Config.Get("bravotra.upload.certificatereg.addr");
            }
        }

        /// <summary>
        /// 车辆特殊状态信息上传地址
        /// </summary>
        public static string UploadCarLockAddr
        {
            get
            {
                return Config.Get("bravotra.upload.carlock.addr");
            }
        }

        /// <summary>
        /// 交接班信息上传地址
        /// </summary>
        public static string UploadShiftChangeAddr
        {
            get
            {
                return Config.Get("bravotra.upload.shiftchange.addr");
            }
        }

        /// <summary>
        /// 车辆入场记录信息上传地址
        /// </summary>
        public static string UploadCarInAddr
        {
            get
            {
                return Config.Get("bravotra.upload.carin.addr");
            }
        }

        /// <summary>
        /// 车辆离场记录信息上传地址
        /// </summary>
        public static string UploadCarOutAddr
        {
            get
            {
                // Entry and exit records use separate keys, carin and carout, and can therefore
                // point to different addresses.
                return Config.Get("bravotra.upload.carout.addr");
            }
        }

        /// <summary>
        /// 费用信息上传地址
        /// </summary>
        public static string UploadChargeAddr
        {
            get
            {
                return Config.Get("bravotra.upload.charge.addr");
            }
        }

        /// <summary>
        /// 公共证件发行通知地址
        /// </summary>
        public static string UploadCertificatePubAddr
        {
            get
            {
                // Public certificate release notices have their own address, separate from the
                // private certificate registration address above.
                return Config.Get("bravotra.upload.certificatepub.addr");
            }
        }

        /// <summary>
        /// 关联第三方信息上传地址
        /// </summary>
        public static string UploadFactoryRelaAddr
        {
            get
            {
                return Config.Get("bravotra.upload.factoryrela.addr");
            }
        }

        /// <summary>
        /// 道闸开闸统计上传地址
        /// </summary>
        public static string UploadGateOpenAddr
        {
            get
            {
                return Config.Get("bravotra.upload.gateopen.addr");
            }
        }

        /// <summary>
        /// 地感记录上传地址
        /// </summary>
        public static string UploadGroundSenseAddr
        {
            get
            {
                return Config.Get("bravotra.upload.groundsense.addr");
            }
        }

        /// <summary>
        /// 停车场业务订单缴费单上传地址
        /// </summary>
        public static string UploadPaymentAddr
        {
            get
            {
                return Config.Get("bravotra.upload.payment.addr");
            }
        }
    }
}
