/*
 * Reads the redirect-ad request settings from Config, each with a built-in fallback: an endpoint
 * address used when its key is empty, and a timeout read in seconds and returned in milliseconds.
 */
using tordenia.os.Util;

namespace tordenia.os.CATone.Ad
{
  public class ZhiquAdUtil
  {
    public static string GetRedirectAdUrlAddress
    {
      get
      {
        string getRedirectAdUrlAddress = Config.Get("Zhiqu.GetRedirectAdUrl.Address");
        if (string.IsNullOrEmpty(getRedirectAdUrlAddress))
        {
          getRedirectAdUrlAddress = "https://api.hnheidao.com/v1/api/url";
        }
        return getRedirectAdUrlAddress;
      }
    }

    public static int GetRedirectAdUrlTimeout
    {
      get
      {
        // Defaults to 4 seconds. An unparsable value is swallowed by the empty catch, so a setting
        // of "abc" still gives 4000.
        int getRedirectAdUrlTimeout = 4;
        try
        {
          if (!string.IsNullOrEmpty(Config.Get("Zhiqu.GetRedirectAdUrl.Timeout")))
          {
            getRedirectAdUrlTimeout = int.Parse(Config.Get("Zhiqu.GetRedirectAdUrl.Timeout"));
          }
        }
        catch
        {
        }
        // Config holds seconds, so a setting of "10" returns 10000.
        return getRedirectAdUrlTimeout * 1000;
      }
    }
  }
}
