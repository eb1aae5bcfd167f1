using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.ZenvoVan
{
 /// <summary>
 /// Each interval falls back to 2 when its key is missing or not an integer, so a bad setting never
 /// stops the scheduler.
 /// </summary>
 public   class ZenvoVanConfig
    { 



        /// <summary>
        /// 组织信息上传间隔
        /// </summary>
        public static int UploadOrgInfoInterval
        {
            get
            {
                try
                {
                    // The int.Parse failure is caught below and turned into the default of 2.
                    return int.Parse(Config.Get("zenvovan.upload.orgInfo.interval"));
                }
                catch (Exception e)
                {
                    return 2;
                }
            }
        }

        /// <summary>
        /// 个人信息上传间隔
        /// </summary>
        public static int UploadPersInfoInterval
        {
            get
            {
                try
                {
                    // Read from an "hst." key, not a "zenvovan." one, so it must be set under that
                    // name to take effect.
                    return int.Parse(Config.Get("hst.upload.persInfo.interval"));
                }
                catch (Exception e)
                {
                    return 2;
                }
            }
        }

        /// <summary>
        /// 通行记录上传间隔
        /// </summary>
        public static int PushRecordInterval
        {
            get
            {
                try
                {
                    // Shares the "hst." prefix with the personal-info interval; changing either
                    // key name means updating the configuration file too.
                    return int.Parse(Config.Get("hst.upload.record.interval"));
                }
                catch (Exception e)
                {
                    return 2;
                }
            }
        }


    }
}
