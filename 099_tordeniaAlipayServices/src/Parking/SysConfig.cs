/*
 * Exposes the parking service's appSettings entries as static read-only properties. Each property
 * is backed by a static field that caches the value after the first usable read. String properties
 * treat a null, empty or whitespace cache as unloaded, so a setting left blank in the file is
 * looked up again on every access. The three numeric properties treat any value below 1 as
 * unloaded, parse the text with Convert and discard failures. Callers need no setup or call order:
 * each property loads itself on first use, and a usable cached value is not re-read from the file.
 */
using tordenia.AlipayServices.Parking;
using System;
using System.Configuration;

namespace tordenia.AlipayServices.Parking
{
    /// <summary>
    /// Holds its state only in static fields, so every caller in the application domain sees the
    /// same cached settings.
    /// </summary>
    public class SysConfig
    {
        /// <summary>
        /// 单笔协议代扣金额
        /// </summary>
        public static double MaxAgreement
        {
            // Returns the per-transaction cap for agreement deductions as a double. The getter
            // substitutes 200 whenever the configured value is missing, unparsable or below 1.
            get
            {
                try
                {
                    // The field starts at 0, so this below-1 test doubles as the "not loaded"
                    // marker. Once a value of 1 or more is cached, the file is not read again.
                    if (_MaxAgreement < 1)
                    {
                        _MaxAgreement = Convert.ToDouble(ConfigurationManager.AppSettings["MaxAgreement"].ToString());
                    }
                }
                catch (Exception)
                {
                }
                // Reached after any failed or too-small read. For example, "150.5" caches 150.5,
                // while "0.5", "-3", "abc" or a missing key all land here and cache 200.
                if (_MaxAgreement < 1)
                {
                    _MaxAgreement = 200;
                }
                return _MaxAgreement;
            }
        }
        /// <summary>
        /// 支付宝账号
        /// </summary>
        public static String seller_logon_id
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_seller_logon_id))
                {
                    // If the key is absent, the indexer returns null and ToString throws a
                    // NullReferenceException. This getter does not catch it, so the exception
                    // reaches the caller. The same holds for every string property below.
                    _seller_logon_id = ConfigurationManager.AppSettings["seller_logon_id"].ToString();
                }
                // An entry configured as blank is returned as blank, and the check above then
                // rereads the file on each later access.
                return SysConfig._seller_logon_id;
            }
        }
        /// <summary>
        /// 支付宝用户ID
        /// </summary>
        public static String seller_id
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_seller_id))
                {
                    // Same lazy pattern as seller_logon_id: the first non-blank value read stays
                    // cached for the life of the process.
                    _seller_id = ConfigurationManager.AppSettings["seller_id"].ToString();
                }
                return SysConfig._seller_id;
            }
        }
        /// <summary>
        /// 生活号APPID
        /// </summary>
        public static String app_id
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_app_id))
                {
                    _app_id = ConfigurationManager.AppSettings["app_id"].ToString();
                }
                return SysConfig._app_id;
            }
        }
        /// <summary>
        /// The value is returned exactly as written in the config, with no check that it forms a
        /// valid address and no trailing-slash handling.
        /// </summary>
        public static String interface_url
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_interface_url))
                {
                    _interface_url = ConfigurationManager.AppSettings["interface_url"].ToString();
                }
                return SysConfig._interface_url;
            }
        }
        /// <summary>
        /// 微信端服务器地址
        /// </summary>
        public static String ServerUrl
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_ServerUrl))
                {
                    // Returned verbatim, with no check that it is a well-formed address.
                    _ServerUrl = ConfigurationManager.AppSettings["ServerUrl"].ToString();
                }
                return SysConfig._ServerUrl;
            }
        }
        /// <summary>
        /// 运营商名称
        /// </summary>
        public static String merchant_name
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_merchant_name))
                {
                    // Read and cached like the other string settings. The merchant name text is
                    // not trimmed or length-checked here.
                    _merchant_name = ConfigurationManager.AppSettings["merchant_name"].ToString();
                }
                return SysConfig._merchant_name;
            }
        }
        /// <summary>
        /// 商户企业客户电话
        /// </summary>
        public static String merchant_service_phone
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_merchant_service_phone))
                {
                    _merchant_service_phone = ConfigurationManager.AppSettings["merchant_service_phone"].ToString();
                }
                return SysConfig._merchant_service_phone;
            }
        }
        /// <summary>
        /// 银行账户编号（联系支付宝获取）
        /// </summary>
        public static String account_no
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_account_no))
                {
                    // The account number stays a string, so any leading zeros or letters in it are
                    // kept exactly.
                    _account_no = ConfigurationManager.AppSettings["account_no"].ToString();
                }
                return SysConfig._account_no;
            }
        }
        /// <summary>
        /// 运营商区域编码（联系支付宝获取）
        /// </summary>
        public static String city_id
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_city_id))
                {
                    // The area code is read as text like every string setting; no lookup or
                    // validation of the code happens here.
                    _city_id = ConfigurationManager.AppSettings["city_id"].ToString();
                }
                return SysConfig._city_id;
            }
        }
        /// <summary>
        /// 车位设备名称，如：A座B1层03237 UZB1503237
        /// </summary>
        public static String equipment_name
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_equipment_name))
                {
                    // The whole device label is one setting; nothing here splits it into building,
                    // floor or number parts.
                    _equipment_name = ConfigurationManager.AppSettings["equipment_name"].ToString();
                }
                return SysConfig._equipment_name;
            }
        }
        /// <summary>
        /// 停车场 ID（当前停车场在运营商系统中的编号，建议与屏显二维码数字编码一致）,
        /// </summary>
        public static String out_parking_id
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_out_parking_id))
                {
                    _out_parking_id = ConfigurationManager.AppSettings["out_parking_id"].ToString();
                }
                return SysConfig._out_parking_id;
            }
        }
        /// <summary>
        /// 停车场地址
        /// </summary>
        public static String parking_address
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_parking_address))
                {
                    _parking_address = ConfigurationManager.AppSettings["parking_address"].ToString();
                }
                return SysConfig._parking_address;
            }
        }
        /// <summary>
        /// 祌经度
        /// </summary>
        public static String longitude
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_longitude))
                {
                    // Longitude and latitude stay as text and are never parsed to numbers here, so
                    // their formatting and precision pass through unchanged.
                    _longitude = ConfigurationManager.AppSettings["longitude"].ToString();
                }
                return SysConfig._longitude;
            }
        }
        /// <summary>
        /// 纬度
        /// </summary>
        public static String latitude
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_latitude))
                {
                    _latitude = ConfigurationManager.AppSettings["latitude"].ToString();
                }
                return SysConfig._latitude;
            }
        }
        /// <summary>
        /// 免费时段开始时间
        /// </summary>
        public static String parking_start_time
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_parking_start_time))
                {
                    // The start and end of the free period are raw strings. This class does not
                    // parse them as times or check that start precedes end.
                    _parking_start_time = ConfigurationManager.AppSettings["parking_start_time"].ToString();
                }
                return SysConfig._parking_start_time;
            }
        }
        /// <summary>
        /// 免费时段结束时间,冬令时夏令时采取不同的收费策略
        /// </summary>
        public static String parking_end_time
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_parking_end_time))
                {
                    _parking_end_time = ConfigurationManager.AppSettings["parking_end_time"].ToString();
                }
                return SysConfig._parking_end_time;
            }
        }
        /// <summary>
        /// 车位数量
        /// </summary>
        public static Int32 parking_number
        {
            get
            {
                // As with MaxAgreement, 0 marks "not loaded", but there is no fallback. A missing
                // or unparsable entry leaves 0, which is returned and retried on the next access.
                // A configured "-5" is cached but, being below 1, is re-read and returned as -5
                // each time.
                if (_parking_number < 1)
                {
                    try
                    {
                        // Convert.ToInt32 throws on decimals such as "12.5" and on values outside
                        // Int32 range. Both exceptions are swallowed by the empty catch, leaving
                        // the field unchanged.
                        _parking_number = Convert.ToInt32(ConfigurationManager.AppSettings["parking_number"].ToString());
                    }
                    catch
                    {
                    }
                }
                return SysConfig._parking_number;
            }
        }
        /// <summary>
        /// 车位类型
        /// </summary>
        public static Int32 parking_lot_type
        {
            get
            {
                // Same load-and-retry rule as parking_number. Because the backing field is public,
                // any code that assigns 1 or more to it stops this getter from consulting the
                // config.
                if (_parking_lot_type < 1)
                {
                    try
                    {
                        _parking_lot_type = Convert.ToInt32(ConfigurationManager.AppSettings["parking_lot_type"].ToString());
                    }
                    catch
                    {
                    }
                }
                return SysConfig._parking_lot_type;
            }
        }
        /// <summary>
        /// 停车场类型
        /// </summary>
        public static String parking_type
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_parking_type))
                {
                    _parking_type = ConfigurationManager.AppSettings["parking_type"].ToString();
                }
                return SysConfig._parking_type;
            }
        }
        /// <summary>
        /// 缴费方式
        /// </summary>
        public static String payment_mode
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_payment_mode))
                {
                    // payment_mode and pay_type are opaque codes to this class. Whatever string is
                    // configured is returned without checking it against any set of allowed
                    // values.
                    _payment_mode = ConfigurationManager.AppSettings["payment_mode"].ToString();
                }
                return SysConfig._payment_mode;
            }
        }
        /// <summary>
        /// 开通智慧停车身份验证类型
        /// </summary>
        public static String pay_type
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_pay_type))
                {
                    _pay_type = ConfigurationManager.AppSettings["pay_type"].ToString();
                }
                return SysConfig._pay_type;
            }
        }
        /// <summary>
        /// 商场id,联系支付宝方获取，目前只有通卡合作商家会开启该字段，其它合作商家就写假数据如:"aabb"无需更改
        /// </summary>
        public static String shopingmall_id
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_shopingmall_id))
                {
                    // The key must exist in the config even when a placeholder value is used,
                    // because a missing key throws from ToString rather than yielding an empty
                    // string.
                    _shopingmall_id = ConfigurationManager.AppSettings["shopingmall_id"].ToString();
                }
                return SysConfig._shopingmall_id;
            }
        }
        /// <summary>
        /// 停车计费说明
        /// </summary>
        public static String parking_fee_description
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_parking_fee_description))
                {
                    // The fee description is returned as configured, including any markup or line
                    // breaks the text contains.
                    _parking_fee_description = ConfigurationManager.AppSettings["parking_fee_description"].ToString();
                }
                return SysConfig._parking_fee_description;
            }
        }
        /// <summary>
        /// 联系人名字
        /// </summary>
        public static String contact_name
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_contact_name))
                {
                    _contact_name = ConfigurationManager.AppSettings["contact_name"].ToString();
                }
                return SysConfig._contact_name;
            }
        }
        /// <summary>
        /// 联系人电话
        /// </summary>
        public static String contact_mobile
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_contact_mobile))
                {
                    // Phone numbers, mail addresses and account names are not validated here; any
                    // non-blank string in the config is accepted.
                    _contact_mobile = ConfigurationManager.AppSettings["contact_mobile"].ToString();
                }
                return SysConfig._contact_mobile;
            }
        }
        public static String contact_tel
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_contact_tel))
                {
                    // contact_tel is separate from contact_mobile, with its own key and its own
                    // cache, loaded by the same lazy string pattern.
                    _contact_tel = ConfigurationManager.AppSettings["contact_tel"].ToString();
                }
                return SysConfig._contact_tel;
            }
        }
        /// <summary>
        /// 联系人电子邮箱
        /// </summary>
        public static String contact_email
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_contact_email))
                {
                    _contact_email = ConfigurationManager.AppSettings["contact_email"].ToString();
                }
                return SysConfig._contact_email;
            }
        }
        /// <summary>
        /// 联系人微信帐号
        /// </summary>
        public static String contact_weixin
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_contact_weixin))
                {
                    _contact_weixin = ConfigurationManager.AppSettings["contact_weixin"].ToString();
                }
                return SysConfig._contact_weixin;
            }
        }
        /// <summary>
        /// 联系人支付宝帐号
        /// </summary>
        public static String contact_alipay
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_contact_alipay))
                {
                    _contact_alipay = ConfigurationManager.AppSettings["contact_alipay"].ToString();
                }
                return SysConfig._contact_alipay;
            }
        }
        /// <summary>
        /// 停车场名称
        /// </summary>
        public static String parking_name
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_parking_name))
                {
                    _parking_name = ConfigurationManager.AppSettings["parking_name"].ToString();
                }
                return SysConfig._parking_name;
            }
        }
        public static String time_out
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_time_out))
                {
                    // Kept as text; nothing in this class converts it to a number or a duration,
                    // unlike the three numeric settings above.
                    _time_out = ConfigurationManager.AppSettings["time_out"].ToString();
                }
                return SysConfig._time_out;
            }
        }
        /// <summary>
        /// 单笔协议代扣金额
        /// </summary>
        static double _MaxAgreement = 0;
        /// <summary>
        /// 支付宝账号
        /// </summary>
        static String _seller_logon_id = String.Empty;
        /// <summary>
        /// 支付宝用户ID
        /// </summary>
        static String _seller_id = String.Empty;
        /// <summary>
        /// 生活号APPID
        /// </summary>
        static String _app_id = String.Empty;
        /// <summary>
        /// String.Empty is the initial "unloaded" state that makes the getter's blank check read
        /// the config on first access.
        /// </summary>
        static String _interface_url = String.Empty;
        /// <summary>
        /// 微信端服务器地址
        /// </summary>
        static String _ServerUrl = String.Empty;
        /// <summary>
        /// 运营商名称
        /// </summary>
        static String _merchant_name = String.Empty;
        /// <summary>
        /// 商户企业客户电话
        /// </summary>
        static String _merchant_service_phone = String.Empty;
        /// <summary>
        /// 银行账户编号（联系支付宝获取）
        /// </summary>
        static String _account_no = String.Empty;
        /// <summary>
        /// 运营商区域编码（联系支付宝获取）
        /// </summary>
        static String _city_id = String.Empty;
        /// <summary>
        /// 车位设备名称，如：A座B1层03237 UZB1503237
        /// </summary>
        static String _equipment_name = String.Empty;
        /// <summary>
        /// 停车场 ID（当前停车场在运营商系统中的编号，建议与屏显二维码数字编码一致）,
        /// </summary>
        static String _out_parking_id = String.Empty;
        /// <summary>
        /// 停车场地址
        /// </summary>
        static String _parking_address = String.Empty;
        /// <summary>
        /// 祌经度
        /// </summary>
        static String _longitude = String.Empty;
        /// <summary>
        /// 纬度
        /// </summary>
        static String _latitude = String.Empty;
        /// <summary>
        /// 免费时段开始时间
        /// </summary>
        static String _parking_start_time = String.Empty;
        /// <summary>
        /// 免费时段结束时间,冬令时夏令时采取不同的收费策略
        /// </summary>
        static String _parking_end_time = String.Empty;
        /// <summary>
        /// 车位数量
        /// </summary>
        public static Int32 _parking_number = 0;
        /// <summary>
        /// 车位类型
        /// </summary>
        public static Int32 _parking_lot_type = 0;
        /// <summary>
        /// 停车场类型
        /// </summary>
        static String _parking_type = String.Empty;
        /// <summary>
        /// 缴费方式
        /// </summary>
        static String _payment_mode = String.Empty;
        /// <summary>
        /// 开通智慧停车身份验证类型
        /// </summary>
        static String _pay_type = String.Empty;
        /// <summary>
        /// 商场id,联系支付宝方获取，目前只有通卡合作商家会开启该字段，其它合作商家就写假数据如:"aabb"无需更改
        /// </summary>
        static String _shopingmall_id = String.Empty;
        /// <summary>
        /// 停车计费说明
        /// </summary>
        static String _parking_fee_description = String.Empty;
        /// <summary>
        /// 联系人名字
        /// </summary>
        static String _contact_name = String.Empty;
        /// <summary>
        /// 联系人电话
        /// </summary>
        static String _contact_mobile = String.Empty;
        /// <summary>
        /// Backing cache for contact_tel. Like the other string fields, it is private and written
        /// only by its own getter.
        /// </summary>
        static String _contact_tel = String.Empty;
        /// <summary>
        /// 联系人电子邮箱
        /// </summary>
        static String _contact_email = String.Empty;
        /// <summary>
        /// Backing cache for contact_weixin; it starts blank, so the first read goes to the config.
        /// </summary>
        static String _contact_weixin = String.Empty;
        /// <summary>
        /// 联系人支付宝帐号
        /// </summary>
        static String _contact_alipay = String.Empty;
        /// <summary>
        /// 停车场名称
        /// </summary>
        static String _parking_name = String.Empty;
        /// <summary>
        /// Backing cache for time_out, stored as a string and filled on the first access that finds
        /// a non-blank entry.
        /// </summary>
        static String _time_out = String.Empty;
    }
}
