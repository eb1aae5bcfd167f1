namespace tordenia.os.Custom.Bralatro
{
    public class BralatroAppInfo
    {
        public string AppID { get; set; }

        public string Password { get; set; }

        public BralatroAppInfo()
        {
            // Credentials are read from BralatroConfig when the object is built, so a config change
            // only affects instances created afterwards.
            AppID = BralatroConfig.AppKey;
            Password = BralatroConfig.Password;
        }
    }
}
