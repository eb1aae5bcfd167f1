/*
 * Exposes the DORTATIA settings from tordenia.os.Util.Config as static properties. Each property
 * reads the setting again on every access. When a key is unset, each falls back: an empty string
 * for the host, user name and password, a relative WSDL file path for the WSDL address, and 2000
 * for the interval.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.DORTATIA
{
    public class DORTATIAConfig
    {
        public static string HostAddress
        {
            get
            {
                // The key is read twice. When it is set, the service path is appended, so a base
                // value "B" yields "B/services/ThirdBayonetService".
                if (!string.IsNullOrEmpty(tordenia.os.Util.Config.Get("DORTATIA.aip.address")))
                {
                    string url = tordenia.os.Util.Config.Get("DORTATIA.aip.address");
                    url += "/services/ThirdBayonetService";
                    return url;
                }
                else
                    return "";
            }
        }
        public static string WSDLAddress
        {
            get
            {
                string wsdl = tordenia.os.Util.Config.Get("DORTATIA.wsdl.address"); 
                // Unlike the other properties, whitespace-only text also counts as unset here and
                // selects the local file default.
                if(string.IsNullOrWhiteSpace(wsdl))
                {
                    return "./ThirdBayonetService.wsdl";
                }
                else
                {
                    wsdl = wsdl.Trim();
                    // A trimmed value that starts with "http" but does not end in "wsdl" is
                    // treated as a server base and gets the service path plus "?wsdl". Anything
                    // else, such as a file path or an address already ending in "wsdl", is
                    // returned trimmed as given.
                    if (wsdl.StartsWith("http") && !wsdl.EndsWith("wsdl"))
                    {
                        wsdl = wsdl.Trim();
                        wsdl += "/services/ThirdBayonetService?wsdl";
                        return wsdl;
                    }
                    else
                    {
                        return wsdl;
                    }
                }
            }
        }

        public static int Interval
        {
            get
            {
                if (!string.IsNullOrEmpty(tordenia.os.Util.Config.Get("DORTATIA.upload.interval")))
                {
                    // Convert.ToInt32 throws FormatException for non-numeric text, so only a
                    // missing or empty value falls back to 2000.
                    return Convert.ToInt32(tordenia.os.Util.Config.Get("DORTATIA.upload.interval"));
                }
                else
                    return 2000;
            }
        }

        public static string UserName
        {
            get
            {
                if (!string.IsNullOrEmpty(tordenia.os.Util.Config.Get("DORTATIA.userName")))
                {
                    return tordenia.os.Util.Config.Get("DORTATIA.userName");
                }
                else
                    return "";
            }
        }

        public static string Password
        {
            get
            {
                if (!string.IsNullOrEmpty(tordenia.os.Util.Config.Get("DORTATIA.password")))
                {
                    return tordenia.os.Util.Config.Get("DORTATIA.password");
                }
                else
                    return "";
            }
        }

    }
}
