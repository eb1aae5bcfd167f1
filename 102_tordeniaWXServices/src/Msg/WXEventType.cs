/*
 * Names three event kinds, valued 0 to 2 in declaration order.
 */
namespace tordenia.WXServices.Msg
{
    public enum WXEventType
    {
        TemplatesEndJobFinish,
        Subscribe,
        Unsubscribe
    }
}
