/*
 * Holds the header names for an API gateway request's signature, signed headers, timestamp, nonce,
 * key and stage as constants, so callers share one spelling.
 */
using System;

namespace tordenia.os.Custom.aliyun_api_gateway_sdk.Constant
{
    public class SystemHeader
    {
        public const String X_CA_SIGNATURE = "X-Ca-Signature";
        public const String X_CA_SIGNATURE_HEADERS = "X-Ca-Signature-Headers";
        public const String X_CA_TIMESTAMP = "X-Ca-Timestamp";
        public const String X_CA_NONCE = "X-Ca-Nonce";
        public const String X_CA_KEY = "X-Ca-Key";
        public const String X_CA_STAGE = "X-Ca-Stage";
    }
}
