// Written for the build: the kiosk pages call HttpHelper for URL coding (TordeNia.Common's HttpHelper holds it) and for
// ZZhq, which stands in Road; this joins the two under the name the pages call.
namespace TordeNia.Touch.UI
{
    public class HttpHelper : TordeNia.Common.HttpHelper
    {
        public static string ZZhq(string str, string regex)
        {
            return CarFinding.Road.ZZhq(str, regex);
        }
    }
}
