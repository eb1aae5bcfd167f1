/*
 * Encrypts and decrypts ID numbers through SecurityUtil's AES-ECB PKCS7 helpers, passing the
 * session ID or the password as the second argument; null or empty input is returned unchanged.
 */
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Communicate.KS
{
    public static class KSUtil
    {
        public static string EncryptIDNumber(string sessionId, string idNumber)
        {
            if (string.IsNullOrEmpty(idNumber)) return idNumber;

            return SecurityUtil.EncryptByAesEcbPKCS7(idNumber, sessionId, "");
        }

        public static string DecryptIDNumber(string password, string idNumber)
        {
            if (string.IsNullOrEmpty(idNumber)) return idNumber;

            return SecurityUtil.DecryptByAesEcbPKCS7(idNumber, password, "");
        }
    }
}
