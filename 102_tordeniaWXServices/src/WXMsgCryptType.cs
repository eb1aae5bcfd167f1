/*
 * Two encryption choices: None is 0 and AES is 1.
 */
namespace tordenia.WXServices
{
    public enum WXMsgCryptType
    {
        None,
        AES
    }
}
