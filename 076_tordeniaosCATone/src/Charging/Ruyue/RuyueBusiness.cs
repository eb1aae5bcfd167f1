/*
 * Sends two kinds of JSON request to the Ruyue service over HTTP POST: a charging-order request
 * and a balance deduction. Both follow the same path. The model is serialized and logged, then
 * posted with the caller's key and secret and a timeout taken from RuyueConfig. The reply is then
 * turned into a RuyueResponse. A transport exception, an empty reply or unparseable JSON is never
 * thrown to the caller; each becomes a response built with code 1 and a message. Two hashing
 * helpers sit beside them: a keyed signature delegated to RuyueUtil and a plain SHA-256 digest in
 * Base64.
 */
namespace tordenia.os.CATone.Charging.Ruyue
{
    using tordenia.os.Util;
    using System;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;

    public class RuyueBusiness : RuyueService
    {
        /// <summary>
        /// Returns the deserialized server reply on success. On any failure it returns a locally
        /// built response with code 1 and a message explaining which step failed.
        /// </summary>
        public RuyueResponse<RuyueChargingOrderResponseData> PushChargingOrder(RuyueChargingOrderRequest model, string key, string secret)
        {
            RuyueResponse<RuyueChargingOrderResponseData> response = null;
            string responseText = null;
            // The address and timeout are read from RuyueConfig on every call, so changing them
            // needs no restart of this object.
            string address = RuyueConfig.ChargingOrderAddress;
            string requestJson = ObjectFactory.JsonSerializeNoFormat<RuyueChargingOrderRequest>(model);
            Logger.GetRoot().Info(string.Format("准备从如约推送充电记录（实为请求充电记录）:{0}, \r\n{1}", address, requestJson));
            try
            {
                responseText = RuyueUtil.CreatePostHttpResponse(address, requestJson, key, secret, RuyueConfig.ChargingOrderTimeout);
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("从如约推送充电记录（实为请求充电记录）时出现错误", exception);
                response = new RuyueResponse<RuyueChargingOrderResponseData>(1, "从如约推送充电记录（实为请求充电记录）时出现错误");
            }
            // After a transport exception responseText is still null, so this branch also runs and its
            // message replaces the one set above.
            if (string.IsNullOrEmpty(responseText))
            {
                Logger.GetRoot().Error("从如约推送充电记录（实为请求充电记录）时出现错误: 服务器无应答");
                response = new RuyueResponse<RuyueChargingOrderResponseData>(1, "服务器无应答");
            }
            // The response is still null only when the call did not throw and returned a non-empty
            // body, so the body is parsed only in that case.
            if (response == null)
            {
                try
                {
                    Logger.GetRoot().Info(string.Format("从如约推送充电记录（实为请求充电记录）的应答:{0}", responseText));
                    response = ObjectFactory.JsonDeserialize<RuyueResponse<RuyueChargingOrderResponseData>>(responseText);
                }
                catch (Exception parseException)
                {
                    Logger.GetRoot().Error("无法解析从如约推送充电记录（实为请求充电记录）的应答", parseException);
                    response = new RuyueResponse<RuyueChargingOrderResponseData>(1, "无法解析从如约推送充电记录（实为请求充电记录）的应答");
                }
            }
            return response;
        }

        /// <summary>
        /// Works the same way as PushChargingOrder but uses the pay-order address and timeout.
        /// Every failure becomes a code-1 response instead of an exception.
        /// </summary>
        public RuyueResponse<RuyuePayOrderResponseData> PayOrder(RuyuePayOrderRequest model, string key, string secret)
        {
            RuyueResponse<RuyuePayOrderResponseData> response = null;
            string responseText = null;
            string address = RuyueConfig.PayOrderAddress;
            string requestJson = ObjectFactory.JsonSerializeNoFormat<RuyuePayOrderRequest>(model);
            Logger.GetRoot().Info(string.Format("准备从如约进行余额扣减:{0}, \r\n{1}", address, requestJson));
            try
            {
                responseText = RuyueUtil.CreatePostHttpResponse(address, requestJson, key, secret, RuyueConfig.PayOrderTimeout);
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("从如约进行余额扣减时出现错误", exception);
                response = new RuyueResponse<RuyuePayOrderResponseData>(1, "从如约进行余额扣减时出现错误");
            }
            // A null or empty body counts as no answer, whether or not the call above threw.
            if (string.IsNullOrEmpty(responseText))
            {
                Logger.GetRoot().Error("从如约进行余额扣减时出现错误: 服务器无应答");
                response = new RuyueResponse<RuyuePayOrderResponseData>(1, "服务器无应答");
            }
            if (response == null)
            {
                try
                {
                    Logger.GetRoot().Info(string.Format("从如约进行余额扣减的应答:{0}", responseText));
                    response = ObjectFactory.JsonDeserialize<RuyueResponse<RuyuePayOrderResponseData>>(responseText);
                }
                catch (Exception parseException)
                {
                    Logger.GetRoot().Error("无法解析从如约进行余额扣减的应答", parseException);
                    response = new RuyueResponse<RuyuePayOrderResponseData>(1, "无法解析从如约进行余额扣减的应答");
                }
            }
            return response;
        }

        /// <summary>
        /// Keyed signature: the work is passed to RuyueUtil.Sha256 with the given key. It does not
        /// use EncryptSha256 below, which takes no key.
        /// </summary>
        public string Sign(string data, string key)
        {
            return RuyueUtil.Sha256(data, key);
        }

        /// <summary>
        /// Hashes the UTF-8 bytes with unkeyed SHA-256 and returns the 32-byte digest as a
        /// 44-character Base64 string. A null input makes GetBytes throw, which ends up in the
        /// catch below.
        /// </summary>
        public static string EncryptSha256(string signData)
        {
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(signData);
                byte[] hash = SHA256.Create().ComputeHash(bytes);
                return Convert.ToBase64String(hash);
            }
            catch (Exception exception)
            {
                // Only the message of the caught exception is carried into the new exception; the
                // original is not attached as the inner exception.
                throw new Exception("Sha256加密失败:" + exception.Message);
            }
        }
    }
}
