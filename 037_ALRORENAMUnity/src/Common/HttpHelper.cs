/*
 * Builds absolute URLs for the current ASP.NET request. GetDomain produces the scheme, host and
 * port, plus the application path unless the top domain is asked for. FixUrl strips a leading root
 * marker from a path, appends query parameters and puts that base in front. Outside a request the
 * base is null, so FixUrl returns the path without a domain.
 */
using System;
using System.Web;

namespace ALROREN.AM.Unity.Common
{
    public class HttpHelper
    {
        //获取客户的请求域名类型：http://www.example.com or https://www.example.com
        //应用路径，添加/使应用正确运行

        private static string GetDomain(HttpRequest request, Boolean fromTopDomain)
        {
            if (request == null) return null;
            return string.Format("{0}://{1}{2}/", request.Url.Scheme, request.Url.Authority,
              (fromTopDomain ? null : request.ApplicationPath == "/" ? string.Empty : request.ApplicationPath));
        }

        public static string GetDomain(HttpRequest request)
        {
            return GetDomain(request, false);
        }

        public static string GetTopDomain(HttpRequest request)
        {
            return GetDomain(request, true);
        }

        public static string FixUrl(string path)
        {
            return FixUrl(path, false, null);
        }

        public static string FixUrl(string path, Boolean fromTopDomain)
        {
            return FixUrl(path, fromTopDomain, null);
        }

        /// <summary>
        /// 根据传入的路径地址和参数，返回新的地址
        /// </summary>
        /// <param name="path">地址，可以是根目录（如：/admin/admin.aspx）或相对路径（如：admin/admin.aspx）</param>
        /// <param name="fromTopDomain">地址是否需要从顶级域名开始，如果地址是使用http协议的站外地址，此处应该设置为true，否则出现错误的地址。如：http://www.example.com/</param>
        /// <param name="parameters">需要追加的参数，不需要以&符号开始，&符号会根据地址信息自动添加</param>
        /// <returns>新的地址，如：http://www.example.com/admin/admin.aspx?load=1</returns>
        public static string FixUrl(string path, Boolean fromTopDomain, string parameters)
        {
            //处理一下服务器相对路径问题
            if (!string.IsNullOrEmpty(path))
            {
                if (path.IndexOf("/") == 0 || path.IndexOf("\\") == 0)
                {
                    path = path.Substring(1);
                }
                else if (path.IndexOf("~") == 0)
                {
                    // Drops the two characters of "~/". Math.Min keeps a lone "~" from throwing
                    // and leaves an empty path.
                    path = path.Substring(Math.Min(2, path.Length));
                }
            }

            //处理一下参数问题
            if (!string.IsNullOrEmpty(parameters))
            {
                // "&" is used only when the path already holds a "?" after its first character;
                // e.g. "a.aspx?x=1" with "load=1" gives "a.aspx?x=1&load=1", while "a.aspx" gives
                // "a.aspx?load=1".
                if (!string.IsNullOrEmpty(path) && path.IndexOf("?") > 0)
                {
                    parameters = "&" + parameters;
                }
                else
                {
                    parameters = "?" + parameters;
                }
            }

            string domain = System.Web.HttpContext.Current == null ? null:HttpHelper.GetDomain(System.Web.HttpContext.Current.Request, fromTopDomain);

            return string.Format("{0}{1}{2}", domain, path, parameters);
        }

    }
}
