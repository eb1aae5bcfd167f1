/*
 * Helpers for a device protocol: AES encryption and decryption of hex-encoded payloads keyed by a
 * product secret, and translation of door event codes into the protocol's one-character codes. It
 * also builds per-device message topics from the vendor code, model ID and device ID.
 */
using tordenia.os.Util;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.TorbeVio
{
   public  class TorbeVioUtil
    {

        /// <summary>
        /// AES方法加密报文
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="vendorCode"></param>
        /// <param name="product_secret"></param>
        /// <returns></returns>
        public static string Encrypt(string clientId, string vendorCode, string product_secret)
        {
            // Builds compact JSON with no whitespace, e.g. {"clientId":"a","vendorCode":"b"}, then
            // encrypts it; field order and formatting therefore change the ciphertext.
            JObject data = new JObject();
            data["clientId"] = clientId;
            data["vendorCode"] = vendorCode;
            string raw = data.ToString(Newtonsoft.Json.Formatting.None);
            return raw.EncryptHexByAesEcbPKCS5(product_secret);
        }

        /// <summary>
        /// AES方法解密报文
        /// </summary>
        /// <param name="data"></param>
        /// <param name="product_secret"></param>
        /// <returns></returns>
        public static string Decrypt(string data, string product_secret)
        {
            // Inverse of Encrypt: data is hex text of the kind Encrypt produces, and
            // product_secret must be the same key.
            return data.DecryptHexByAesEcbPKCS5(product_secret);
        }

        /// <summary>
        /// Maps a door event to a protocol code: 1 gives 1, 2 gives 5, close-ok gives 3, and the
        /// three open-ok variants give 2. Open-try-start gives 0, 258 gives 4, and anything else
        /// gives 9. The DoorIOType values used must differ from 1, 2, 258 and from each other,
        /// because duplicate case labels do not compile.
        /// </summary>
        public static string ConvertDoorEventTypeToTorbeVio(int doorEventType)
        {
            string result = "9";
            switch (doorEventType)
            {
                case 1:
                    result = "1";
                    break;
                case 2:
                    result = "5";
                    break;
                case (int)DoorIOType.IOType_CloseOk:
                    result = "3";
                    break;
                case (int)DoorIOType.IOType_OpenOk:
                    result = "2";
                    break;
                case (int)DoorIOType.IOType_OpenOk32:
                    result = "2";
                    break;
                case (int)DoorIOType.IOType_OpenOk34:
                    result = "2";
                    break;
                case (int)DoorIOType.IOType_OpenTryStart:
                    result = "0";
                    break;
                case 258:
                    result = "4";
                    break;
                default:
                    result = "9";
                    break;
            }
            return result;
        }

        public static string GetUpTopic(string deviceId)
        {
            // E.g. device d1 gives VendorCode/HexModelID/d1/message/up; the down and ack topics
            // differ only in their last two segments.
            return $"{TorbeVioConfig.VendorCode}/{TorbeVioConfig.HexModelID}/{deviceId}/message/up";
        }
        public static string GetDownTopic(string deviceId)
        {
            return $"{TorbeVioConfig.VendorCode}/{TorbeVioConfig.HexModelID}/{deviceId}/command/down";
        }
        public static string GetAckTopic(string deviceId)
        {
            return $"{TorbeVioConfig.VendorCode}/{TorbeVioConfig.HexModelID}/{deviceId}/command/ack";
        }

        /// <summary>
        /// 创建post方式的http请求
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="posturl"></param>
        /// <param name="data"></param>
        /// <param name="timeout"></param>
        public static string CreatePostHttpResponse(string appId, string posturl, string data, int timeout = 10000)
        {
            return null;
        }

    }
}
