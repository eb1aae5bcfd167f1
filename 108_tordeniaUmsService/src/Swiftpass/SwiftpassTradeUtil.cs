/*
 * Declares SwiftpassTradeUtil, an empty class with no members or behavior.
 */
using Newtonsoft.Json;
using tordenia.Util;
namespace tordenia.UmsService.Swiftpass
{
    public class SwiftpassTradeUtil
    {
    }
}
