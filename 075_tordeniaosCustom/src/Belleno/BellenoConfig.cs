/*
 * Supplies the Belleno integration's batch sizes, HTTP timeouts and run intervals. Each property
 * reads its value from Config.Get by key on every access, and the class stores none of them. Every
 * getter swallows parse errors with an empty catch and falls back to a built-in default. The three
 * kinds treat odd values differently: batch sizes replace zero or negative results with the
 * default, and timeouts turn seconds into milliseconds and use the default only when the key is
 * missing or unparsable. Intervals stay in seconds and return any parsed value, even zero or
 * negative.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Belleno
{
    /// <summary>
	/// 杭州广州服系统参数配置
	/// </summary>
	public class BellenoConfig
	{

        /// <summary>
        /// 接口失败响应码
        /// </summary>
        public static int FAILE = 500;
        /// <summary>
        /// 接口成功响应码
        /// </summary>
        public static int SUCCESS = 200;

        /// <summary>
        /// 单体居民采集每次最大上送记录数，默认100
        /// </summary>
        public static int ResidentsFarwordSize
        {
            get
            {
                // Starting at 0 folds three cases into one: a missing key, text that int.Parse
                // rejects, and a configured 0 or negative number all reach the check below and
                // become 100.
                int value = 0;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Belleno.Residents.Farword.Size")))
                    {
                        // int.Parse throws on text such as "abc" or on a number beyond the int
                        // range; the empty catch swallows it and value stays 0. Example: "250"
                        // gives 250, while "-5" gives 100 after the check.
                        value = int.Parse(Config.Get("Belleno.Residents.Farword.Size"));
                    }
                }
                catch { }
                if (value <= 0)
                {
                    value = 100;
                }
                return value;
            }
        }

        /// <summary>
        /// carbased人脸采集每次最大上送记录数，默认1
        /// </summary>
        public static int FaceFarwordSize
        {
            get
            {
                int value = 0;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Belleno.Face.Farword.Size")))
                    {
                        // Same scheme as ResidentsFarwordSize, but the default is 1: "3" gives 3,
                        // and "0" or "x" gives 1.
                        value = int.Parse(Config.Get("Belleno.Face.Farword.Size"));
                    }
                }
                catch { }
                if (value <= 0)
                {
                    value = 1;
                }
                return value;
            }
        }

        /// <summary>
        /// 【通行记录同步服务：开门记录上传接口-单体识别】请求超时时间，单位s，默认10s
        /// </summary>
        public static int FaceRecordUploadTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Belleno.FaceRecordUpload.TimeOut")))
                    {
                        // The configured value is in seconds and is scaled to milliseconds, so
                        // "15" returns 15000. There is no lower bound here, so "0" returns 0.
                        return int.Parse(Config.Get("Belleno.FaceRecordUpload.TimeOut")) * 1000;
                    }
                }
                catch { }
                // Reached when the key is empty or parsing threw, giving 10000 ms.
                return 10 * 1000;
            }
        }

        /// <summary>
        /// 【告警同步服务：告警信息上传】请求超时时间，单位s，默认10s
        /// </summary>
        public static int AlarmInfoUploadTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Belleno.AlarmInfoUpload.TimeOut")))
                    {
                        // Same seconds-to-milliseconds scaling as FaceRecordUploadTimeout, so "30"
                        // returns 30000.
                        return int.Parse(Config.Get("Belleno.AlarmInfoUpload.TimeOut")) * 1000;
                    }
                }
                catch { }
                return 10 * 1000;
            }
        }

        /// <summary>
        /// 【设施状态同步服务：设施连接状态上送】请求超时时间，单位s，默认10s
        /// </summary>
        public static int DeviceStatusUploadTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Belleno.DeviceStatusUpload.TimeOut")))
                    {
                        return int.Parse(Config.Get("Belleno.DeviceStatusUpload.TimeOut")) * 1000;
                    }
                }
                catch { }
                return 10 * 1000;
            }
        }

        /// <summary>
        /// 【设施状态同步服务：设施连接状态主动查询】请求超时时间，单位s，默认600s，10分钟
        /// </summary>
        public static int DeviceCredentialsSearchTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Belleno.DeviceCredentialsSearchTimeout.TimeOut")))
                    {
                        return int.Parse(Config.Get("Belleno.DeviceCredentialsSearchTimeout.TimeOut")) * 1000;
                    }
                }
                catch { }
                // The default here is 600 s, returned as 600000 ms.
                return 600 * 1000;
            }
        }

        /// <summary>
        /// 【通行记录同步服务：开门记录上传接口-单体识别】执行间隔时间，单位s，默认10s
        /// </summary>
        public static int FaceRecordUploadInterval
        {
            get
            {
                // Unlike the batch sizes, a parsed value is returned without a range check, so "0"
                // or "-1" comes back unchanged. Only a missing or unparsable key keeps 10. The
                // unit stays seconds.
                var value = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Belleno.FaceRecordUpload.Interval")))
                    {
                        value = int.Parse(Config.Get("Belleno.FaceRecordUpload.Interval"));
                    }
                }
                catch { }
                return value;
            }
        }

        /// <summary>
        /// 【告警同步服务：告警信息上传】执行间隔时间，单位s，默认10s
        /// </summary>
        public static int AlarmInfoUploadInterval
        {
            get
            {
                // Same rule as FaceRecordUploadInterval: the result is in seconds, and 10 is used
                // only for a missing or bad value.
                var value = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Belleno.AlarmInfoUpload.Interval")))
                    {
                        value = int.Parse(Config.Get("Belleno.AlarmInfoUpload.Interval"));
                    }
                }
                catch { }
                return value;
            }
        }

        /// <summary>
        /// 【设施状态同步服务：设施连接状态上送】执行间隔时间，单位s，默认10s
        /// </summary>
        public static int DeviceStatusUploadInterval
        {
            get
            {
                var value = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Belleno.DeviceStatusUpload.Interval")))
                    {
                        value = int.Parse(Config.Get("Belleno.DeviceStatusUpload.Interval"));
                    }
                }
                catch { }
                return value;
            }
        }
    }
}
