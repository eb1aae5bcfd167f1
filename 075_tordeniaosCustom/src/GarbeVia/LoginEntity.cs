/*
 * Holds a user name, access code and login signature as strings.
 */
namespace tordenia.os.Custom.GarbeVia
{
    public class LoginEntity
    {
        public string UserName { get; set; }

        public string AccessCode { get; set; }

        public string LoginSignature { get; set; }
    }
}
