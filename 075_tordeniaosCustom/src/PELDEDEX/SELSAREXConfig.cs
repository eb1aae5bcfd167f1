/*
 * Gathers the settings, constants and helpers used to talk to a parking backend over HTTP, a
 * message queue and OSS image storage. Each static property reads one key through Util.Config.Get
 * on every access; if that read throws, the property returns a hard-coded default. Fixed API
 * paths, report action names and tag prefixes sit alongside the settings. GetRequestId combines
 * ParkId, the local time and a shared atomic counter into a request id. GetSignature hashes the
 * Token together with every property value of a request object.
 */
using System;

namespace tordenia.os.Custom.PELDEDEX
{
    public class SELSAREXConfig
    {
        /// <summary>
        /// The only mutable state in the class, shared by every thread that builds a request id. It
        /// changes only through the compare-exchange loop in GetRequestId and starts at 0, so the
        /// first id ends in 0000000001.
        /// </summary>
        private static int _sequenceNo = 0;
        public const string Method_CheckMQSubscribe = "/api/mq/subscribe";
        public const string Method_Heartbeat = "/api/heartbeat";
        public const string Method_Report = "/api/report";
        /// <summary>
        /// Each report action is paired with a Tag prefix naming the same subject in underscore
        /// form, and every tag ends with an underscore.
        /// </summary>
        public const string ActionParkingInfo = "report.parking.info";
        public const string TagParkingInfo = "parking_info_";
        public const string ActionChargeExtra = "report.charge.extra";
        public const string TagChargeExtra = "charge_extra_";
        public const string ActionChargeTenant = "report.charge.tenant";
        public const string TagChargeTenant = "charge_tenant_";
        public const string ActionVehicleIn = "report.vehicle.in";
        public const string TagVehicleIn = "vehicle_in_";
        public const string ActionVehicleOut = "report.vehicle.out";
        public const string TagVehicleOut = "vehicle_out_";
        public const string ActionVehicleInImage = "report.vehicle.in.image";
        public const string TagVehicleInImage = "vehicle_in_image_";
        public const string ActionVehicleOutImage = "report.vehicle.out.image";
        public const string TagVehicleOutImage = "vehicle_out_image_";
        public const string ActionChargeExtraImage = "report.charge.extra.image";
        public const string TagChargeExtraImage = "charge_extra_image_";
        public const string ActionVehicleTenantUser = "report.vehicle.tenant.user";
        public const string TagVehicleTenantUser = "vehicle_tenant_user_";
        public const string ActionVehicleTenantPlate = "report.vehicle.tenant.plate";
        public const string TagVehicleTenantPlate = "vehicle_tenant_plate_";
        public const string ActionVehicleTenantLot = "report.vehicle.tenant.lot";
        public const string TagVehicleTenantLot = "vehicle_tenant_lot_";
        public const string RequestType_REPORT = "REPORT";
        public const string RequestType_NOTIFY_GET = "NOTIFY_GET";

        public static string HttpServerUri
        {
            get
            {
                // The fallback applies only when the read throws. A value that Util.Config.Get
                // returns without throwing, even an empty one, is passed through unchanged. The
                // same pattern repeats in every property below.
                try
                {
                    return Util.Config.Get("config.server.address");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
        public static string Token
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.token");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 云快停类型： 1:博泰  2：聚车 
        /// </summary>
        public static int yktType
        {
            get
            {
                try
                {
                    // int.Parse throws on null, empty or non-numeric text and on values outside
                    // the int range. All of these land in the catch, so any malformed yktType
                    // quietly becomes 2.
                    return int.Parse(Util.Config.Get("config.server.yktType"));
                }
                catch (Exception)
                {
                    return 2;
                }
            }
        }

        public static string ServerMqAdress
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.MQAdress");
                }
                catch (Exception)
                {
                    // Default name-server address used when the MQ address cannot be read.
                    return "http://onsaddr-internet.aliyun.com/rocketmq/nsaddr4client-internet";
                }
            }
        }
        public static string MqAccessKey
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.MQAccessKey");
                }
                catch (Exception)
                {
                    return "YOUR_MQ_ACCESS_KEY";
                }
            }
        }
        public static string SecretKey
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.SecretKey");
                }
                catch (Exception)
                {
                    return "YOUR_MQ_SECRET_KEY";
                }
            }
        }

        public static int ParkId
        {
            get
            {
                try
                {
                    // Convert.ToInt32 returns 0 for a null string instead of throwing, so a null
                    // value and a failed read both give ParkId 0. Non-numeric text still throws
                    // and is caught, also giving 0.
                    return Convert.ToInt32(Util.Config.Get("system.parkID"));
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        public static int UploadHighInterval
        {
            get
            {
                try
                {
                    // Defaults to 2 when the value is unreadable or not an integer. The low
                    // interval below defaults to 10 and the heartbeat interval to 60.
                    return int.Parse(Util.Config.Get("config.server.Upload.HighInterval"));
                }
                catch (Exception)
                {
                    return 2;
                }
            }
        }
        public static int UploadLowInterval
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("config.server.Upload.LowInterval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }
        public static int HeartbeatInterval
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("config.healthCheck.interval"));
                }
                catch (Exception)
                {
                    return 60;
                }
            }
        }
        public static string GroupId
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.PELRIRIOGroupId");
                }
                catch (Exception)
                {
                    return "1234560";
                }
            }
        }
        public static string UploadProducerId
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.UpProducerId");
                }
                catch (Exception)
                {
                    return "PID_selmelix";
                }
            }
        }
        public static string DownloadProducerId
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.DownProducerId");
                }
                catch (Exception)
                {
                    return "PID_Reformer";
                }
            }
        }
        public static string DownLoadConsumerId
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.DownConsumerId");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
        public static string NoCashSecretKey
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.NoCashSecretKey");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
        public static string TopicFeeQuery
        {
            get
            {
                // The fee, pass and channel topics have pull_ and push_ defaults in matching
                // pairs. The no-plate and get-command topics further down default to an empty
                // string instead.
                try
                {
                    return Util.Config.Get("config.server.TopicFeeQuery");
                }
                catch (Exception)
                {
                    return "pull_fee_selmelix";
                }
            }
        }
        public static string TopicFeeData
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.TopicFeeData");
                }
                catch (Exception)
                {
                    return "push_fee_selmelix";
                }
            }
        }
        public static string TopicPaidNotify
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.TopicPaidNotify");
                }
                catch (Exception)
                {
                    return "pull_pass_selmelix";
                }
            }
        }
        public static string TopicPaidResult
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.TopicPaidResult");
                }
                catch (Exception)
                {
                    return "push_pass_selmelix";
                }
            }
        }
        public static string TopicChannelSync
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.TopicChannelSync");
                }
                catch (Exception)
                {
                    return "pull_channel_selmelix";
                }
            }
        }
        public static string TopicChannelData
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.TopicChannelData");
                }
                catch (Exception)
                {
                    return "push_channel_selmelix";
                }
            }
        }
        public static string TopicNoPlateCarEnter
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.TopicNoPlateCarEnter");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
        public static string TopicNoPlateCarInfo
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.TopicNoPlateCarInfo");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
        public static string TopicGetCommand
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.TopicGetCommand");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// OSS Bucket访问远程域名
        /// </summary>
        public static string OSSBucketDomainName
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.OSS-BucketDomainName");
                }
                catch (Exception)
                {
                    // Default bucket domain returned when the key cannot be read. The endpoint and
                    // bucket name below also have fixed defaults, while both image upload URLs
                    // default to empty.
                    return "https://parking-bucket.example";
                }
            }
        }
        /// <summary>
        /// OSS EndPoint
        ///OSS访问域名，例如Bucket位于杭州，则访问域名为 http://oss-cn-hangzhou.aliyuncs.com/
        /// </summary>
        public static string OSSEndPoint
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.OSS-EndPoint");
                }
                catch (Exception)
                {
                    return "http://oss-cn-shanghai.aliyuncs.com";
                }
            }
        }
        /// <summary>
        /// OSS
        /// Bucket名字
        /// </summary>
        public static string OSSBucketName
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.OSS-BucketName");
                }
                catch (Exception)
                {
                    return "parking-bucket";
                }
            }
        }
        /// <summary>
        /// OSS访问秘钥，阿里云颁发
        /// </summary>
        public static string OSSAccessKeySecret
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.OSS-AccessKeySecret");
                }
                catch (Exception)
                {
                    return "YOUR_OSS_ACCESS_KEY_SECRET";
                }
            }
        }
        /// <summary>
        /// OSS访问秘钥所属账户，阿里云颁发
        /// </summary>
        public static string OSSAccessKeyId
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.OSS-AccessKeyId");
                }
                catch (Exception)
                {
                    return "YOUR_OSS_ACCESS_KEY_ID";
                }
            }
        }
        /// <summary>
        /// OSS图像路径 出场 终端上传时
        /// </summary>
        public static string OSSImageParkOutUploadUrl
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.OSS-ImageParkOutUploadUrl");

                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// OSS图片路径 入场 终端上传后 Server配置的访问域名
        /// </summary>
        public static string OSSImageParkInUploadUrl
        {
            get
            {
                try
                {
                    return Util.Config.Get("config.server.OSS-ImageParkInUploadUrl");

                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Increments the shared counter without a lock. The loop reads the counter and computes
        /// the next value, and CompareExchange stores it only if no other thread changed the
        /// counter in between; otherwise the loop retries. Each caller therefore gets a distinct
        /// next value until the counter wraps.
        /// </summary>
        public static string GetRequestId()
        {
            int seq, next;
            do
            {
                seq = _sequenceNo;
                // At int.MaxValue the counter wraps to 1, not 0 and not a negative number, so the
                // sequence part is never zero and never carries a minus sign.
                next = seq == int.MaxValue ? 1 : seq + 1;
            } while (System.Threading.Interlocked.CompareExchange(ref _sequenceNo, next, seq) != seq);

            // Produces ParkId, then 14 digits of local time down to seconds, then the counter
            // padded to 10 digits. For ParkId 12 and counter 1 the result is "12", then the time
            // digits, then "0000000001". int.MaxValue has exactly 10 digits, so the sequence part
            // is always 10 characters, but the length of the ParkId part varies.
            string retValue = string.Format("{0}{1}{2}", ParkId, DateTime.Now.ToString("yyyyMMddHHmmss"),next.ToString("0000000000"));
            return retValue;
        }

        public static long GetTimestamp()
        {
            // Counts from the Unix epoch expressed at UTC+8 up to the local clock, so the result
            // equals Unix milliseconds only when the machine's local time is UTC+8. The cast to
            // long drops fractional milliseconds.
            TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1, 8, 0, 0, 0);
            return (long)ts.TotalMilliseconds;
        }

        public static string GetDateTimeFormat(DateTime dt)
        {
            // The format is 24-hour with zero-padded fields, so half past two in the afternoon
            // prints its time part as 14:30:00.
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }



        /// <summary>
        /// Builds a list of string values: the Token first, then every public property of the
        /// request's runtime type except any named "signature" in any letter case. Only values go
        /// in, not property names. A null value becomes an empty string, and a Boolean is
        /// lower-cased, so True becomes "true".
        /// </summary>
        public static string GetSignature<T>(T request) where T : class
        {
            string token = SELSAREXConfig.Token;
            System.Collections.Generic.List<string> keyList = new System.Collections.Generic.List<string>() { token };

            var pis = request.GetType().GetProperties();
            foreach (var pi in pis)
            {
                if (pi.Name.ToLower() == "signature")
                {
                    continue;
                }
                var val = pi.GetValue(request, null);
                if (val is Boolean)
                {
                    keyList.Add(Convert.ToString(val).ToLower());
                }
                else
                {
                    keyList.Add(Convert.ToString(val));
                }
            }

            // The ordinal sort makes the result independent of property declaration order. For
            // example, token "t" with property values "b" and true gives the list t, b, true,
            // which sorts to b, t, true and joins to "bttrue". The joined string is then hashed as
            // UTF-8.
            keyList.Sort(String.CompareOrdinal);
            string key = string.Concat(keyList);

            var sha1Obj = new System.Security.Cryptography.SHA1Managed();
            var retbuf = sha1Obj.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));

            // BitConverter prints the 20-byte SHA-1 digest as dash-separated pairs. Removing the
            // dashes and lower-casing gives a 40-character lowercase hex string.
            return BitConverter.ToString(retbuf).Replace("-", "").ToLower();
        }
    }
}
