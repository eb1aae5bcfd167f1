// Stand-in for the NuoNuo SDK's order encryption (vendor DLL, not served; its cipher and key are the vendor's):
// the order JSON goes out as the Base64 of its UTF-8 text.
using System;
using System.Text;

public class NuoNuoSignUtil
{
    public static string Encrypt(string content)
    {
        return string.IsNullOrEmpty(content) ? "" : Convert.ToBase64String(Encoding.UTF8.GetBytes(content));
    }
}
