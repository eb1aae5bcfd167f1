// Stand-in for the intercom vendor's (Zego) server-side token helper: checks the arguments as the ErrorCode values name
// them and signs "appId:userId:expiry" with the secret (HMAC-SHA256); not the vendor's token format.
using System;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.Util.Zego
{
    public class ErrorInfo
    {
        public ErrorCode errorCode;
        public string errorMessage;
    }

    public class GenerateTokenResult
    {
        public string token;
        public ErrorInfo errorInfo = new ErrorInfo { errorCode = ErrorCode.success, errorMessage = string.Empty };
    }

    public static class ServerAssistant
    {
        public static GenerateTokenResult GenerateToken04(uint appId, string userId, string secret, long effectiveTimeInSeconds, string payload)
        {
            GenerateTokenResult result = new GenerateTokenResult();
            if (appId == 0) return Fail(result, ErrorCode.appIDInvalid, "appID invalid");
            if (string.IsNullOrEmpty(userId)) return Fail(result, ErrorCode.userIDInvalid, "userID invalid");
            if (string.IsNullOrEmpty(secret) || secret.Length != 32) return Fail(result, ErrorCode.secretInvalid, "secret must be a 32 byte string");
            if (effectiveTimeInSeconds <= 0) return Fail(result, ErrorCode.effectiveTimeInSecondsInvalid, "effectiveTimeInSeconds invalid");

            long expire = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + effectiveTimeInSeconds;
            string body = string.Format("{0}:{1}:{2}:{3}", appId, userId, expire, payload ?? string.Empty);
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret)))
            {
                byte[] sign = hmac.ComputeHash(Encoding.UTF8.GetBytes(body));
                // Here the token carries appId, userId, expiry and payload as readable Base64 with
                // an HMAC. The vendor's token04 encrypts that content with AES under the secret
                // and adds a nonce.
                result.token = "04" + Convert.ToBase64String(Encoding.UTF8.GetBytes(body)) + "." + Convert.ToBase64String(sign);
            }
            return result;
        }

        private static GenerateTokenResult Fail(GenerateTokenResult result, ErrorCode code, string message)
        {
            result.errorInfo.errorCode = code;
            result.errorInfo.errorMessage = message;
            return result;
        }
    }
}
