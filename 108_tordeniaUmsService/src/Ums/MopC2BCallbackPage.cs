/*
 * Abstract alias of PosC2BCallbackPage that adds no members or behaviour.
 */
using tordenia.UmsService.PosC2B;

namespace tordenia.UmsService.Ums
{
    public abstract class MopC2BCallbackPage : PosC2BCallbackPage
    {
    }
}
