/*
 * Reads appSettings from the application configuration and turns them into typed values with
 * fallbacks. Most properties read their setting again on every access. IsDebug, SystemStatus and
 * the two QR-code validity times instead parse once and keep the result in nullable static fields.
 * Missing or unparsable numeric and boolean settings fall back to a fixed default instead of
 * throwing, and flag settings count as on only when they equal "1". ParkID and MerchantID are not
 * read from configuration and hold whatever was last assigned.
 */
using System;
using System.Text;
using System.Configuration;

namespace tordenia.os.Util
{
    public class Config
    {
        /// <summary>
        /// Null means not read yet; once filled, these values are returned without consulting
        /// configuration again.
        /// </summary>
        static Nullable<Boolean> _isDebug = null;
        static Nullable<Int32> _systemStatus = null;
        private static string _parkID;
        private static string _merchantID;
        static Nullable<Int32> _validTime4DynamicInQrcode = null;
        static Nullable<Int32> _validTime4DynamicOutQrcode = null;

        public static string Get(string key)
        {
            // Returns null when the key is absent.
            return ConfigurationManager.AppSettings[key];
        }
		public static string Get(string key, params object[] parameters)
        {
			// Only an explicit null array skips formatting; a call with no extra arguments passes
			// an empty array and still goes through string.Format. Example: a setting of "Port
			// {0}" with Get(key, 80) gives "Port 80", while a missing key makes string.Format
			// throw ArgumentNullException.
			if( parameters == null )
			{
				return ConfigurationManager.AppSettings[key];
			}
			else
			{
				return string.Format(ConfigurationManager.AppSettings[key], parameters);
			}
        }
		
		/// <summary>
		/// 是否处于调试模式
		/// </summary>
		public static Boolean IsDebug
		{
			get
			{
				if(_isDebug == null)
				{
					string debug = Get("debug");
					try
					{
						// Boolean.Parse accepts True or False in any letter case; a missing key
						// (null) or any other text throws and is cached as false.
						_isDebug = Boolean.Parse(debug);
					}
					catch 
					{
						_isDebug = false;
					}
				}

				return _isDebug.Value;
			}
		}


        /// <summary>
        /// 是否单例应用
        /// </summary>
        public static Boolean SingleApp
        {
            get
            {
                Boolean v = false;
                String debug = Get("system.singleApp");
                try
                {
                    // This value is not cached here, so it is parsed on every access; missing or
                    // invalid text gives false.
                    v = Boolean.Parse(debug);
                }
                catch
                {
                    v = false;
                }
                return v;
            }
        }
    
		public static Int32 SystemStatus
		{
			get
			{
				if(_systemStatus == null)
				{
					string systemStatus = Get("system.status");
					try
					{
						// A missing or non-numeric value throws and is cached as 0.
						_systemStatus = Int32.Parse(systemStatus);
					}
					catch 
					{
						_systemStatus = 0;
					}
				}

				return _systemStatus.Value;
			}
		}

        #region 获取中文（0）或英文（1）语言

        public static Int32 LangID
        {
            get
            {
				// Always 1, whatever the configuration holds.
				return 1;
            }
        }

        #endregion

        public static String ParkName
        {
            get { return Get("system.parkName"); }
        }
        /// <summary>
		/// 系统的ID
		/// </summary>
		public static string SystemID
		{
			get 
			{
				return Get("system.id");
			}
		}        
        /// <summary>
        /// 停车场编号
        /// </summary>
        public static String ParkID
        {
            // Not backed by configuration; null until a caller assigns it.
            get { return _parkID; }
            set { _parkID = value; }
        }
        /// <summary>
        /// 商户编号
        /// </summary>
        public static String MerchantID
        {
            get { return _merchantID; }
            set { _merchantID = value; }
        }
        /// <summary>
        /// 对外服务的KEY
        /// </summary>
        public static string AppKey
        {
            get
            {
                return Get("system.appKey");
            }
        }
        /// <summary>
        /// 对外服务的密钥
        /// </summary>
        public static string AppSecret
        {
            get
            {
                return Get("system.appSecret");
            }
        }

        /// <summary>
        /// 对外服务的消费者编号
        /// </summary>
        public static string ConsumerNo
        {
            get
            {
                return Get("system.consumerNo");
            }
        }
        /// <summary>
        /// 对外服务的密码
        /// </summary>
        public static string Password
        {
            get
            {
                return Get("system.password");
            }
        }
        /// <summary>
        /// 省编码
        /// </summary>
        public static String Province
        {
            get
            {
                return Get("system.province");
            }
        }
        /// <summary>
        /// 市编码
        /// </summary>
        public static String City
        {
            get
            {
                return Get("system.city");
            }
        }
        /// <summary>
        /// 区县编码
        /// </summary>
        public static String District
        {
            get
            {
                return Get("system.district");
            }
        }
        /// <summary>
        /// 行政区域编码
        /// </summary>
        public static String AdministrativeDivision
        {
            get { return Get("system.administrativeDivision"); }
        }

        /// <summary>
        /// 经度
        /// </summary>
        public static String Longitude
        {
            get { return Get("system.longitude"); }
        }
        /// <summary>
        /// 纬度
        /// </summary>
        public static String Latitude
        {
            get { return Get("system.latitude"); }
        }

        /// <summary>
        /// 默认的编码
        /// </summary>
        public static Encoding DefaultEncoding
        {
            get
            {
                return Encoding.UTF8;
            }
        }
        /// <summary>
        /// 登陆错误最大次数 默认为3
        /// </summary>
        public static Int32 MaxLoginFailNum
        {
            get
            {
                try
                {
                    // A missing or non-numeric setting gives 3, but any number that parses,
                    // including 0 or a negative, is returned unchanged.
                    return Int32.Parse(Get("login.fail.maxNum"));
                }
                catch (Exception ex)
                {
                    return 3;
                }
            }
        }
        /// <summary>
        /// 检测PC状态更新的间隔时间
        /// </summary>
        public static Int32 CheckPCStatusUpdateInterval
        {
            get
            {
                try
                {
                    // Falls back to 1 when the setting is missing or invalid.
                    return Int32.Parse(Get("pc.statusUpdate.check.interval"));
                }
                catch
                {
                    return 1;
                }
            }
        }
        /// <summary>
        /// 注册时是否要验证email
        /// </summary>
        public static bool ValidateUserEmail
        {
            get
            {
                try
                {
                    return bool.Parse(Get("user.validateEmail"));
                }
                catch
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 车主扫码停车动态码的Token有效时间，单位：分钟
        /// </summary>
        public static Int32 ValidTime4DynamicInQrcode
        {
            get 
            {
                // Parsed once and then cached. The setter replaces the cached value, and later
                // reads return the assigned value instead of the configured one.
                if (_validTime4DynamicInQrcode == null)
                {
                    string valid = Get("ValidTime4DynamicInQrcode");
                    try
                    {
                        _validTime4DynamicInQrcode = Int32.Parse(valid);
                    }
                    catch
                    {
                        _validTime4DynamicInQrcode = 3;//默认3分钟
                    }
                }
                return _validTime4DynamicInQrcode.Value;
            }
            set
            {
                _validTime4DynamicInQrcode = value;
            }
        }
        /// <summary>
        /// 车主扫码离场动态码的Token有效时间，单位：分钟
        /// </summary>
        public static Int32 ValidTime4DynamicOutQrcode
        {
            get
            {
                // Same caching and setter behaviour as ValidTime4DynamicInQrcode, with its own
                // setting and field.
                if (_validTime4DynamicOutQrcode == null)
                {
                    string valid = Get("ValidTime4DynamicOutQrcode");
                    try
                    {
                        _validTime4DynamicOutQrcode = Int32.Parse(valid);
                    }
                    catch
                    {
                        _validTime4DynamicOutQrcode = 3;//默认3分钟
                    }
                }
                return _validTime4DynamicOutQrcode.Value;
            }
            set
            {
                _validTime4DynamicOutQrcode = value;
            }
        }

        /// <summary>
        /// 读取服务地址的端口
        /// </summary>
        public static string GetServerPort
        {
            get
            {
                return Get("center.server.port");
            }
        }

        public static string ServerAddress
        {
            get
            {
                return Get("config.server.address");
            }
        }

		public static string ParkAddress
		{
			get { return Get("system.parkAddress"); }
		}

		public static int ServiceGateType
		{
			get
			{
				string type = Get("system.servicegate.type");
				int i = 0;
				// A missing or empty setting is not parsed and gives 0; unparsable text also gives
				// 0, because the caught exception leaves i unchanged.
				if (!string.IsNullOrEmpty(type))
				{
					try
					{
						i = int.Parse(type);
					}
					catch (Exception ex)
					{
					}
				}

				return i;
			}
		}

		/// <summary>
		/// 服务器的IP地址
		/// </summary>
		public static string ServiceGateIP
		{
			get
			{
				string ip = Get("system.servicegate.ip");
				if (string.IsNullOrEmpty(ip))
				{
					ip = "127.0.0.1";
				}
				return ip;
			}
		}
	
		/// <summary>
		/// 服务器的端口
		/// </summary>
		public static int ServiceGatePort
		{
			get
			{
				string port = Get("system.servicegate.port");
				int i = 1884;
				if (!string.IsNullOrEmpty(port))
				{
					try
					{
						i = int.Parse(port);
						// Example: "70000" parses but lies outside 1..65535 and becomes 1884,
						// while "abc" throws and i keeps its default of 1884.
						if (i < 1 || i > 65535)
						{
							i = 1884;
						}
					}
					catch (Exception ex)
					{
					}
				}

				return i;
			}
		}

		public static bool NeedSubscribeOther
		{
			get 
			{
				// Defaults to true, so a missing or invalid setting leaves this on.
				Boolean v = true;
				string str = Get("system.servicegate.needSubscribeOther");
				try
				{
					v = Boolean.Parse(str);
				}
				catch
				{
					v = true;
				}
				return v;
			}
		}

        public static string YktPath
        {
            get
            {
                string path = Get("config.ykt.path");
                if (string.IsNullOrEmpty(path))
                {
                    path = "C:\\InetPub\\wwwroot";
                }
                return path;
            }
        }

        public static int YktType
        {
            get
            {
				string type = Get("config.server.yktType");
                // A missing or unparsable setting gives 2; any parsed number is returned without a
                // range check.
                int o = 2;
				if (!string.IsNullOrEmpty(type))
				{
					try
					{
						o = int.Parse(type);
					}
					catch (Exception ex)
					{
					}
				}

				return o;
            }
        }

		/// <summary>
		/// Java代理程序的IP地址
		/// </summary>
		public static string JavaProxyIP
		{
			get
			{
				string ip = Get("javaproxy.ip");
				if (string.IsNullOrEmpty(ip))
				{
					ip = "127.0.0.1";
				}
				return ip;
			}
		}

		/// <summary>
		/// Java代理程序的端口
		/// </summary>
		public static int JavaProxyPort
		{
			get
			{
				int o = 9300;
				try
				{
					// The setting is read twice, once to test and once to parse. A missing or
					// unparsable value gives 9300, and no port range check is applied.
					if (!string.IsNullOrEmpty(Get("javaproxy.port")))
					{
						o = int.Parse(Get("javaproxy.port"));
					}
				}
				catch (Exception ex)
				{
				}

				return o;
			}
		}

		/// <summary>
		/// 期初是否上传有失败的记录
		/// </summary>
		public static bool FirstUploadFailedRecord
		{
			get
			{
				string v = Get("config.firstUploadFailedRecord");
				// A missing or empty setting counts as "1", so the default is true. Only the exact
				// text "1" is true, so "0", "true" or " 1" all give false.
				if (string.IsNullOrEmpty(v)) v = "1";
				return "1".Equals(v);
			}
		}

		/// <summary>
		/// 添加访客订单的超时时间（秒）
		/// </summary>
		public static int AddGuestOrderTimeout
		{
			get
			{
				int o = 60;
				try
				{
					if (!string.IsNullOrEmpty(Get("visitorOrder.add.timeout")))
					{
						o = int.Parse(Get("visitorOrder.add.timeout"));
						// Zero or negative values fall back to 60 seconds.
						if (!(o > 0)) o = 60;
					}
				}
				catch (Exception ex)
				{
				}

				// Converts seconds to milliseconds: a setting of 30 gives 30000, and a missing,
				// invalid or non-positive setting gives 60000.
				return o * 1000;
			}
		}

		/// <summary>
		/// 自动退款时间（分钟）
		/// </summary>
		public static int AutoRefundTime
		{
			get
			{
				int o = 5;
				try
				{
					if (!string.IsNullOrEmpty(Get("AutoRefundTime")))
					{
						o = int.Parse(Get("AutoRefundTime"));
						// Zero or negative minutes fall back to 5. Unlike AddGuestOrderTimeout,
						// the value is returned in minutes without conversion.
						if (!(o > 0)) o = 5;
					}
				}
				catch (Exception ex)
				{
				}

				return o;	
			}
		}

		/// <summary>
		/// 对应停车场系统，是否启用
		/// </summary>
		public static bool ParkEnabled
		{
			get 
			{
				string v = Get("Park.Enabled");
				// Only exactly "1" turns this on. A missing key gives null, and "1".Equals(null)
				// is false, so the system counts as disabled; the same rule holds for the other
				// Enabled flags below.
				return "1".Equals(v);
			}
		}

		/// <summary>
		/// 对应ACSS系统，是否启用
		/// </summary>
		public static bool AcssEnabled
		{
			get
			{
				string v = Get("Acss.Enabled");
				return "1".Equals(v);
			}
		}

		/// <summary>
		/// 对应道闸管理系统，是否启用
		/// </summary>
		public static bool GateEnabled
		{
			get
			{
				string v = Get("Gate.Enabled");
				return "1".Equals(v);
			}
		}

		/// <summary>
		/// 对应访客管理系统，是否启用
		/// </summary>
		public static bool GuestEnabled
		{
			get
			{
				string v = Get("Guest.Enabled");
				return "1".Equals(v);
			}
		}

		/// <summary>
		/// 对应人脸识别管理系统，是否启用
		/// </summary>
		public static bool FaceEnabled
		{
			get
			{
				string v = Get("Face.Enabled");
				return "1".Equals(v);
			}
		}

        /// <summary>
        /// 停车场车位总数
        /// </summary>
        public static int TotalLot
        {
            get
            {
                try
                {
                    string v = Get("system.parking.totallot");
                    if (!string.IsNullOrEmpty(v))
                    {
                        return int.Parse(v);
                    }
                }
                catch (Exception ex)
                {
                }

                // A missing, empty or unparsable setting gives 0; a parsed negative is returned as
                // is.
                return 0;
            }
        }

        /// <summary>
        /// Whether ClientCommunicatorDalrobex runs the Lormetro sync (its base) instead of the CATone process; added for
        /// 017's ClientCommunicatorDalrobex: the key is not in the tree ("1" turns it on, anything else leaves it off).
        /// </summary>
        public static bool EnableSyncLormetro
        {
            get { return "1".Equals(Get("config.enableSyncLormetro")); }
        }
    }
}
