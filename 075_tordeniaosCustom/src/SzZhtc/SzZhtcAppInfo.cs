
/*
 * Holds a user id and password pair, and each new instance starts with the values held in
 * SzZhtcConfig.
 */
namespace tordenia.os.Custom.SzZhtc
{
    public class SzZhtcAppInfo
    {
        public string UserId { get; set; }
        public string PassWord { get; set; }
        public SzZhtcAppInfo()
        {
            UserId = SzZhtcConfig.UserId;
            PassWord = SzZhtcConfig.Password;
        }
    }
}
