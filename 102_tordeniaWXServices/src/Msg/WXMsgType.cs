/*
 * Names nine message kinds, valued 0 to 8 in declaration order.
 */
namespace tordenia.WXServices.Msg
{
    public enum  WXMsgType
    {
        TEXT,
        IMAGE,
        VOICE,
        VIDEO,
        SHORTVIDEO,
        LOCATION,
        LINK,
        EVENT,
        News
    }
}
