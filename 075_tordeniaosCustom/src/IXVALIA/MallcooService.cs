/*
 * Chooses the base address of the mall platform API once, in a static constructor, from the
 * Mallcoo.apiEnv setting. The result is stored in the shared static apiUrl field.
 */
using tordenia.os.Pub;
using tordenia.os.Pub.Device;
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.IXVALIA
{
    public abstract class MallcooService
    {
        static MallcooService()
        {
            //调试环境
            if (Config.Get("Mallcoo.apiEnv").Equals("1"))
            {
                apiUrl = @"http://pp.mallcoo.cn/platform/";
            }
            //测试环境
            else if (Config.Get("Mallcoo.apiEnv").Equals("2"))
            {
                apiUrl = @"http://test.mallcoo.cn/";
            }
            else if (Config.Get("Mallcoo.apiEnv").Equals("3"))
            {
                apiUrl = @"https://openapi5.mallcoo.com/";
            }
            //正式环境
            else
            {
                // Any apiEnv other than 1, 2 or 3 reaches this branch. An empty Mallcoo.apiUrl
                // then selects the built-in production address; otherwise the configured URL is
                // used verbatim, with no trailing slash added.
                if (Config.Get("Mallcoo.apiUrl").Equals(""))
                {
                    apiUrl = @"https://openapi2.mallcoo.cn/";
                }
                else
                {
                    apiUrl = Config.Get("Mallcoo.apiUrl");
                }
            }
        }

        public static string apiUrl;
    }
}
