using tordenia.os.Util;

namespace tordenia.os.Custom.Yg
{
    /// <summary>
    /// Endpoint and timeout for Braretec vehicle in/out uploads.
    /// </summary>
    public class YgConfig
    {
        ///<summary>
        ///获取用于上传车辆出入场信息的接口地址
        ///</summary>
        public static string UploadParkInOutAddress
        {
            get
            {
                // A missing address raises CAException 500 at the point of first use instead of
                // sending to an empty URL.
                string v = Config.Get("Yg.AddVehicleAccess.address");
                if (string.IsNullOrEmpty(v))
                {
                    throw new CAException(500, "请配置车辆出入厂数据接收接口的地址【Yg.AddVehicleAccess.address】");
                }

                return v;
            }
        }

        ///<summary>
        ///上传车辆出入场记录时的超时时间。单位：秒。默认值：10。
        ///</summary>
        public static int UploadParkInOutTimeout
        {
            get
            {
                int v = 10;

                try
                {
                    // The timeout is read from the Braretec.GetVehicleValidity.timeout key, not
                    // from an AddVehicleAccess key.
                    if (!string.IsNullOrEmpty(Config.Get("Yg.GetVehicleValidity.timeout")))
                    {
                        v = int.Parse(Config.Get("Yg.GetVehicleValidity.timeout"));
                    }
                }
                catch
                {
                }

                // The config value is in seconds and is returned as milliseconds. For example, 10
                // gives 10000. A value that is not a number falls back to 10.
                return v * 1000;
            }
        }
    }
}
