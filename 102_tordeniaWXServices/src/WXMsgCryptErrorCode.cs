/*
 * Names encryption outcomes: OK is 0 and each failure has its own negative code, from -40001 to
 * -40010.
 */
namespace tordenia.WXServices
{
    public enum WXMsgCryptErrorCode
    {
        OK = 0,
        ValidateSignatureError = -40001,
        ParseXmlError = -40002,
        ComputeSignatureError = -40003,
        IllegalAesKey = -40004,
        ValidateAppIDError = -40005,
        EncryptAesError = -40006,
        DecryptAesError = -40007,
        IllegalBuffer = -40008,
        EncodeBase64Error = -40009,
        DecodeBase64Error = -40010
    }
}
