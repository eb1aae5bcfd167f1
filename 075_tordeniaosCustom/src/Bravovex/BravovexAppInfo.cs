using System.Security;

namespace tordenia.os.Custom.Bravovex
{
    /// <summary>
    /// Credentials are copied from BravovexConfig once, at construction. Later config changes do not
    /// reach existing instances.
    /// </summary>
    public class BravovexAppInfo
    {
        public BravovexAppInfo()
        {
            this.AppID = BravovexConfig.AppID;
            this.AppSecret = BravovexConfig.AppSecret;
        }

        private string appID;
        public string AppID
        {
            get { return this.appID; }
            set { this.appID = value; }
        }

        private string appSecret;
        public string AppSecret
        {
            get
            {
                return this.appSecret;
            }
            set { this.appSecret = value; }
        }
    }
}
