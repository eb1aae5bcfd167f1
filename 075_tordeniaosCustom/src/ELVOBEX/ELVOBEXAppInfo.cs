/*
 * Exposes the application key and secret as AppID and AppSecret, read from Util.Config on each
 * access.
 */
namespace tordenia.os.Custom.ELVOBEX
{
    public class ELVOBEXAppInfo
    {
        public string AppID
        {
            get
            {
                return Util.Config.AppKey;
            }
        }

        public string AppSecret
        {
            get
            {
                return Util.Config.AppSecret;
            }
        }
    }
}
